/*
 * Enumerates how a clipboard capture ended and what to do with the clipboard afterward.
 */
namespace Rensalor.Windows.Core;

public enum ClipboardSnapshotStatus
{
    CaptureFailed, CapturedEmpty, CapturedContents
}

public enum ClipboardRestoreAction
{
    LeaveUnchanged, RestoreContents, Clear
}
