namespace Rensalor.Windows.Core;

/// <summary>UI-level state of the transcription pipeline.</summary>
public enum RecordingStatus
{
    Idle,
    /// <summary>Mic capture is live (and any live-typing session it feeds).</summary>
    Recording,
    /// <summary>Recording has stopped and the final transcript is being waited on.</summary>
    Transcribing,
    /// <summary>
    /// Idle and Failed are the states in which neither capture nor a pending transcript is active.
    /// </summary>
    Failed
}
