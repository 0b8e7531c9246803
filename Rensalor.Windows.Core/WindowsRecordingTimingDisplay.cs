/*
 * Timing display status, and how a timed run ended, including timeout or being superseded.
 */
namespace Rensalor.Windows.Core;

public enum WindowsRecordingTimingStatus
{
    Idle,
    Running,
    Succeeded,
    Failed,
    Cancelled
}

public enum WindowsRecordingTimingOutcome
{
    Succeeded,
    Failed,
    Cancelled,
    TimedOut,
    Superseded
}
