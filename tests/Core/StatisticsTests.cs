/*
 * Builds word statistics from a timed log plus three accuracy samples, then checks the tray
 * summary, coach milestones and the daily notification against a fixed current time. Each log
 * entry is given an age in hours before Now, so windows such as the last 24 hours can be traced by
 * hand.
 */
using System.Globalization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class StatisticsTests
{
    private static readonly DateTimeOffset Now = new(2026, 3, 20, 12, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// All three accuracy samples are taken at Now, and the last one is marked as a baseline.
    /// </summary>
    private static WindowsStatistics Statistics(params (int HoursAgo, long Words)[] log) => new(
        log.Select(entry => new WindowsWordLogEntry(Now.AddHours(-entry.HoursAgo), entry.Words)),
        totalRecordingSeconds: 600,
        [
            WindowsAccuracySample.Sanitize(Guid.NewGuid(), Now, 100, 100, 10, false),
            WindowsAccuracySample.Sanitize(Guid.NewGuid(), Now, 100, 100, 0, false),
            WindowsAccuracySample.Sanitize(Guid.NewGuid(), Now, 50, 0, 50, isBaseline: true)
        ]);

    [Fact]
    public void StatisticsShowInTheTrayAndDriveCoachMilestones()
    {
        // The entries are 20 days, 30 hours and 2 hours old. That makes 1,500 words in total,
        // shown as 1.5K, and only the 300 from 2 hours ago fall within the last 24 hours.
        var statistics = Statistics((24 * 20, 1000), (30, 200), (2, 300));

        var tray = WindowsTrayStatistics.Present(statistics, Now, TimeZoneInfo.Utc, CultureInfo.InvariantCulture, WindowsUiLanguage.English);
        // 2 wk comes from the oldest entry 20 days back. 150 is 1,500 words over the 600 recorded
        // seconds, that is ten minutes.
        Assert.Equal(new WindowsTrayStatisticsPresentation("2 wk", "1.5K", "150", "95%"), tray);
        Assert.Equal(300, statistics.WordsInLast24Hours(Now));

        var seen = WindowsCoachMilestoneState.Empty with { WelcomeShown = true, FirstRecordingShown = true };
        // Welcome and first recording are already seen and 1,500 words are logged, so the
        // five-hundred-words milestone comes next. The returned state marks it as shown.
        var plan = WindowsCoachMilestones.PlanAfterRecording(seen, statistics, ttsEnabled: false, "Ctrl+Shift+Space");
        Assert.Equal(WindowsCoachMilestone.FiveHundredWords, plan!.Prompt.Milestone);
        Assert.True(plan.NextState.FiveHundredWordsShown);

        var body = WindowsDailyStatsNotification.Body(statistics.TotalWords, statistics.WordsInLast24Hours(Now), "F9", CultureInfo.GetCultureInfo("en-US"));
        Assert.Contains("300", body);
        Assert.Contains("1.5K", body);
        var paris = TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris");
        // Paris is one hour ahead here, so the next notice falls at 14:00 local that day. The
        // second input is already past 14:00 local after the switch to a +2 offset, so the notice
        // moves to the next day.
        Assert.Equal(new DateTimeOffset(2026, 3, 20, 14, 0, 0, TimeSpan.FromHours(1)), WindowsDailyStatsNotification.NextOccurrence(Now, paris));
        Assert.Equal(new DateTimeOffset(2026, 3, 30, 14, 0, 0, TimeSpan.FromHours(2)), WindowsDailyStatsNotification.NextOccurrence(new DateTimeOffset(2026, 3, 29, 13, 0, 0, TimeSpan.Zero), paris));
    }

    [Fact]
    public void EmptyHistoryShowsPlaceholdersAndTheDailyNudgeWaitsForIdleDays()
    {
        var empty = new WindowsStatistics([], 0, []);
        var tray = WindowsTrayStatistics.Present(empty, Now, TimeZoneInfo.Utc, CultureInfo.InvariantCulture, WindowsUiLanguage.English);
        // With no history, the tray shows New, 0 and dashes instead of rates computed from
        // nothing.
        Assert.Equal(new WindowsTrayStatisticsPresentation("New", "0", "-", "-"), tray);
        Assert.Null(empty.FirstUseDate);

        var state = WindowsCoachMilestoneState.Empty with { WelcomeShown = true, FirstRecordingShown = true, FirstWeekShown = true };
        // A last use 48 hours back triggers the daily nudge, while a use 3 hours back gives no
        // prompt.
        var idle = WindowsCoachMilestones.PlanLaunch(state, Statistics((48, 10)), Now, TimeZoneInfo.Utc, "F9");
        Assert.Equal(WindowsCoachMilestone.DailyNudge, idle!.Prompt.Milestone);
        Assert.Null(WindowsCoachMilestones.PlanLaunch(state, Statistics((3, 10)), Now, TimeZoneInfo.Utc, "F9"));
    }
}
