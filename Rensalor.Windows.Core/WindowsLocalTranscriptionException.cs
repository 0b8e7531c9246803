namespace Rensalor.Windows.Core;

/// <summary>
/// A local transcription attempt that produced no usable transcript, either because the local
/// runtime is not supported on this machine or because the engine returned blank text.
/// </summary>
public sealed class WindowsLocalTranscriptionException : Exception
{
    private WindowsLocalTranscriptionException(string message)
        : base(message)
    {
    }

    public static WindowsLocalTranscriptionException Unsupported() =>
        new("Local transcription is not supported on this device.");

    public static WindowsLocalTranscriptionException EmptyTranscript() =>
        new("Local transcription returned no text.");
}
