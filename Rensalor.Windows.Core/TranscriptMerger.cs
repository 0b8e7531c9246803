/*
 * Collapses a sequence of transcribed text chunks into a list without repeated or overlapping
 * text. Merge trims each chunk, skips blanks and compares it only with the last kept entry. Exact
 * or contained repeats of at least four words are dropped, and a chunk that contains that entry
 * replaces it. Otherwise FindOverlap strips the text shared by the entry's end and the chunk's
 * start before the chunk is appended.
 */
using System;
using System.Collections.Generic;

namespace Rensalor.Windows.Core;

public static class TranscriptMerger
{
    public const int MinWordsForContainmentDedup = 4;

    public static IReadOnlyList<string> Merge(IReadOnlyList<string> chunks)
    {
        ArgumentNullException.ThrowIfNull(chunks);
        var merged = new List<string>();

        foreach (var rawChunk in chunks)
        {
            var chunk = rawChunk.Trim();
            if (chunk.Length == 0)
            {
                continue;
            }

            if (merged.Count == 0)
            {
                merged.Add(chunk);
                continue;
            }

            var previousIndex = merged.Count - 1;
            var previous = merged[previousIndex];
            var chunkWordCount = WordCount(chunk);
            var previousWordCount = WordCount(previous);

            // Exact repeats under four words fall through, and the overlap branch below keeps them
            // as a new entry.
            if (string.Equals(chunk, previous, StringComparison.Ordinal))
            {
                if (chunkWordCount >= MinWordsForContainmentDedup)
                {
                    continue;
                }
            }
            else if (previous.Contains(chunk, StringComparison.Ordinal) &&
                     chunkWordCount >= MinWordsForContainmentDedup)
            {
                continue;
            }
            else if (chunk.Contains(previous, StringComparison.Ordinal) &&
                     previousWordCount >= MinWordsForContainmentDedup)
            {
                merged[previousIndex] = chunk;
                continue;
            }

            var overlap = FindOverlap(previous, chunk);
            if (overlap > 0)
            {
                // Example: previous "the quick brown fox" and chunk "brown fox jumps" give overlap
                // 9 and remainder "jumps".
                var remainder = chunk[overlap..].Trim();
                if (remainder.Length > 0)
                {
                    merged.Add(remainder);
                }
                else if (chunkWordCount < MinWordsForContainmentDedup)
                {
                    merged.Add(chunk);
                }
                continue;
            }

            merged.Add(chunk);
        }

        return merged;
    }

    public static int FindOverlap(string previous, string current)
    {
        ArgumentNullException.ThrowIfNull(previous);
        ArgumentNullException.ThrowIfNull(current);

        var maximum = Math.Min(Math.Min(previous.Length, current.Length), 100);
        if (maximum < MinWordsForContainmentDedup)
        {
            return 0;
        }

        var previousSpan = previous.AsSpan()[^maximum..];
        var currentSpan = current.AsSpan()[..maximum];
        // Lengths run from the longest down, so the largest ordinal match of at least four
        // characters wins, with no regard for word boundaries.
        for (var length = maximum; length >= MinWordsForContainmentDedup; length--)
        {
            if (previousSpan[^length..].SequenceEqual(currentSpan[..length]))
            {
                return length;
            }
        }

        return 0;
    }

    /// <summary>
    /// A null separator array splits on whitespace, and dropping empty entries keeps runs of spaces
    /// from adding words.
    /// </summary>
    private static int WordCount(string value) => value.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries).Length;
}
