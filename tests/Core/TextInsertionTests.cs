/*
 * Checks how dictated text reaches the focused app: typed as Unicode key events by default, or
 * pasted through the clipboard. It also checks when the previous clipboard contents may be put
 * back. Those decisions compare clipboard sequence numbers from before and after the paste, so if
 * anyone else writes in between, the clipboard is left as it is.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TextInsertionTests
{
    [Fact]
    public void TextIsTypedAsUnicodeKeysOrPastedWithTheClipboardRestored()
    {
        Assert.Equal(TextInsertionStrategy.DirectUnicode, TextInsertionPolicy.Capture(TextInsertionPolicy.DefaultUseClipboard).Strategy);
        Assert.Equal(TextInsertionStrategy.ClipboardPaste, TextInsertionPolicy.Capture(true).Strategy);

        var keys = UnicodeInputSequence.FromText("é😀");
        // é is one UTF-16 unit and 😀 is two surrogates, and each unit gives a key-down and a
        // key-up: 3 × 2 = 6.
        Assert.Equal(6, keys.Length);
        Assert.Equal(new UnicodeKeyEvent(0, 0xE9, UnicodeInputSequence.KeyEventFUnicode), keys[0]);
        Assert.Equal(new UnicodeKeyEvent(0, 0xE9, UnicodeInputSequence.KeyEventFUnicode | UnicodeInputSequence.KeyEventFKeyUp), keys[1]);
        // The third event carries the high surrogate of 😀.
        Assert.Equal(0xD83D, keys[2].ScanCode);

        Assert.Equal(ClipboardRestoreAction.RestoreContents, ClipboardSafety.RestoreAction(ClipboardSnapshotStatus.CapturedContents, 41, 41));
        // A clipboard that was empty when captured is restored by clearing it.
        Assert.Equal(ClipboardRestoreAction.Clear, ClipboardSafety.RestoreAction(ClipboardSnapshotStatus.CapturedEmpty, 41, 41));
    }

    [Fact]
    public void ClipboardIsLeftAloneOnceSomeoneElseWroteIt()
    {
        Assert.Equal(ClipboardRestoreAction.LeaveUnchanged, ClipboardSafety.RestoreAction(ClipboardSnapshotStatus.CapturedContents, 41, 42));
        Assert.Equal(ClipboardRestoreAction.LeaveUnchanged, ClipboardSafety.RestoreAction(ClipboardSnapshotStatus.CaptureFailed, 41, 41));
        // A sequence number of 0 on both sides still leaves the clipboard unchanged.
        Assert.Equal(ClipboardRestoreAction.LeaveUnchanged, ClipboardSafety.RestoreAction(ClipboardSnapshotStatus.CapturedContents, 0, 0));
        Assert.Equal("selected", ClipboardSafety.CopiedSelection("selected", "sentinel", 5, 6));
        Assert.Null(ClipboardSafety.CopiedSelection("sentinel", "sentinel", 5, 6));
        // The copied text counts only when it differs from the sentinel and the sequence number
        // has moved.
        Assert.Null(ClipboardSafety.CopiedSelection("selected", "sentinel", 5, 5));
    }
}
