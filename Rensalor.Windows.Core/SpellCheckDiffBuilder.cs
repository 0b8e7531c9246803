/*
 * Builds a word-level diff between an original text and its spell-checked version, and attaches
 * correction explanations to the changed regions. Both texts are split into tokens that keep their
 * whitespace, and a longest-common-subsequence table aligns them. The aligned tokens are then
 * grouped so that each run of changes becomes at most one Removed span and one Added span.
 * Explanations are matched to runs in document order, and a set of used indices shared within one
 * call lets each correction explain at most one run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rensalor.Windows.Core;

public static class SpellCheckDiffBuilder
{
    /// <summary>
    /// Above this many tokens on either side, the LCS table, which would be up to 2001 by 2001
    /// ints, is not built and a truncated result is returned instead.
    /// </summary>
    public const int MaximumTokensPerSide = 2_000;

    public static SpellCheckDiff Build(string original, SpellCheckResult result)
    {
        ArgumentNullException.ThrowIfNull(result);
        return Build(original, result.CorrectedText, result.Corrections);
    }

    public static SpellCheckDiff Build(
        string original,
        string corrected,
        IReadOnlyList<SpellCheckCorrection> corrections)
    {
        // Null texts are treated as empty, so they yield zero tokens and add no spans.
        original ??= string.Empty;
        corrected ??= string.Empty;

        var oldTokens = Tokenize(original);
        var newTokens = Tokenize(corrected);
        if (oldTokens.Count > MaximumTokensPerSide || newTokens.Count > MaximumTokensPerSide)
        {
            // The text is too large to diff, so the whole corrected text becomes one Equal span,
            // and HasChanges falls back to an ordinal comparison of the full strings.
            return new SpellCheckDiff(
                [new SpellCheckDiffSpan(SpellCheckDiffSpanKind.Equal, corrected)],
                IsTruncated: true,
                HasChanges: !string.Equals(original, corrected, StringComparison.Ordinal));
        }

        var tokens = WordDiff(oldTokens, newTokens);
        var spans = new List<SpellCheckDiffSpan>(tokens.Count);
        // Indices of corrections already attached to an earlier run in this call.
        var usedCorrections = new HashSet<int>();

        var index = 0;
        while (index < tokens.Count)
        {
            var token = tokens[index];
            if (token.Kind == SpellCheckDiffSpanKind.Equal)
            {
                spans.Add(new SpellCheckDiffSpan(SpellCheckDiffSpanKind.Equal, token.Text));
                index++;
                continue;
            }

            // A change run is every consecutive non-Equal token. Removed and added tokens are
            // joined separately, so the spans always read removed-then-added; for example, "teh
            // cat" to "the cat" gives Removed "teh ", Added "the ", Equal "cat".
            var removed = new StringBuilder();
            var added = new StringBuilder();
            while (index < tokens.Count && tokens[index].Kind != SpellCheckDiffSpanKind.Equal)
            {
                if (tokens[index].Kind == SpellCheckDiffSpanKind.Removed)
                {
                    removed.Append(tokens[index].Text);
                }
                else
                {
                    added.Append(tokens[index].Text);
                }
                index++;
            }

            var removedText = removed.ToString();
            var addedText = added.ToString();
            // One explanation is looked up per run and is shared by both spans, even when only one
            // side is non-empty.
            var explanation = ExplanationForCorrection(removedText, addedText, corrections, usedCorrections);

            if (removedText.Length > 0)
            {
                spans.Add(new SpellCheckDiffSpan(SpellCheckDiffSpanKind.Removed, removedText, explanation));
            }

            if (addedText.Length > 0)
            {
                spans.Add(new SpellCheckDiffSpan(SpellCheckDiffSpanKind.Added, addedText, explanation));
            }
        }

        // HasChanges is false when every span is Equal, as for identical inputs.
        return new SpellCheckDiff(spans, IsTruncated: false, spans.Any(span => span.Kind != SpellCheckDiffSpanKind.Equal));
    }

    /// <summary>
    /// Splits text so that joining the tokens gives back the input exactly. A word together with
    /// the single whitespace character after it forms one token, while leading or further
    /// whitespace becomes its own token; for example, "ab  cd" yields "ab ", " ", "cd".
    /// </summary>
    internal static IReadOnlyList<string> Tokenize(string text)
    {
        var tokens = new List<string>();
        var current = new StringBuilder();
        // Set to true once a non-whitespace character is appended, and reset to false when that
        // word's trailing whitespace closes the token.
        var currentIsWhitespace = false;

        foreach (var character in text)
        {
            if (char.IsWhiteSpace(character))
            {
                // The first whitespace after a word is attached to the word and ends its token.
                if (currentIsWhitespace)
                {
                    current.Append(character);
                    tokens.Add(current.ToString());
                    current.Clear();
                    currentIsWhitespace = false;
                    continue;
                }

                current.Append(character);
                continue;
            }

            // A word that follows loose whitespace first flushes that whitespace as a separate
            // token.
            if (!currentIsWhitespace && current.Length > 0)
            {
                tokens.Add(current.ToString());
                current.Clear();
            }

            currentIsWhitespace = true;
            current.Append(character);
        }

        if (current.Length > 0)
        {
            tokens.Add(current.ToString());
        }

        return tokens;
    }

    /// <summary>
    /// lengths[i, j] holds the LCS length of the first i old tokens and the first j new tokens,
    /// compared ordinally; row 0 and column 0 stay 0.
    /// </summary>
    private static List<DiffToken> WordDiff(IReadOnlyList<string> oldTokens, IReadOnlyList<string> newTokens)
    {
        var lengths = new int[oldTokens.Count + 1, newTokens.Count + 1];
        for (var oldIndex = 1; oldIndex <= oldTokens.Count; oldIndex++)
        {
            for (var newIndex = 1; newIndex <= newTokens.Count; newIndex++)
            {
                lengths[oldIndex, newIndex] = string.Equals(
                    oldTokens[oldIndex - 1],
                    newTokens[newIndex - 1],
                    StringComparison.Ordinal)
                    ? lengths[oldIndex - 1, newIndex - 1] + 1
                    : Math.Max(lengths[oldIndex - 1, newIndex], lengths[oldIndex, newIndex - 1]);
            }
        }

        // Backtracks from both ends, so tokens are collected in reverse order.
        var reversed = new List<DiffToken>(oldTokens.Count + newTokens.Count);
        var oldCursor = oldTokens.Count;
        var newCursor = newTokens.Count;
        while (oldCursor > 0 || newCursor > 0)
        {
            if (oldCursor > 0 && newCursor > 0 && string.Equals(
                oldTokens[oldCursor - 1],
                newTokens[newCursor - 1],
                StringComparison.Ordinal))
            {
                reversed.Add(new DiffToken(SpellCheckDiffSpanKind.Equal, oldTokens[oldCursor - 1]));
                oldCursor--;
                newCursor--;
                continue;
            }

            // On a tie, Added is taken first while walking backwards, so after reversal the
            // removals come first. For example, old "a ","b" against new "a ","c": at (2,2) both
            // neighbours are 1, so "c" is added, then "b" is removed, then "a " matches.
            if (newCursor > 0 && (oldCursor == 0 || lengths[oldCursor, newCursor - 1] >= lengths[oldCursor - 1, newCursor]))
            {
                reversed.Add(new DiffToken(SpellCheckDiffSpanKind.Added, newTokens[newCursor - 1]));
                newCursor--;
                continue;
            }

            reversed.Add(new DiffToken(SpellCheckDiffSpanKind.Removed, oldTokens[oldCursor - 1]));
            oldCursor--;
        }

        reversed.Reverse();
        return reversed;
    }

    /// <summary>
    /// Makes three passes over the unused corrections: both sides equal after normalization, then a
    /// containment match on the corrected text, then simply the first unused correction. Whichever
    /// correction is returned is marked used, even when its blank explanation yields null.
    /// </summary>
    private static string? ExplanationForCorrection(
        string original,
        string corrected,
        IReadOnlyList<SpellCheckCorrection>? corrections,
        HashSet<int> usedIndices)
    {
        if (corrections is null || corrections.Count == 0)
        {
            return null;
        }

        // Normalization also strips the trailing whitespace that tokens carry, so "teh " compares
        // as "teh".
        var normalizedOriginal = NormalizeCorrectionSpan(original);
        var normalizedCorrected = NormalizeCorrectionSpan(corrected);

        for (var index = 0; index < corrections.Count; index++)
        {
            if (!usedIndices.Contains(index)
                && NormalizeCorrectionSpan(corrections[index].Original) == normalizedOriginal
                && NormalizeCorrectionSpan(corrections[index].Corrected) == normalizedCorrected)
            {
                usedIndices.Add(index);
                return UsefulExplanation(corrections[index].Explanation);
            }
        }

        for (var index = 0; index < corrections.Count; index++)
        {
            if (usedIndices.Contains(index))
            {
                continue;
            }

            var correctedMatch = NormalizeCorrectionSpan(corrections[index].Corrected);
            // An empty corrected text is skipped, since an empty string is contained in every
            // string.
            if (correctedMatch.Length == 0)
            {
                continue;
            }

            // When the run has no added text, normalizedCorrected is empty and the last test is
            // always true, so the first unused correction with non-empty corrected text is taken
            // here.
            if (correctedMatch == normalizedCorrected
                || normalizedCorrected.Contains(correctedMatch, StringComparison.Ordinal)
                || correctedMatch.Contains(normalizedCorrected, StringComparison.Ordinal))
            {
                usedIndices.Add(index);
                return UsefulExplanation(corrections[index].Explanation);
            }
        }

        // Last resort: the explanation of the first correction not yet used.
        for (var index = 0; index < corrections.Count; index++)
        {
            if (!usedIndices.Contains(index))
            {
                usedIndices.Add(index);
                return UsefulExplanation(corrections[index].Explanation);
            }
        }

        return null;
    }

    /// <summary>
    /// Makes comparisons ignore whitespace runs, diacritics and case by decomposing, dropping
    /// non-spacing marks, recomposing and lowercasing with the current culture; for example, "
    /// Café\tNoir " becomes "cafe noir".
    /// </summary>
    private static string NormalizeCorrectionSpan(string text)
    {
        var collapsed = CollapseWhitespace(text);
        if (collapsed.Length == 0)
        {
            return string.Empty;
        }

        var decomposed = collapsed.Normalize(NormalizationForm.FormD);
        var withoutMarks = new StringBuilder(decomposed.Length);
        foreach (var character in decomposed)
        {
            if (char.GetUnicodeCategory(character) != System.Globalization.UnicodeCategory.NonSpacingMark)
            {
                withoutMarks.Append(character);
            }
        }

        return withoutMarks.ToString().Normalize(NormalizationForm.FormC).ToLower(System.Globalization.CultureInfo.CurrentCulture);
    }

    private static string CollapseWhitespace(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return string.Empty;
        }

        // A null separator splits on every whitespace character, and dropping empty entries trims
        // the ends and reduces each run to one space.
        return string.Join(' ', text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));
    }

    private static string? UsefulExplanation(string? explanation)
    {
        return string.IsNullOrWhiteSpace(explanation) ? null : explanation;
    }

    /// <summary>
    /// One aligned token, before runs are grouped into spans.
    /// </summary>
    private readonly record struct DiffToken(SpellCheckDiffSpanKind Kind, string Text);
}
