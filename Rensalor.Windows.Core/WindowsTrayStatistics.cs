/*
 * Converts a statistics snapshot into four short strings for the tray. Present delegates the age
 * and word-count strings to the public FormatUsageAge and FormatCompactNumber helpers. Missing or
 * unusable values are shown as "-".
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public sealed record WindowsTrayStatisticsPresentation(
    string UsageAge,
    string TotalWords,
    string AverageWordsPerMinute,
    string Accuracy);

public static class WindowsTrayStatistics
{
    public static WindowsTrayStatisticsPresentation Present(
        WindowsStatistics statistics,
        DateTimeOffset now,
        TimeZoneInfo timeZone,
        CultureInfo culture,
        WindowsUiLanguage language)
    {
        ArgumentNullException.ThrowIfNull(statistics);
        ArgumentNullException.ThrowIfNull(timeZone);
        ArgumentNullException.ThrowIfNull(culture);

        var averageWpm = statistics.AverageWordsPerMinute;
        var accuracy = statistics.AccuracySummary;
        // Average WPM shows "-" when null, NaN, infinite or negative; otherwise it is truncated,
        // so 42.9 becomes "42". Accuracy shows "-" unless there is at least one sample and a
        // percentage.
        return new WindowsTrayStatisticsPresentation(
            FormatUsageAge(statistics.FirstUseDate, now, timeZone, language),
            FormatCompactNumber(statistics.TotalWords, culture),
            averageWpm is { } rate && double.IsFinite(rate) && rate >= 0
                ? ((long)rate).ToString(culture)
                : "-",
            accuracy.SampleCount > 0 && accuracy.AccuracyPercentage is { } percentage
                ? $"{percentage.ToString(culture)}%"
                : "-");
    }

    public static string FormatUsageAge(
        DateTimeOffset? firstUseDate,
        DateTimeOffset now,
        TimeZoneInfo timeZone,
        WindowsUiLanguage language)
    {
        ArgumentNullException.ThrowIfNull(timeZone);
        if (firstUseDate is null)
        {
            return WindowsUiStrings.Get(WindowsUiStringKey.New, language);
        }

        // Clamping to at least one day means first use today shows "1d". Ages of 1–6 days use a
        // "d" suffix, 7–29 days count whole weeks (20 → 2), and 30 or more count 30-day months (75
        // → 2).
        var days = Math.Max(1, WindowsCoachMilestones.LocalCalendarDayDifference(firstUseDate.Value, now, timeZone));
        if (days < 7)
        {
            return days.ToString(CultureInfo.InvariantCulture) + "d";
        }
        if (days >= 30)
        {
            return WindowsUiStrings.FormatFor(WindowsUiStringKey.UsageAgeMonths, language, days / 30);
        }
        return WindowsUiStrings.FormatFor(WindowsUiStringKey.UsageAgeWeeks, language, days / 7);
    }

    public static string FormatCompactNumber(long value, CultureInfo culture)
    {
        ArgumentNullException.ThrowIfNull(culture);
        // Negative values are shown as 0. Examples: 999 → "999", 1234 → "1.2K", 12345 → "12K",
        // 2500000 → "2.5M".
        var n = Math.Max(0, value);
        return n switch
        {
            < 1000 => n.ToString(culture),
            < 10000 => (n / 1000d).ToString("0.0", culture) + "K",
            < 1000000 => (n / 1000d).ToString("0", culture) + "K",
            _ => (n / 1000000d).ToString("0.0", culture) + "M"
        };
    }
}
