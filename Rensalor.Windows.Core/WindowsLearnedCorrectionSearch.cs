/*
 * Returns learned corrections in the reverse of the order given. When a query is present, it keeps
 * only those whose original or corrected text contains the query, ignoring case under the current
 * culture. EmptyCopyKey picks the empty-state message.
 */
using System.Collections.ObjectModel;

namespace Rensalor.Windows.Core;

public static class WindowsLearnedCorrectionSearch
{
    public static IReadOnlyList<LearnedCorrection> Filter(
        IEnumerable<LearnedCorrection> corrections,
        string? query)
    {
        // A null source yields an empty list instead of throwing.
        if (corrections is null) return Array.Empty<LearnedCorrection>();

        var newestFirst = corrections.Reverse();
        if (string.IsNullOrEmpty(query))
        {
            var all = new List<LearnedCorrection>();
            all.AddRange(newestFirst);
            return new ReadOnlyCollection<LearnedCorrection>(all);
        }

        return newestFirst
            .Where(correction =>
                correction.Original.Contains(query, StringComparison.CurrentCultureIgnoreCase)
                || correction.Corrected.Contains(query, StringComparison.CurrentCultureIgnoreCase))
            .ToArray();
    }

    /// <summary>
    /// A positive totalCount, taken before filtering, means that corrections exist but the query
    /// hid all of them.
    /// </summary>
    public static WindowsUiStringKey EmptyCopyKey(int totalCount) =>
        totalCount > 0
            ? WindowsUiStringKey.NoMatchingCorrections
            : WindowsUiStringKey.NoLearnedCorrections;
}
