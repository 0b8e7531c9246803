/*
 * Builds the tray's list of recovered recordings for a single owner. Present keeps the entries
 * whose owner id matches exactly and sorts them newest first. It then passes each entry through
 * PresentItem, which drops entries with blank transcripts and formats the rest. Truncate shortens
 * previews and session ids by user-perceived text elements rather than chars. Only the first three
 * items are returned, plus a note when more exist.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>
/// TotalCount counts every presentable item, while Items holds at most MaximumVisibleItems;
/// OverflowText is null when nothing is hidden.
/// </summary>
public sealed record WindowsTrayRecoveredRecordingsPresentation(
    int TotalCount,
    IReadOnlyList<WindowsTrayRecoveredRecordingPresentation> Items,
    string? OverflowText);

public static class WindowsTrayRecoveredRecordings
{
    public const int MaximumVisibleItems = 3;
    public const int MaximumPreviewTextElements = 72;
    public const int MaximumSessionTextElements = 32;

    public static WindowsTrayRecoveredRecordingsPresentation? Present(
        string ownerId,
        IReadOnlyList<RecoveredTranscription> recovered,
        TimeZoneInfo timeZone,
        CultureInfo culture,
        WindowsUiLanguage language)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(ownerId);
        ArgumentNullException.ThrowIfNull(recovered);
        ArgumentNullException.ThrowIfNull(timeZone);
        ArgumentNullException.ThrowIfNull(culture);

        // The owner comparison below is ordinal and exact, so the trimmed id must equal the stored
        // OwnerId character for character.
        ownerId = ownerId.Trim();
        // Ordering by Id as a tie-breaker keeps entries with equal RecoveredAt in a stable order
        // between calls.
        var sorted = recovered
            .Where(item => string.Equals(item.OwnerId, ownerId, StringComparison.Ordinal))
            .OrderByDescending(item => item.RecoveredAt)
            .ThenByDescending(item => item.Id, StringComparer.Ordinal)
            .Select(item => PresentItem(item, timeZone, culture, language))
            .Where(item => item is not null)
            .Cast<WindowsTrayRecoveredRecordingPresentation>()
            .ToArray();
        if (sorted.Length == 0)
        {
            return null;
        }

        // For example, five presentable items give three visible ones and an overflow text
        // formatted with 3 and 5.
        var visible = sorted.Take(MaximumVisibleItems).ToArray();
        return new WindowsTrayRecoveredRecordingsPresentation(
            sorted.Length,
            visible,
            sorted.Length > visible.Length
                ? WindowsUiStrings.FormatFor(WindowsUiStringKey.ShowingLatestOf, language, visible.Length, sorted.Length)
                : null);
    }

    private static WindowsTrayRecoveredRecordingPresentation? PresentItem(
        RecoveredTranscription recovered,
        TimeZoneInfo timeZone,
        CultureInfo culture,
        WindowsUiLanguage language)
    {
        // Splitting on whitespace and rejoining with single spaces collapses newlines and runs of
        // spaces, so "  hi\n\nthere " becomes "hi there"; whitespace-only transcripts become
        // empty.
        var normalizedTranscript = string.Join(
            ' ',
            recovered.Transcript.Split(default(char[]?), StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries));
        if (normalizedTranscript.Length == 0)
        {
            return null;
        }

        normalizedTranscript = Truncate(normalizedTranscript, MaximumPreviewTextElements);
        var localTime = TimeZoneInfo.ConvertTime(recovered.RecoveredAt, timeZone);
        var message = WindowsUiStrings.FormatFor(
            WindowsUiStringKey.RecoveredTranscriptSimple,
            language,
            localTime.ToString("g", culture),
            normalizedTranscript);
        string? sessionLabel = null;
        // A session label appears only when both a non-blank session id and a chunk index exist;
        // the index is shown one-based, so chunk 0 displays as 1.
        if (!string.IsNullOrWhiteSpace(recovered.SessionId) && recovered.ChunkIndex is { } chunkIndex)
        {
            sessionLabel = WindowsUiStrings.FormatFor(
                WindowsUiStringKey.SessionChunkLabel,
                language,
                Truncate(recovered.SessionId.Trim(), MaximumSessionTextElements),
                chunkIndex + 1L);
        }

        return new WindowsTrayRecoveredRecordingPresentation(
            recovered.OwnerId,
            recovered.Id,
            message,
            sessionLabel);
    }

    /// <summary>
    /// Counting text elements keeps combining sequences and surrogate pairs intact.
    /// </summary>
    private static string Truncate(string text, int maximumTextElements)
    {
        var boundaries = StringInfo.ParseCombiningCharacters(text);
        if (boundaries.Length <= maximumTextElements)
        {
            return text;
        }

        // The slice ends where element number maximumTextElements begins, keeping max−1 elements
        // plus the ellipsis. With 80 single-char elements and a limit of 72, text[..71] plus "…"
        // gives 72 elements.
        return text[..boundaries[maximumTextElements - 1]] + "…";
    }
}
