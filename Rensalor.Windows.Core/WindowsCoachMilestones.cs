/*
 * Decides which coach prompt, if any, to show at launch or after a recording, and separately keeps
 * a running transcript built from numbered chunks. PlanLaunch and PlanAfterRecording each walk a
 * fixed priority list against an immutable milestone state and return at most one plan. Plan
 * builds that plan, and its NextState comes from Claim marking the chosen milestone. Nothing is
 * stored here, so the caller must persist NextState or the same prompt is planned again. Calendar
 * checks convert instants into the given time zone before comparing dates, and the transcript
 * class guards its chunk results with one lock.
 */
using System.Collections.Concurrent;
using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>
/// A single localized coach-mark.
/// </summary>
public sealed record WindowsCoachPrompt(
    WindowsCoachMilestone Milestone,
    string Icon,
    string Title,
    string Body,
    TimeSpan Duration,
    WindowsCoachPromptKind Kind,
    string PrimaryActionTitle,
    string? SecondaryActionTitle);

/// <summary>What should be shown now and the durable state to persist after showing it.</summary>
public sealed record WindowsCoachPlan(WindowsCoachPrompt Prompt, WindowsCoachMilestoneState NextState);

/// <summary>
/// Pure, app-wide eligibility and planning for the coach marks shown after launch and after recordings.
/// </summary>
public static class WindowsCoachMilestones
{
    public static readonly TimeSpan LaunchDelay = TimeSpan.FromSeconds(2);
    public static readonly TimeSpan AfterRecordingDelay = TimeSpan.FromMilliseconds(1_500);
    /// <summary>
    /// Each of the following Duration values is copied into the prompt it belongs to by PlanLaunch
    /// or PlanAfterRecording.
    /// </summary>
    public static readonly TimeSpan WelcomeDuration = TimeSpan.FromSeconds(20);
    public static readonly TimeSpan FirstWeekDuration = TimeSpan.FromSeconds(15);
    public static readonly TimeSpan DailyNudgeDuration = TimeSpan.FromSeconds(12);
    public static readonly TimeSpan FirstTranscriptionDuration = TimeSpan.FromSeconds(12);
    public static readonly TimeSpan FiveHundredWordsDuration = TimeSpan.FromSeconds(12);
    public static readonly TimeSpan TtsDiscoveryDuration = TimeSpan.FromSeconds(20);
    /// <summary>
    /// Compared with &gt;= in PlanAfterRecording, so exactly 500 total words already qualifies.
    /// </summary>
    public const int FiveHundredWordThreshold = 500;
    /// <summary>
    /// Compared with &gt;= against a local-date difference. First use on a Monday makes the prompt
    /// due from the following Monday's local midnight, whatever the hour of first use.
    /// </summary>
    public const int FirstWeekCalendarDays = 7;

    public const string WelcomeIcon = "👋";
    public const string FirstWeekIcon = "🔥";
    public const string DailyNudgeIcon = "💡";
    public const string FirstTranscriptionIcon = "🎉";
    public const string FiveHundredWordsIcon = "🚀";
    public const string TtsDiscoveryIcon = "🔊";

    public const string JsonWelcomeShown = "coachWelcomeShown";
    public const string JsonFirstRecordingShown = "coachFirstRecordingShown";
    public const string JsonFiveHundredWordsShown = "coachFiveHundredWordsShown";
    public const string JsonFirstWeekShown = "coachFirstWeekShown";
    public const string JsonTryTtsShown = "coachTryTtsShown";
    public const string JsonLastNudgeAt = "coachLastNudgeAt";

