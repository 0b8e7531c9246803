/*
 * Output silencing: how to begin (capture and lower, keep baseline) and restore.
 */
namespace Rensalor.Windows.Core;

public enum WindowsOutputSilenceBeginKind
{
    CaptureAndLower,
    RetainBaseline
}

public enum WindowsOutputSilenceRestoreKind
{
    Rejected,
    NoOp,
    Restore
}
