/*
 * Splits both texts into punctuation-trimmed words, builds a word-level edit-distance table, and
 * gives up when the texts differ too much. The table is walked back into matches and changes, and
 * each run of changes between matches becomes one candidate pair, kept only if small and
 * learnable, with duplicates ignoring case dropped. For example, "send it to jon today" edited to
 * "send it to John today" has distance 1 and yields the single pair jon → John.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Infers auto-learn vocabulary pairs from the difference between pasted text and
/// what the user left after editing, mirroring macOS VocabularyStore.findCorrections.
/// </summary>
public static class CorrectionLearner
{
    /// <summary>
    /// IsLearnable rejects a pair when either side contains any of these substrings.
    /// </summary>
    private static readonly string[] DisallowedFragments = { "://", "/", "\\" };

    public static IReadOnlyList<LearnedCorrection> Corrections(string original, string edited)
    {
        var originalWords = Words(original);
        var editedWords = Words(edited);
        if (originalWords.Count == 0 || editedWords.Count == 0)
        {
            return Array.Empty<LearnedCorrection>();
        }

        var distances = EditDistanceMatrix(originalWords, editedWords);
        // The allowed distance is the larger of 3 and half the original word count, rounded down:
        // 4 words allow 3 edits and 10 words allow 5, so a 6-edit rewrite of 10 words learns
        // nothing.
        if (distances[originalWords.Count][editedWords.Count] > Math.Max(3, originalWords.Count / 2))
        {
            return Array.Empty<LearnedCorrection>();
        }

        var operations = AlignedOperations(originalWords, editedWords, distances);
        var results = new List<LearnedCorrection>();
        var removed = new List<string>();
        var added = new List<string>();
        // Turns the current run of changed words into at most one pair; the finally block empties
        // both lists on every path, so a rejected run never leaks into the next.
        void FlushPending()
        {
            try
            {
                // Pure insertions or deletions have no counterpart to learn, and runs longer than
                // three words on either side are skipped.
                if (removed.Count == 0 || added.Count == 0 || removed.Count > 3 || added.Count > 3)
                {
                    return;
                }

                var original = string.Join(' ', removed);
                var corrected = string.Join(' ', added);
                if (!IsLearnable(original, corrected))
                {
                    return;
                }

                results.Add(new LearnedCorrection(original, corrected, 1));
            }
            finally
            {
                removed.Clear();
                added.Clear();
            }
        }

        foreach (var operation in operations)
        {
            if (operation.Kind == OperationKind.Match)
            {
                FlushPending();
                continue;
            }

            if (operation.Original is not null)
            {
                removed.Add(operation.Original);
            }
            if (operation.Corrected is not null)
            {
                added.Add(operation.Corrected);
            }
        }
        // Flushes a run that reaches the end of the text with no match after it.
        FlushPending();

        // Keeps the first pair for each NormalizedKey, so pairs differing only in letter case
        // collapse into one.
        var seen = new HashSet<string>(StringComparer.Ordinal);
        return results.Where(correction => seen.Add(correction.NormalizedKey)).ToArray();
    }

    /// <summary>
    /// Splits on any whitespace; tokens made only of punctuation become empty and are dropped, so
    /// "Hello, world !" gives Hello and world.
    /// </summary>
    private static IReadOnlyList<string> Words(string text) =>
        text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)
            .Select(TrimPunctuation)
            .Where(token => token.Length > 0)
            .ToArray();

    private static string TrimPunctuation(string token)
    {
        var lower = 0;
        var upper = token.Length - 1;
        while (lower <= upper && char.IsPunctuation(token[lower]))
        {
            lower++;
        }
        while (upper >= lower && char.IsPunctuation(token[upper]))
        {
            upper--;
        }
        return lower <= upper ? token[lower..(upper + 1)] : string.Empty;
    }

    /// <summary>
    /// Cell [i][j] holds the fewest word insertions, deletions or substitutions turning the first i
    /// original words into the first j edited words; row 0 and column 0 are the pure-insert and
    /// pure-delete costs.
    /// </summary>
    private static int[][] EditDistanceMatrix(IReadOnlyList<string> original, IReadOnlyList<string> edited)
    {
        var matrix = new int[original.Count + 1][];
        for (var i = 0; i <= original.Count; i++)
        {
            matrix[i] = new int[edited.Count + 1];
            matrix[i][0] = i;
        }
        for (var j = 0; j <= edited.Count; j++)
        {
            matrix[0][j] = j;
        }
        if (original.Count == 0 || edited.Count == 0)
        {
            return matrix;
        }

        for (var i = 1; i <= original.Count; i++)
        {
            for (var j = 1; j <= edited.Count; j++)
            {
                // Words compare with ordinal, case-sensitive equality, so a change in
                // capitalisation counts as an edit.
                if (original[i - 1] == edited[j - 1])
                {
                    matrix[i][j] = matrix[i - 1][j - 1];
                }
                else
                {
                    matrix[i][j] = 1 + Math.Min(matrix[i - 1][j - 1], Math.Min(matrix[i - 1][j], matrix[i][j - 1]));
                }
            }
        }
        return matrix;
    }

    /// <summary>
    /// Walks back from the bottom-right cell, preferring a match, then a substitution, then a
    /// deletion, then an insertion, whenever the cell value allows that step.
    /// </summary>
    private static List<Operation> AlignedOperations(IReadOnlyList<string> original, IReadOnlyList<string> edited, int[][] matrix)
    {
        var i = original.Count;
        var j = edited.Count;
        var operations = new List<Operation>();
        while (i > 0 || j > 0)
        {
            if (i > 0 && j > 0 && original[i - 1] == edited[j - 1])
            {
                operations.Add(new Operation(OperationKind.Match, null, null));
                i--;
                j--;
            }
            else if (i > 0 && j > 0 && matrix[i][j] == matrix[i - 1][j - 1] + 1)
            {
                operations.Add(new Operation(OperationKind.Change, original[i - 1], edited[j - 1]));
                i--;
                j--;
            }
            else if (i > 0 && matrix[i][j] == matrix[i - 1][j] + 1)
            {
                operations.Add(new Operation(OperationKind.Change, original[i - 1], null));
                i--;
            }
            else
            {
                operations.Add(new Operation(OperationKind.Change, null, edited[j - 1]));
                j--;
            }
        }

        operations.Reverse();
        return operations;
    }

    private enum OperationKind
    {
        Match,
        Change
    }

    private readonly record struct Operation(OperationKind Kind, string? Original, string? Corrected);

    /// <summary>
    /// Comparison is ordinal, so a case-only fix such as iphone to iPhone passes the equality
    /// check.
    /// </summary>
    private static bool IsLearnable(string original, string corrected)
    {
        if (original == corrected || original.Length > LearnedCorrectionHistory.MaxTextLength || corrected.Length > LearnedCorrectionHistory.MaxTextLength || !corrected.Any(char.IsLetter))
        {
            return false;
        }
        foreach (var fragment in DisallowedFragments)
        {
            if (original.Contains(fragment, StringComparison.Ordinal) || corrected.Contains(fragment, StringComparison.Ordinal))
            {
                return false;
            }
        }
        return true;
    }
}
