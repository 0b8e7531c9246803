namespace Rensalor.Windows.Core;

/// <summary>
/// Ownership state for the fixed local English Whisper model.
/// </summary>
public enum WindowsWhisperModelState
{
    /// <summary>
    /// NotPresent is 0, so a default-initialized state means the model is absent.
    /// </summary>
    NotPresent,
    Preparing,
    Ready,
    Failed,
}
