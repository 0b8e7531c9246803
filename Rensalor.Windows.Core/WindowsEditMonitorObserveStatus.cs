/*
 * Possible results of one edit-monitor observation, from unreadable through changing and
 * stabilized to final.
 */
namespace Rensalor.Windows.Core;

public enum WindowsEditMonitorObserveStatus
{
    Unreadable,
    SurroundingsChanged,
    Unchanged,
    Changing,
    Stabilized,
    AlreadyReported,
    Final
}
