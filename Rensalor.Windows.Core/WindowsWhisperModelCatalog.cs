using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>Progress emitted by the real artifact installer and mapped one-to-one by the WPF layer.</summary>
public readonly record struct WindowsWhisperModelProgress(
    WindowsWhisperModelState State,
    long BytesTransferred,
    long ByteLength,
    string? Error = null);

/// <summary>
/// Typed, sanitized installer failure. It preserves the underlying exception as a cause, but its
/// user-visible presentation remains deterministic and never discloses paths or response contents.
/// </summary>
public class WindowsWhisperModelException : Exception
{
    /// <summary>
    /// Message-only form for failures with no underlying exception.
    /// </summary>
    public WindowsWhisperModelException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Keeps the underlying exception as a cause while the message stays the sanitized text.
    /// </summary>
    public WindowsWhisperModelException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

/// <summary>Cold-start guard for the installer. No artifact byte can be written before this.</summary>
public sealed class WindowsWhisperModelInsufficientDiskException(long requiredBytes, long availableBytes) :
    WindowsWhisperModelException(
        "Insufficient disk space for the local Whisper model. " +
        $"Required {requiredBytes.ToString(CultureInfo.InvariantCulture)} bytes, " +
        $"available {availableBytes.ToString(CultureInfo.InvariantCulture)} bytes.")
{
    /// <summary>
    /// Byte counts are kept as properties so callers can report them without parsing the message.
    /// </summary>
    public long RequiredBytes { get; } = requiredBytes;
    public long AvailableBytes { get; } = availableBytes;
}
