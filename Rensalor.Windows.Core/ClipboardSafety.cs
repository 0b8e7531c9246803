/*
 * Pure checks on clipboard sequence values that decide whether a copy produced usable text and
 * whether a saved clipboard may be put back; RestoreAction acts only when ShouldRestoreClipboard
 * allows it.
 */
namespace Rensalor.Windows.Core;

public static class ClipboardSafety
{
    /// <summary>
    /// A zero starting sequence, an unchanged sequence, blank text or text equal to the sentinel
    /// (ordinal) all yield null.
    /// </summary>
    public static string? CopiedSelection(string? clipboardText, string sentinel, uint sequenceBeforeCopy, uint sequenceAfterCopy) =>
        sequenceBeforeCopy != 0 && sequenceAfterCopy != sequenceBeforeCopy &&
        !string.IsNullOrWhiteSpace(clipboardText) && !string.Equals(clipboardText, sentinel, StringComparison.Ordinal)
            ? clipboardText
            : null;

    public static bool ShouldRestoreClipboard(uint rensalorWriteSequence, uint currentSequence)
    {
        return rensalorWriteSequence != 0 && currentSequence == rensalorWriteSequence;
    }

    public static ClipboardRestoreAction RestoreAction(
        ClipboardSnapshotStatus snapshot,
        uint rensalorWriteSequence,
        uint currentSequence)
    {
        if (!ShouldRestoreClipboard(rensalorWriteSequence, currentSequence))
        {
            return ClipboardRestoreAction.LeaveUnchanged;
        }

        // Any other snapshot status leaves the clipboard alone even when restoring is allowed.
        return snapshot switch
        {
            ClipboardSnapshotStatus.CapturedEmpty => ClipboardRestoreAction.Clear,
            ClipboardSnapshotStatus.CapturedContents => ClipboardRestoreAction.RestoreContents,
            _ => ClipboardRestoreAction.LeaveUnchanged
        };
    }
}