    /// <summary>
    /// Each text accessor passes culture straight to WindowsUiStrings, leaving the handling of a
    /// null culture to that lookup.
    /// </summary>
    public static string WelcomeTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachWelcomeTitle, culture);
    public static string FirstWeekTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachFirstWeekTitle, culture);
    public static string DailyNudgeTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachDailyNudgeTitle, culture);
    public static string FirstTranscriptionTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachFirstTranscriptionTitle, culture);
    public static string FiveHundredWordsTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachFiveHundredWordsTitle, culture);
    public static string FiveHundredWordsBody(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachFiveHundredWordsBody, culture);
    public static string TtsDiscoveryTitle(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachTtsDiscoveryTitle, culture);
    public static string TtsDiscoveryBody(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.CoachTtsDiscoveryBody, culture);
    public static string GotIt(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.GotIt, culture);
    public static string TryIt(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.TryIt, culture);
    public static string NotNow(CultureInfo? culture = null) => WindowsUiStrings.Get(WindowsUiStringKey.NotNow, culture);

    public static string WelcomeBody(string triggerLabel, CultureInfo? culture = null)
    {
        // triggerLabel is inserted into the localized body, so null is rejected here instead of
        // reaching the formatter.
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.CoachWelcomeBody, culture, triggerLabel);
    }

    public static string FirstWeekBody(string formattedWords, int savedMinutes, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(formattedWords);
        // savedMinutes is rendered with the invariant culture, so it appears as plain digits
        // whatever culture is passed; formattedWords is inserted exactly as given.
        return WindowsUiStrings.Format(
            WindowsUiStringKey.CoachFirstWeekBody,
            culture,
            formattedWords,
            savedMinutes.ToString(CultureInfo.InvariantCulture));
    }

    public static string DailyNudgeBody(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.CoachDailyNudgeBody, culture, triggerLabel);
    }

    public static string FirstTranscriptionBody(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.CoachFirstTranscriptionBody, culture, triggerLabel);
    }

    /// <summary>Exact English parity with <c>WindowsFormatters.Format(totalWords:)</c>.</summary>
    public static string FormatWordCount(long totalWords)
    {
        // Negative counts throw instead of producing a formatted string.
        ArgumentOutOfRangeException.ThrowIfNegative(totalWords);
        // Below 1,000 the exact count is shown, e.g. 999 gives "999".
        if (totalWords < 1_000)
        {
            return totalWords.ToString(CultureInfo.InvariantCulture);
        }
        if (totalWords < 10_000)
        {
            // Floating division keeps one decimal place, e.g. 1,234 gives "1.2K".
            return (totalWords / 1_000.0).ToString("0.0", CultureInfo.InvariantCulture) + "K";
        }
        if (totalWords < 1_000_000)
        {
            // Integer division truncates here, e.g. 45,678 gives 45 and so "45K", with no decimal.
            return (totalWords / 1_000).ToString(CultureInfo.InvariantCulture) + "K";
        }
        // From one million up, the value is shown in millions with one decimal, e.g. 2,500,000
        // gives "2.5M".
        return (totalWords / 1_000_000.0).ToString("0.0", CultureInfo.InvariantCulture) + "M";
    }

    /// <summary>Exact English parity with Mac-style typing assumption: 2 × recording seconds ÷ 60, truncated.</summary>
    public static int SavedTypingMinutes(double totalRecordingSeconds)
    {
        // NaN, infinities, zero and negative durations all yield 0 minutes.
        if (!double.IsFinite(totalRecordingSeconds) || totalRecordingSeconds <= 0)
        {
            return 0;
        }
        // Two minutes of typing per minute of speech: 95 seconds gives 190 / 60 ≈ 3.17, which the
        // cast below truncates to 3.
        double minutes = (totalRecordingSeconds * 2.0) / 60.0;
        // Clamps before the cast, because converting a double beyond int range would not give a
        // usable int.
        if (minutes >= int.MaxValue)
        {
            return int.MaxValue;
        }
        return (int)minutes;
    }

    /// <summary>The Mac store's date-only, local-calendar day delta. 23:59 and 00:01 are one day apart.</summary>
    public static int LocalCalendarDayDifference(DateTimeOffset from, DateTimeOffset to, TimeZoneInfo timeZone)
    {
        ArgumentNullException.ThrowIfNull(timeZone);
        // Subtracts the day numbers of the two local dates, so time of day is ignored. The result
        // is negative when to falls on an earlier local date than from.
        return LocalDate(to, timeZone).DayNumber - LocalDate(from, timeZone).DayNumber;
    }

    public static bool IsSameLocalCalendarDate(DateTimeOffset left, DateTimeOffset right, TimeZoneInfo timeZone)
    {
        ArgumentNullException.ThrowIfNull(timeZone);
        // Only local dates are compared, so two instants hours apart can match while two minutes
        // apart across local midnight do not.
        return LocalDate(left, timeZone) == LocalDate(right, timeZone);
    }

    /// <summary>Seven days after first use, measured in calendar days in the app's observed local time zone.</summary>
    public static bool IsFirstWeekDue(DateTimeOffset? firstUseDate, DateTimeOffset now, TimeZoneInfo timeZone)
    {
        ArgumentNullException.ThrowIfNull(timeZone);
        // A missing first-use date means the first-week prompt is never due.
        return firstUseDate is { } firstUse &&
               LocalCalendarDayDifference(firstUse, now, timeZone) >= FirstWeekCalendarDays;
    }

    public static bool ShouldStartLaunchSession(string? activeLaunchOwnerId, string? currentOwnerId)
    {
        // Without a current owner there is no session to start.
        if (string.IsNullOrWhiteSpace(currentOwnerId))
        {
            return false;
        }
        // Only the current id is trimmed, so the active id must already be stored trimmed to
        // match, and the comparison is case-sensitive. True means the current owner differs from
        // the holder of the active launch session.
        return !string.Equals(activeLaunchOwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);
    }

    public static bool MayContinue(
        WindowsCoachCheckWork work,
        long currentGeneration,
        string? currentOwnerId,
        bool isShuttingDown)
    {
        // Work may proceed only when not shutting down, its generation still equals the current
        // one, and both owner ids are present and equal after trimming the current id. Any change
        // of generation or owner after the work was created makes it stale.
        return !isShuttingDown &&
               work.Generation == currentGeneration &&
               !string.IsNullOrWhiteSpace(work.OwnerId) &&
               !string.IsNullOrWhiteSpace(currentOwnerId) &&
               string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);
    }

    /// <summary>Plans launch coach marks using the Mac status-tab precedence.</summary>
    public static WindowsCoachPlan? PlanLaunch(
        WindowsCoachMilestoneState state,
        WindowsStatistics? statistics,
        DateTimeOffset now,
        TimeZoneInfo timeZone,
        string triggerLabel,
        CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(timeZone);
        ArgumentNullException.ThrowIfNull(triggerLabel);

        // Welcome takes precedence over everything else and needs no statistics, so a state
        // without WelcomeShown always plans it.
        if (!state.WelcomeShown)
        {
            return Plan(
                WindowsCoachMilestone.Welcome,
                WelcomeIcon,
                WelcomeTitle(culture),
                WelcomeBody(triggerLabel, culture),
                WelcomeDuration,
                WindowsCoachPromptKind.Standard,
                culture,
                Claim(state, WindowsCoachMilestone.Welcome, now));
        }
        // The first-week summary comes second and only once. Null statistics leave the first-use
        // date null, which skips this branch.
        if (!state.FirstWeekShown && IsFirstWeekDue(statistics?.FirstUseDate, now, timeZone))
        {
            long totalWords = statistics?.TotalWords ?? 0;
            int savedMinutes = SavedTypingMinutes(statistics?.TotalRecordingSeconds ?? 0);
            return Plan(
                WindowsCoachMilestone.FirstWeek,
                FirstWeekIcon,
                FirstWeekTitle(culture),
                FirstWeekBody(FormatWordCount(totalWords), savedMinutes, culture),
                FirstWeekDuration,
                WindowsCoachPromptKind.Standard,
                culture,
                Claim(state, WindowsCoachMilestone.FirstWeek, now));
        }
        // Null statistics count as zero words in the last 24 hours.
        long wordsInLast24Hours = statistics?.WordsInLast24Hours(now) ?? 0;
        // The daily nudge needs the first-transcription prompt already shown, no words in the last
        // 24 hours, and no nudge yet on today's local date. It can therefore repeat once per local
        // day.
        if (state.FirstRecordingShown &&
            wordsInLast24Hours == 0 &&
            (state.LastNudgeAt is not { } lastNudgeAt || !IsSameLocalCalendarDate(lastNudgeAt, now, timeZone)))
        {
            return Plan(
                WindowsCoachMilestone.DailyNudge,
                DailyNudgeIcon,
                DailyNudgeTitle(culture),
                DailyNudgeBody(triggerLabel, culture),
                DailyNudgeDuration,
                WindowsCoachPromptKind.Standard,
                culture,
                Claim(state, WindowsCoachMilestone.DailyNudge, now));
        }
        // Null means nothing to show and no state change to persist.
        return null;
    }

    /// <summary>Plans post-recording coach marks with the Mac until-shown priority order.</summary>
    public static WindowsCoachPlan? PlanAfterRecording(
        WindowsCoachMilestoneState state,
        WindowsStatistics? statistics,
        bool ttsEnabled,
        string triggerLabel,
        CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        // After any recording, the first-transcription prompt takes precedence until it has been
        // claimed.
        if (!state.FirstRecordingShown)
        {
            // Claim receives UnixEpoch throughout this method. The post-recording milestones set
            // only flags, so Claim never reads that time for them.
            return Plan(
                WindowsCoachMilestone.FirstTranscription,
                FirstTranscriptionIcon,
                FirstTranscriptionTitle(culture),
                FirstTranscriptionBody(triggerLabel, culture),
                FirstTranscriptionDuration,
                WindowsCoachPromptKind.Standard,
                culture,
                Claim(state, WindowsCoachMilestone.FirstTranscription, DateTimeOffset.UnixEpoch));
        }

        long totalWords = statistics?.TotalWords ?? 0;
        // The >= test keeps this milestone eligible on every later recording until it is claimed.
        if (!state.FiveHundredWordsShown && totalWords >= FiveHundredWordThreshold)
        {
            return Plan(
                WindowsCoachMilestone.FiveHundredWords,
                FiveHundredWordsIcon,
                FiveHundredWordsTitle(culture),
                FiveHundredWordsBody(culture),
                FiveHundredWordsDuration,
                WindowsCoachPromptKind.Standard,
                culture,
                Claim(state, WindowsCoachMilestone.FiveHundredWords, DateTimeOffset.UnixEpoch));
        }
        // This checks the stored FiveHundredWordsShown, not this call's plan. The TTS prompt can
        // therefore come at the earliest on the recording after the 500-word prompt was claimed
        // and persisted, and never while TTS is already enabled.
        if (!state.TryTtsShown && state.FiveHundredWordsShown && !ttsEnabled)
        {
            return Plan(
                WindowsCoachMilestone.TtsDiscovery,
                TtsDiscoveryIcon,
                TtsDiscoveryTitle(culture),
                TtsDiscoveryBody(culture),
                TtsDiscoveryDuration,
                WindowsCoachPromptKind.TtsDiscovery,
                culture,
                Claim(state, WindowsCoachMilestone.TtsDiscovery, DateTimeOffset.UnixEpoch));
        }
        return null;
    }

    private static WindowsCoachPlan Plan(
        WindowsCoachMilestone milestone,
        string icon,
        string title,
        string body,
        TimeSpan duration,
        WindowsCoachPromptKind kind,
        CultureInfo? culture,
        WindowsCoachMilestoneState nextState)
    {
        // Only the TTS discovery kind gets an accept/decline pair (TryIt and NotNow). Every other
        // kind gets a single GotIt button and no secondary title.
        string primaryTitle = kind == WindowsCoachPromptKind.TtsDiscovery
            ? WindowsCoachMilestones.TryIt(culture)
            : WindowsCoachMilestones.GotIt(culture);
        string? secondaryTitle = kind == WindowsCoachPromptKind.TtsDiscovery
            ? WindowsCoachMilestones.NotNow(culture)
            : null;
        return new WindowsCoachPlan(
            new WindowsCoachPrompt(
                milestone,
                icon,
                title,
                body,
                duration,
                kind,
                primaryTitle,
                secondaryTitle),
            nextState);
    }

    private static WindowsCoachMilestoneState Claim(
        WindowsCoachMilestoneState state,
        WindowsCoachMilestone milestone,
        DateTimeOffset now)
    {
        // Each milestone sets one flag, except DailyNudge, which records the time so the next
        // nudge waits for another local date. An unrecognised value returns the state unchanged.
        return milestone switch
        {
            WindowsCoachMilestone.Welcome => state with { WelcomeShown = true },
            WindowsCoachMilestone.FirstWeek => state with { FirstWeekShown = true },
            WindowsCoachMilestone.DailyNudge => state with { LastNudgeAt = now },
            WindowsCoachMilestone.FirstTranscription => state with { FirstRecordingShown = true },
            WindowsCoachMilestone.FiveHundredWords => state with { FiveHundredWordsShown = true },
            WindowsCoachMilestone.TtsDiscovery => state with { TryTtsShown = true },
            _ => state,
        };
    }

    private static DateOnly LocalDate(DateTimeOffset instant, TimeZoneInfo timeZone)
    {
        // ConvertTime shifts the instant into the zone, including the daylight-saving offset at
        // that moment, and the date is read from the shifted wall-clock time.
        DateTimeOffset local = TimeZoneInfo.ConvertTime(instant, timeZone);
        return DateOnly.FromDateTime(local.DateTime);
    }
}

