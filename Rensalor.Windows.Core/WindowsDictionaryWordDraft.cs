/*
 * Appends learned terms to a free-text dictionary draft whose words are separated by commas,
 * semicolons or line breaks, skipping any term already present regardless of case.
 */
using System.Text;

namespace Rensalor.Windows.Core;

/// <summary>
/// Canonical plain-draft rewrite for the dictionary view's clipboard promotion.
/// Deliberately leaves browse mode and editing-mode non-owned state to WPF.
/// </summary>
public static class WindowsDictionaryWordDraft
{
    private static readonly char[] Separators = [',', ';', '\r', '\n'];

    public static string MergeLearnedTerms(
        string draft,
        IEnumerable<string>? learnedTerms)
    {
        var result = draft ?? string.Empty;
        if (learnedTerms is null)
        {
            return result;
        }

        // The draft is split once, and each appended term joins this list, so repeats within
        // learnedTerms are skipped too.
        var existing = result
            .Split(Separators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .ToList();
        foreach (var learnedTerm in learnedTerms)
        {
            var trimmed = learnedTerm.Trim();
            if (trimmed.Length == 0 || existing.Exists(word => string.Equals(
                    word,
                    trimmed,
                    StringComparison.OrdinalIgnoreCase)))
            {
                continue;
            }

            var builder = new StringBuilder(result);
            if (builder.Length == 0)
            {
                builder.Append(trimmed);
            }
            else if (builder[^1] == '\n' || builder[^1] == '\r')
            {
                builder.Append(trimmed);
            }
            else
            {
                builder.Append(Environment.NewLine).Append(trimmed);
            }

            result = builder.ToString();
            existing.Add(trimmed);
        }

        return result;
    }
}
