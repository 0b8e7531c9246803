/*
 * Works out when the daily stats toast should fire, turns that time into a bounded timer delay,
 * builds the toast body from word counts, and decides at fire time whether a queued toast may
 * still be shown. NextOccurrence picks the next 14:00 wall-clock time in the given zone, and
 * DelayUntil turns it into a timer delay that is range-checked. WindowsDailyStatsNotificationWork
 * records the owner and generation when the toast is scheduled. MayDeliver compares that record
 * with the current values, so a toast queued before an owner or generation change is dropped.
 */
namespace Rensalor.Windows.Core;

using System.Globalization;

/// <summary>
/// Captured when the toast is scheduled and compared by MayDeliver when the timer fires;
/// ScheduledFor is the origin that NextOccurrenceAfter uses for rescheduling.
/// </summary>
public readonly record struct WindowsDailyStatsNotificationWork(
    string OwnerId,
    long Generation,
    DateTimeOffset ScheduledFor);

/// <summary>
/// Contains the platform-neutral parts of the daily stats toast: scheduling,
/// staleness guards, and notification text. Windows owns account routing,
/// tray availability, timer lifetime, readiness preflight, and shell delivery.
/// </summary>
public static class WindowsDailyStatsNotification
{
    public static readonly TimeSpan MinimumTimerDelay = TimeSpan.FromMilliseconds(1);
    /// <summary>
    /// Leaves room above 24 hours, because the next afternoon can be almost a full day away and a
    /// daylight-saving change can lengthen that local day.
    /// </summary>
    public static readonly TimeSpan MaximumTimerDelay = TimeSpan.FromHours(26);

    public const int AfternoonHour = 14;

    public static string Title(CultureInfo? culture = null) =>
        WindowsUiStrings.Get(WindowsUiStringKey.Brand, culture);

    public static DateTimeOffset NextOccurrence(DateTimeOffset now, TimeZoneInfo timeZone)
    {
        ArgumentNullException.ThrowIfNull(timeZone);

        // Converting first makes the date that zone's calendar date, which can differ from the UTC
        // date near midnight.
        var localNow = TimeZoneInfo.ConvertTime(now, timeZone);
        var localDate = DateOnly.FromDateTime(localNow.DateTime);
        var todayAfternoon = AtLocalAfternoon(localDate, timeZone);
        // The check is strictly later: at 13:59 local it returns today's 14:00, but at exactly
        // 14:00 or at 15:00 it returns tomorrow's 14:00.
        return todayAfternoon > now ? todayAfternoon : AtLocalAfternoon(localDate.AddDays(1), timeZone);
    }

    /// <summary>
    /// Returns the next cadence after the later of the present and the
    /// attempted origin.
    /// </summary>
    public static DateTimeOffset NextOccurrenceAfter(
        DateTimeOffset now,
        DateTimeOffset attemptedScheduledFor,
        TimeZoneInfo timeZone) =>
        NextOccurrence(now > attemptedScheduledFor ? now : attemptedScheduledFor, timeZone);

    /// <summary>
    /// Rejects zero, past or over-26-hour targets rather than clamping them; a positive gap under 1
    /// ms, such as a few ticks, is raised to 1 ms.
    /// </summary>
    public static TimeSpan DelayUntil(DateTimeOffset now, DateTimeOffset scheduledFor)
    {
        var delay = scheduledFor - now;
        if (delay <= TimeSpan.Zero || delay > MaximumTimerDelay)
        {
            throw new InvalidOperationException(
                "Daily stats notification delay must be in the future and less than 26 hours.");
        }

        return delay < MinimumTimerDelay ? MinimumTimerDelay : delay;
    }

    public static TimeSpan DelayUntilNext(DateTimeOffset now, TimeZoneInfo timeZone) =>
        DelayUntil(now, NextOccurrence(now, timeZone));

    /// <summary>
    /// Worked values: 999 gives "999", 1234 gives "1.2K", 45678 gives "46K", 2500000 gives "2.5M";
    /// all use invariant digits whatever the UI culture.
    /// </summary>
    public static string FormatCount(long count)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(count);

        if (count < 1_000)
        {
            return count.ToString(CultureInfo.InvariantCulture);
        }

        if (count < 10_000)
        {
            return (count / 1_000d).ToString("0.0", CultureInfo.InvariantCulture) + "K";
        }

        if (count < 1_000_000)
        {
            return (count / 1_000d).ToString("0", CultureInfo.InvariantCulture) + "K";
        }

        return (count / 1_000_000d).ToString("0.0", CultureInfo.InvariantCulture) + "M";
    }

    public static string Body(
        long totalWords,
        long last24HoursWords,
        string triggerLabel,
        CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        ArgumentOutOfRangeException.ThrowIfNegative(totalWords);
        ArgumentOutOfRangeException.ThrowIfNegative(last24HoursWords);

        // A zero total selects the first-use text with the trigger label. A nonzero total with
        // zero recent words selects the inactive text. Otherwise the active text receives the
        // recent count and then the total.
        if (totalWords == 0)
        {
            return WindowsUiStrings.Format(
                WindowsUiStringKey.DailyStatsFirstUseBody,
                culture,
                triggerLabel);
        }

        var total = FormatCount(totalWords);
        if (last24HoursWords == 0)
        {
            return WindowsUiStrings.Format(
                WindowsUiStringKey.DailyStatsInactiveBody,
                culture,
                total);
        }

        var recent = FormatCount(last24HoursWords);
        return WindowsUiStrings.Format(
            WindowsUiStringKey.DailyStatsActiveBody,
            culture,
            recent,
            total);
    }

    /// <summary>
    /// Every condition must hold. Only the current owner is trimmed, so a work owner carrying
    /// spaces never matches, and the comparison is ordinal and case-sensitive.
    /// </summary>
    public static bool MayDeliver(
        WindowsDailyStatsNotificationWork work,
        long currentGeneration,
        string? currentOwnerId,
        bool isShuttingDown,
        bool trayAvailable) =>
        trayAvailable
        && !isShuttingDown
        && work.Generation == currentGeneration
        && !string.IsNullOrWhiteSpace(work.OwnerId)
        && !string.IsNullOrWhiteSpace(currentOwnerId)
        && string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);

    /// <summary>
    /// The Unspecified kind lets the constructor accept the zone's offset for that wall-clock time,
    /// whereas a Local kind would only allow the machine's own offset.
    /// </summary>
    private static DateTimeOffset AtLocalAfternoon(DateOnly date, TimeZoneInfo timeZone)
    {
        var local = DateTime.SpecifyKind(
            date.ToDateTime(new TimeOnly(AfternoonHour, 0, 0)),
            DateTimeKind.Unspecified);
        return new DateTimeOffset(local, timeZone.GetUtcOffset(local));
    }
}
