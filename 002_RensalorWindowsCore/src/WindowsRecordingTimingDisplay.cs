namespace Rensalor.Windows.Core;

public enum WindowsRecordingTimingStatus
{
    Idle,
    Running,
    Succeeded,
    Failed,
    Cancelled
}

/// <summary>
/// Outcomes add TimedOut and Superseded, which the status enum lacks.
/// </summary>
public enum WindowsRecordingTimingOutcome
{
    Succeeded,
    Failed,
    Cancelled,
    TimedOut,
    Superseded
}

public enum WindowsRecordingTimingVisualState
{
    /// <summary>
    /// Absent means no timing element is shown; Neutral shows one without an outcome.
    /// </summary>
    Absent,
    Neutral,
    Running,
    Succeeded,
    Failed,
    Cancelled,
    TimedOut,
    Superseded
}
