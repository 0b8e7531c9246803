/*
 * Scores how much of an original text survived later edits and turns those scores into chart
 * coordinates. Measure compares whitespace-separated words with a case-insensitive word edit
 * distance, skipping texts with no original words and likely wholesale replacements. Summary
 * totals samples and Percentage turns totals into 0–100, while ChartPoints and ChartY share Y so
 * points and single lines use one vertical scale.
 */
namespace Rensalor.Windows.Core;

public static class WindowsAccuracyMath
{
    public const int RecentSampleCount = 10;
    public const int TrendSampleCount = 40;

    public static WindowsAccuracyMetric? Measure(string original, string edited)
    {
        var originalWords = SplitWords(original);
        var currentWords = SplitWords(edited);
        // No original words means nothing to score, so no metric.
        if (originalWords.Count == 0)
        {
            return null;
        }
        // Deleting every word yields a metric with zero current and zero changed words.
        if (currentWords.Count == 0)
        {
            return new WindowsAccuracyMetric(originalWords.Count, 0, 0, true);
        }
        // A large length change counts as new text: original 10, edited 16 differs by 6 > max(3,
        // 5), giving null; original 4, edited 7 differs by 3, not above 3, so it is measured.
        if (IsLikelyReplacement(originalWords.Count, currentWords.Count))
        {
            return null;
        }

        // Insertions can push the distance past the original count, e.g. 2 words replaced by 5 new
        // ones give distance 5, clamped to 2.
        var wordsChanged = Math.Min(
            WordLevelEditDistance(originalWords, currentWords),
            originalWords.Count);
        return new WindowsAccuracyMetric(
            originalWords.Count,
            currentWords.Count,
            wordsChanged,
            true);
    }

    public static int? Percentage(long totalWords, long wordsChanged)
    {
        if (totalWords <= 0)
        {
            return null;
        }

        // Changed words are clamped to 0..totalWords; 7 words with 2 changed give (1 − 2/7) × 100
        // = 71.43, rounded to 71.
        var clampedChanged = Math.Min(Math.Max(wordsChanged, 0), totalWords);
        var percentage = (1.0 - (double)clampedChanged / totalWords) * 100.0;
        return Math.Clamp(
            (int)Math.Round(percentage, MidpointRounding.AwayFromZero),
            0,
            100);
    }

    public static WindowsAccuracySummary Summary(
        IEnumerable<WindowsAccuracySample> samples,
        bool includeBaseline = false)
    {
        var sampleCount = 0;
        long words = 0;
        long changed = 0;
        var perfectCount = 0;
        foreach (var sample in samples)
        {
            // Baseline samples are skipped unless requested; with no samples the summary is all
            // zeros.
            if (!includeBaseline && sample.IsBaseline)
            {
                continue;
            }
            sampleCount++;
            words += sample.OriginalWords;
            changed += sample.WordsChanged;
            if (sample.OriginalWords > 0 && sample.WordsChanged == 0)
            {
                perfectCount++;
            }
        }
        return new WindowsAccuracySummary(sampleCount, words, changed, perfectCount);
    }

    public static IReadOnlyList<WindowsAccuracyChartPoint> ChartPoints(
        IReadOnlyList<int> percentages,
        double width,
        double height,
        double horizontalPadding = 10,
        double verticalPadding = 8)
    {
        if (percentages.Count == 0 || !double.IsFinite(width) || !double.IsFinite(height))
        {
            return [];
        }

        width = Math.Max(width, 0);
        height = Math.Max(height, 0);
        // A zero or negative size keeps one point per percentage, all at the origin.
        if (width == 0 || height == 0)
        {
            return Enumerable.Repeat(new WindowsAccuracyChartPoint(0, 0), percentages.Count).ToArray();
        }
        var usableWidth = Math.Max(width - horizontalPadding * 2, 1);
        var usableHeight = Math.Max(height - verticalPadding * 2, 1);
        var points = new WindowsAccuracyChartPoint[percentages.Count];
        for (var index = 0; index < percentages.Count; index++)
        {
            var percentage = Math.Clamp(percentages[index], 0, 100);
            // Width 100 with padding 10 leaves 80, so five points get x = 10, 30, 50, 70, 90; a
            // single point is centred.
            double x = percentages.Count <= 1
                ? width / 2
                : horizontalPadding + (double)index / (percentages.Count - 1) * usableWidth;
            var y = Y(percentage, verticalPadding, usableHeight);
            points[index] = new WindowsAccuracyChartPoint(FiniteOrZero(x), FiniteOrZero(y));
        }
        return points;
    }

    public static double ChartY(
        int percentage,
        double height,
        double verticalPadding = 8)
    {
        // Same mapping as ChartPoints, so lines align with plotted points; unusable heights give
        // 0.
        if (!double.IsFinite(height) || height <= 0)
        {
            return 0;
        }
        height = Math.Max(height, 0);
        var usableHeight = Math.Max(height - verticalPadding * 2, 1);
        return FiniteOrZero(Y(Math.Clamp(percentage, 0, 100), verticalPadding, usableHeight));
    }

    private static double Y(
        int clampedPercentage,
        double verticalPadding,
        double usableHeight)
    {
        // Height 66 with padding 8 leaves 50, so 100% → 8 at the top, 80% → 18, 0% → 58.
        return verticalPadding + (1 - clampedPercentage / 100.0) * usableHeight;
    }

    private static double FiniteOrZero(double value)
    {
        return double.IsFinite(value) ? value : 0;
    }

    /// <summary>
    /// A null separator splits on any whitespace; dropping empties ignores runs of spaces.
    /// </summary>
    private static IReadOnlyList<string> SplitWords(string text) =>
        text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);

    private static bool IsLikelyReplacement(int originalCount, int currentCount) =>
        Math.Abs(originalCount - currentCount) > Math.Max(3, originalCount / 2);

    /// <summary>
    /// Levenshtein distance over words with case-insensitive matching, keeping only two rows of the
    /// table; "the cat sat" against "The dog sat" gives 1.
    /// </summary>
    private static int WordLevelEditDistance(
        IReadOnlyList<string> left,
        IReadOnlyList<string> right)
    {
        var leftCount = left.Count;
        var rightCount = right.Count;
        if (leftCount == 0)
        {
            return rightCount;
        }
        if (rightCount == 0)
        {
            return leftCount;
        }

        var previous = new int[rightCount + 1];
        var current = new int[rightCount + 1];
        for (var index = 0; index <= rightCount; index++)
        {
            previous[index] = index;
        }

        for (var leftIndex = 1; leftIndex <= leftCount; leftIndex++)
        {
            current[0] = leftIndex;
            for (var rightIndex = 1; rightIndex <= rightCount; rightIndex++)
            {
                if (string.Equals(
                    left[leftIndex - 1],
                    right[rightIndex - 1],
                    StringComparison.OrdinalIgnoreCase))
                {
                    current[rightIndex] = previous[rightIndex - 1];
                }
                else
                {
                    current[rightIndex] = 1 + Math.Min(
                        previous[rightIndex],
                        Math.Min(current[rightIndex - 1], previous[rightIndex - 1]));
                }
            }
            (previous, current) = (current, previous);
        }

        // Each row ends with a swap, so the finished last row sits in previous.
        return previous[rightCount];
    }
}
