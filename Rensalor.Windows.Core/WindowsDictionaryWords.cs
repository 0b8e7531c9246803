namespace Rensalor.Windows.Core;

/// <summary>
/// Dictionary word-list rewrites owned by the WPF composition layer.
/// </summary>
public static class WindowsDictionaryWords
{
    /// <summary>
    /// Folds only newly accepted corrected terms into the replacement list.
    /// Pre-existing words are intentionally excluded from the newly added list.
    /// </summary>
    public static IReadOnlyList<string> Promote(
        IEnumerable<string>? existing,
        IEnumerable<LearnedCorrection>? corrections,
        out IReadOnlyList<string> newlyAdded)
    {
        // Existing words are trimmed, blanks dropped and case-insensitive duplicates removed,
        // keeping the first spelling and its order.
        var words = new List<string>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (existing is not null)
        {
            foreach (var raw in existing)
            {
                var trimmed = raw.Trim();
                if (trimmed.Length != 0 && seen.Add(trimmed))
                {
                    words.Add(trimmed);
                }
            }
        }

        var added = new List<string>();
        if (corrections is not null)
        {
            foreach (var correction in corrections)
            {
                var trimmed = correction.Corrected.Trim();
                // Sharing the seen set means a correction matching an existing word, or an earlier
                // correction, in any case is skipped and not reported as new.
                if (trimmed.Length == 0 || !seen.Add(trimmed))
                {
                    continue;
                }

                words.Add(trimmed);
                added.Add(trimmed);
            }
        }

        newlyAdded = added;
        return words;
    }
}