/// <summary>Mac <c>CumulativeTranscriptTracker</c>: merges the contiguous prefix of resolved chunks.</summary>
public sealed class WindowsCumulativeTranscript
{
    /// <summary>
    /// Every public method takes _gate, so observations and merges never interleave.
    /// </summary>
    private readonly object _gate = new();
    /// <summary>
    /// Maps a chunk index to trimmed text, or to null for a failed or blank chunk. A null entry
    /// still counts as resolved for the prefix walk.
    /// </summary>
    private readonly Dictionary<int, string?> _resolved = [];

    public string ObserveSuccess(int chunkIndex, string text)
    {
        lock (_gate)
        {
            // The chunk is recorded and the merged prefix is read under the same lock. The
            // returned text therefore reflects this chunk whenever it extends the prefix.
            ObserveUnlocked(chunkIndex, text);
            return MergedPrefixUnlocked();
        }
    }

    public string ObserveFailure(int chunkIndex)
    {
        lock (_gate)
        {
            ObserveUnlocked(chunkIndex, null);
            return MergedPrefixUnlocked();
        }
    }

    public string MergedPrefix()
    {
        lock (_gate)
        {
            return MergedPrefixUnlocked();
        }
    }

    private string MergedPrefixUnlocked()
    {
        List<string> parts = [];
        // Walks from index 0 and stops at the first missing index; null entries are skipped but
        // don't end the walk. For {0:"a",1:null,2:"b",4:"c"} it collects "a" and "b" and ignores 4
        // until 3 arrives.
        for (int index = 0; _resolved.TryGetValue(index, out string? resolved); index++)
        {
            if (!string.IsNullOrWhiteSpace(resolved))
            {
                parts.Add(resolved);
            }
        }
        // The collected parts go through TranscriptMerger.Merge and are joined with single spaces.
        // An empty prefix returns the empty string.
        return parts.Count == 0 ? string.Empty : string.Join(' ', TranscriptMerger.Merge(parts));
    }

    private void ObserveUnlocked(int chunkIndex, string? text)
    {
        if (chunkIndex < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(chunkIndex));
        }
        // The first report for an index wins, and later success or failure for it is ignored, so a
        // failed chunk cannot be filled in afterwards.
        if (_resolved.ContainsKey(chunkIndex))
        {
            return;
        }
        // Whitespace-only text is stored as null, the same as a failure.
        _resolved[chunkIndex] = string.IsNullOrWhiteSpace(text) ? null : text.Trim();
    }
}
