/*
 * Builds the tray's last-transcription state from a finalized snapshot: a trimmed full transcript
 * plus a one-line preview with every whitespace run collapsed to a single space and cut to at most
 * 96 text elements. A missing snapshot or a blank transcript yields the shared Unavailable state.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public sealed record WindowsTrayLastTranscriptionState(
    bool IsAvailable,
    string Preview,
    string FullTranscript)
{
    public static WindowsTrayLastTranscriptionState Unavailable { get; } = new(
        IsAvailable: false,
        Preview: string.Empty,
        FullTranscript: string.Empty);
}

public static class WindowsTrayLastTranscription
{
    public const int MaximumPreviewTextElements = 96;

    /// <summary>
    /// Produces the bounded, collapsed preview shown by the tray while
    /// preserving the already cleaned transcript for the complete details card.
    /// </summary>
    public static WindowsTrayLastTranscriptionState Resolve(
        WindowsFinalizedLiveTranscriptSnapshot? snapshot)
    {
        if (snapshot is not { } value ||
            string.IsNullOrWhiteSpace(value.Transcript))
        {
            return WindowsTrayLastTranscriptionState.Unavailable;
        }

        var fullTranscript = value.Transcript.Trim();
        // Splitting with a null separator array splits on every whitespace character, so line
        // breaks and tabs also become single spaces; for example, "a\n\n  b" becomes "a b".
        var collapsedPreview = string.Join(
            ' ',
            fullTranscript.Split(
                (char[]?)null,
                StringSplitOptions.RemoveEmptyEntries |
                    StringSplitOptions.TrimEntries));
        if (collapsedPreview.Length == 0)
        {
            return WindowsTrayLastTranscriptionState.Unavailable;
        }

        var preview = TruncatePreview(collapsedPreview);
        return new WindowsTrayLastTranscriptionState(
            IsAvailable: true,
            Preview: preview,
            FullTranscript: fullTranscript);
    }

    private static string TruncatePreview(string text)
    {
        // Counts text elements rather than chars, so a surrogate pair or combining sequence is
        // never cut in half.
        var textElements = StringInfo.ParseCombiningCharacters(text);
        if (textElements.Length <= MaximumPreviewTextElements)
        {
            return text;
        }

        // Reserve one visible text element for the affordance.
        var elementCount = MaximumPreviewTextElements - 1;
        // For longer text, the start index of element 95 ends the kept slice, so 95 elements plus
        // the ellipsis make 96 in total.
        var end = textElements[elementCount];
        return text[..end] + "…";
    }
}
