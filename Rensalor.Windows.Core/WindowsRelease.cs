namespace Rensalor.Windows.Core;

/// <summary>
/// Update feed selected independently of an installed build's current version.
/// </summary>
public enum WindowsUpdateChannel
{
    /// <summary>
    /// Stable is 0, so a default or uninitialized channel value reads as Stable.
    /// </summary>
    Stable,
    Beta,
}

/// <summary>
/// Activity that makes replacing the installed app unsafe.
/// </summary>
public enum WindowsUpdateInstallSafety
{
    /// <summary>
    /// Idle is 0, the default value. Every nonzero member names an activity that blocks installing
    /// an update.
    /// </summary>
    Idle,
    Recording,
    Transcribing,
    RecordingFlow,
    AccountDeletion,
    Closing,
    Busy,
    PendingHotkey,
    SelectedTextAction,
    AutomaticSpeech,
    SessionSpeech,
    VoiceAnalysis,
    OfflineDrain,
}
