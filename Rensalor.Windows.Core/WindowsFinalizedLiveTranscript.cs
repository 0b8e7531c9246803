/*
 * Versions finalized live transcripts so a consumer can tell whether a newer one appeared after a
 * baseline snapshot. Next always stores trimmed, non-empty text with a version that counts up from
 * 1. Clear keeps the version but empties the text, and IsNewerThanBaseline never treats empty text
 * as newer.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsFinalizedLiveTranscriptSnapshot(long Version, string Transcript);

public static class WindowsFinalizedLiveTranscript
{
    public static WindowsFinalizedLiveTranscriptSnapshot? Clear(WindowsFinalizedLiveTranscriptSnapshot? current) =>
        current is { } snapshot ? new WindowsFinalizedLiveTranscriptSnapshot(snapshot.Version, string.Empty) : null;

    public static WindowsFinalizedLiveTranscriptSnapshot Next(WindowsFinalizedLiveTranscriptSnapshot? previous, string transcript)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(transcript);

        var normalized = transcript.Trim();
        if (normalized.Length == 0)
        {
            throw new ArgumentException("Transcript must contain text.", nameof(transcript));
        }

        var version = previous.HasValue ? previous.Value.Version + 1 : 1;
        // Adding 1 to long.MaxValue wraps to a negative value in unchecked code, so the count
        // restarts at 1.
        if (version <= 0)
        {
            version = 1;
        }

        return new WindowsFinalizedLiveTranscriptSnapshot(version, normalized);
    }

    public static bool IsNewerThanBaseline(WindowsFinalizedLiveTranscriptSnapshot? current, WindowsFinalizedLiveTranscriptSnapshot? baseline)
    {
        if (current is not { } currentSnapshot || string.IsNullOrWhiteSpace(currentSnapshot.Transcript))
        {
            return false;
        }

        if (baseline is not { } baselineSnapshot)
        {
            // With no baseline, any stored snapshot with text is newer, because Next never
            // produces a version below 1.
            return currentSnapshot.Version > 0;
        }

        return currentSnapshot.Version > baselineSnapshot.Version;
    }
}
