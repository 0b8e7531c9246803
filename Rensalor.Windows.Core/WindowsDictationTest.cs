/*
 * Decides how a dictation test behaves. When the test surface is in use, live-typing settings are
 * captured fresh, and edit monitoring and native insertion are turned off. A finalized transcript
 * is released only to the owner who published it.
 */
namespace Rensalor.Windows.Core;

public static class WindowsDictationTest
{
    public static WindowsLiveTypingSnapshot CaptureLiveTyping(
        WindowsLiveTypingSnapshot configured,
        bool useTestSurface) =>
        useTestSurface ? WindowsLiveTyping.Capture(false) : configured;

    public static bool ShouldMonitorEdits(bool useTestSurface) => !useTestSurface;

    public static bool ShouldUseNativeInsertion(bool useTestSurface) => !useTestSurface;

    /// <summary>
    /// A zero handle never qualifies, even if the main window handle is also zero.
    /// </summary>
    public static bool MayUseTestSurface(nint capturedWindow, nint mainWindow) =>
        capturedWindow != 0 && capturedWindow == mainWindow;

    /// <summary>
    /// Owner ids are compared trimmed and ordinally. On any failure the output is the empty string
    /// and the result is false; on success the transcript is trimmed.
    /// </summary>
    public static bool TrySelectFinalizedText(
        string? publishedOwnerId,
        string? currentOwnerId,
        WindowsFinalizedLiveTranscriptSnapshot? snapshot,
        out string text)
    {
        text = string.Empty;
        if (string.IsNullOrWhiteSpace(publishedOwnerId) ||
            string.IsNullOrWhiteSpace(currentOwnerId) ||
            !string.Equals(publishedOwnerId.Trim(), currentOwnerId.Trim(), StringComparison.Ordinal) ||
            snapshot is not { } finalizedTranscript ||
            string.IsNullOrWhiteSpace(finalizedTranscript.Transcript))
        {
            return false;
        }

        text = finalizedTranscript.Transcript.Trim();
        return true;
    }
}
