/*
 * Turns one timing snapshot into an immutable, localized model for a timing view: summary cards,
 * timeline lanes of spans, per-chunk rows and per-pass rows. Project is the entry point. Every
 * counter timestamp becomes an offset from the recording start through Elapsed. DisplaySpan
 * decides each span's duration, openness and visual state, which Card, TimelineSpanFrom and the
 * row builders then turn into text. All words come from WindowsUiStrings with the caller's
 * culture, and numbers use the invariant culture when none is given. A value that cannot be shown
 * becomes the shared TimingUnavailable text, and a snapshot without timing data or a start
 * timestamp yields Empty.
 */
using System.Globalization;
using static Rensalor.Windows.Core.WindowsUiStringKey;

namespace Rensalor.Windows.Core;

/// <summary>State required to paint every visual state represented by the timing view.</summary>
public enum WindowsRecordingTimingVisualState
{
    /// <summary>The viewed timestamp generation contains no matching record.</summary>
    Absent,
    /// <summary>The operation observed no ready data under a neutral result.</summary>
    Neutral,
    /// <summary>The operation is still running at another viewed observation.</summary>
    Running,
    /// <summary>The operation succeeded.</summary>
    Succeeded,
    /// <summary>The operation failed.</summary>
    Failed,
    /// <summary>The operation was cancelled.</summary>
    Cancelled,
    /// <summary>The operation timed out.</summary>
    TimedOut,
    /// <summary>The operation was superseded.</summary>
    Superseded
}

/// <summary>One compact named timing or state summary.</summary>
public sealed record WindowsRecordingTimingSummaryCard(
    WindowsUiStringKey LabelKey,
    string LabelText,
    string ValueText,
    string AccessibleText,
    WindowsRecordingTimingVisualState State);

/// <summary>One short operation captioned as a bounded span on a shared offset axis.</summary>
public sealed record WindowsRecordingTimingTimelineSpan(
    TimeSpan StartOffset,
    TimeSpan Duration,
    bool IsOpen,
    string ToolTipText,
    string AccessibleText,
    WindowsRecordingTimingVisualState State);

/// <summary>One stable operation lane; repeated versions and chunk attempts remain distinct.</summary>
public sealed record WindowsRecordingTimingTimelineLane(
    WindowsUiStringKey LabelKey,
    string LabelText,
    IReadOnlyList<WindowsRecordingTimingTimelineSpan> Spans);

/// <summary>Table-ready values for one transcribed speech chunk.</summary>
public sealed record WindowsRecordingTimingChunkRow(
    int Index,
    string IndexText,
    string EmittedOffsetText,
    string StartOffsetText,
    string EndOffsetText,
    string DurationText,
    string OutcomeText,
    WindowsRecordingTimingVisualState State,
    string AccessibleText);

/// <summary>Table-ready values for a particular pipeline pass version and retry attempt.</summary>
public sealed record WindowsRecordingTimingPassRow(
    long Version,
    int Attempt,
    int? TriggeringChunkIndex,
    string VersionText,
    string AttemptText,
    string TriggeringChunkText,
    string CleanupDurationText,
    string TranslateDurationText,
    string OutcomeText,
    WindowsRecordingTimingVisualState State,
    string AccessibleText);

/// <summary>
/// Immutable, culture-aware view of the current recording's bounded timing timeline.
/// No view control, resource dictionary, recorder race, pipeline state, or UI-thread
/// ownership is inspected or mutated while projecting this model.
/// </summary>
public sealed record WindowsRecordingTimingPresentation(
    bool HasData,
    string Title,
    string EmptyStateText,
    IReadOnlyList<WindowsRecordingTimingSummaryCard> Cards,
    IReadOnlyList<WindowsRecordingTimingTimelineLane> Lanes,
    IReadOnlyList<WindowsRecordingTimingChunkRow> Chunks,
    IReadOnlyList<WindowsRecordingTimingPassRow> Passes,
    TimeSpan TimelineSpan,
    string TimelineTotalText)
{
    /// <summary>State used before the first complete timing aggregate is available.</summary>
    public static WindowsRecordingTimingPresentation Empty(CultureInfo? culture = null) => new(
        false,
        WindowsUiStrings.Get(LatencyBreakdown, culture),
        WindowsUiStrings.Get(TimingNoData, culture),
        [],
        [],
        [],
        [],
        TimeSpan.Zero,
        string.Empty);

    /// <summary>
    /// Builds deterministic labels, units, and bars from one immutable timing snapshot.
    /// Callers own freshness and thread affinity; this function is side-effect free.
    /// </summary>
    public static WindowsRecordingTimingPresentation Project(
        WindowsRecordingTimingSnapshot snapshot,
        long? totalWordCount,
        CultureInfo? culture = null)
    {
        // A null snapshot throws. A snapshot that lacks timing data or a recording start returns
        // the empty model. The start timestamp becomes origin, the zero point that every offset
        // below is measured from.
        ArgumentNullException.ThrowIfNull(snapshot);
        if (!snapshot.HasTimingData || snapshot.RecordingStartTimestamp is not { } origin)
            return Empty(culture);

        // Frequency is counter ticks per second, used in every timestamp-to-time conversion.
        // Observation is the snapshot's notion of now, and spans that have not ended are measured
        // up to it.
        var frequency = snapshot.TimestampFrequency;
        var observation = snapshot.ObservationTimestamp;
        // One placeholder string is shared by every card, cell and caption whose value is unknown.
        var missing = WindowsUiStrings.Get(TimingUnavailable, culture);

        // Speaking runs from recording start to recording end. A recorded SpeakingDuration wins
        // over the computed gap. With no end yet the fallback is Running, so DisplaySpan measures
        // it as open up to observation.
        var speaking = DisplaySpan(
            snapshot.RecordingStartTimestamp, snapshot.RecordingEndTimestamp, snapshot.SpeakingDuration,
            origin, observation, frequency,
            snapshot.RecordingEndTimestamp is null ? WindowsRecordingTimingVisualState.Running : WindowsRecordingTimingVisualState.Neutral);
        // The cleanup and translation cards prefer the final span. Without one, they show the
        // latest pass that started that stage.
        var cleanup = DisplaySpan(
            PreferredOperationSpan(snapshot.FinalCleanup, snapshot.PipelinePasses, cleanup: true),
            origin, observation, frequency);
        var translation = DisplaySpan(
            PreferredOperationSpan(snapshot.FinalTranslation, snapshot.PipelinePasses, cleanup: false),
            origin, observation, frequency);
        var voice = DisplaySpan(snapshot.VoiceAnalysis, origin, observation, frequency);
        var synthesis = DisplaySpan(snapshot.TtsSynthesis, origin, observation, frequency);
        var playback = DisplaySpan(snapshot.TtsPlayback, origin, observation, frequency);
        var insertion = DisplaySpan(snapshot.Insertion, origin, observation, frequency);
        // Wait runs from recording end to terminal completion. With no recording end it is Absent.
        // With an end but no completion it is Running and open up to observation. With both it is
        // a closed Neutral span.
        var wait = DisplaySpan(
            snapshot.RecordingEndTimestamp, snapshot.TerminalCompletedTimestamp, snapshot.TotalWait,
            origin, observation, frequency,
            snapshot.RecordingEndTimestamp is null ? WindowsRecordingTimingVisualState.Absent :
                snapshot.TerminalCompletedTimestamp is null ? WindowsRecordingTimingVisualState.Running : WindowsRecordingTimingVisualState.Neutral);
        // Only chunks with a non-negative transcription duration count toward the average, which
        // is null when none qualify.
        var averageTranscription = AverageCompleted(snapshot.Chunks);

        var status = StatusText(snapshot.Status, culture);
        // A Clean mode gets its own label, any other non-null mode reads as fast, and a null mode
        // leaves the status text without a mode suffix.
        var modeText = snapshot.Mode switch
        {
            TranscriptProcessingMode.Clean => WindowsUiStrings.Get(ModeClean, culture),
            not null => WindowsUiStrings.Get(ModeFast, culture),
            _ => null
        };
        var statusText = modeText is null ? status : WindowsUiStrings.Format(TimingStatusWithMode, culture, status, modeText);
        // Counts use the given culture, or the invariant culture when none is given, matching the
        // rest of the numeric text.
        var wordsText = snapshot.WordCount is { } words
            ? words.ToString(culture ?? CultureInfo.InvariantCulture)
            : missing;
        var totalWordsText = totalWordCount is { } total
            ? total.ToString(culture ?? CultureInfo.InvariantCulture)
            : missing;
        // The chunk count includes every chunk in the snapshot, started or not.
        var chunksText = snapshot.Chunks.Count.ToString(culture ?? CultureInfo.InvariantCulture);
        var averageText = averageTranscription is { } average ? FormatDuration(average, culture) : missing;

        // Thirteen cards in a fixed order. Span cards go through the nullable FormatDuration
        // overload, so an Absent span or a missing duration shows the placeholder while its state
        // still drives the card's look.
        var cards = new[]
        {
            Card(SessionSection, statusText, StatusState(snapshot.Status), culture),
            Card(TimingSpeaking, FormatDuration(speaking.Duration, speaking.State, culture, missing), speaking.State, culture),
            Card(Words, wordsText, snapshot.WordCount is null ? WindowsRecordingTimingVisualState.Absent : WindowsRecordingTimingVisualState.Neutral, culture),
            Card(TimingTotalWords, totalWordsText, totalWordCount is null ? WindowsRecordingTimingVisualState.Absent : WindowsRecordingTimingVisualState.Neutral, culture),
            Card(TimingChunks, chunksText, WindowsRecordingTimingVisualState.Neutral, culture),
            Card(TimingAverageTranscription, averageText, averageTranscription is null ? WindowsRecordingTimingVisualState.Absent : WindowsRecordingTimingVisualState.Neutral, culture),
            Card(TimingCleanup, FormatDuration(cleanup.Duration, cleanup.State, culture, missing), cleanup.State, culture),
            Card(TimingTranslation, FormatDuration(translation.Duration, translation.State, culture, missing), translation.State, culture),
            Card(VoiceAnalysis, FormatDuration(voice.Duration, voice.State, culture, missing), voice.State, culture),
            Card(TimingTtsSynthesis, FormatDuration(synthesis.Duration, synthesis.State, culture, missing), synthesis.State, culture),
            Card(TimingTtsPlayback, FormatDuration(playback.Duration, playback.State, culture, missing), playback.State, culture),
            Card(TimingInsertion, FormatDuration(insertion.Duration, insertion.State, culture, missing), insertion.State, culture),
            Card(TimingTotalWait, FormatDuration(wait.Duration, wait.State, culture, missing), wait.State, culture)
        };

        // Lanes are appended in a fixed order, and AddLane drops any with no spans. The speaking
        // lane is the only one that is present every time, because origin guarantees its start.
        var lanes = new List<WindowsRecordingTimingTimelineLane>();
        AddLane(lanes, TimingSpeaking, [TimelineSpanFrom(
            snapshot.RecordingStartTimestamp, snapshot.RecordingEndTimestamp, snapshot.SpeakingDuration,
            origin, observation, frequency,
            snapshot.RecordingEndTimestamp is null ? WindowsRecordingTimingVisualState.Running : WindowsRecordingTimingVisualState.Neutral,
            culture)], culture);
        // Each chunk that started transcription adds one span, in snapshot order and captioned
        // with its index. An explicit outcome sets the state; otherwise a missing end means
        // Running and a present end means Neutral.
        AddLane(lanes, TranscriptionUsage, [.. snapshot.Chunks
            .Where(static chunk => chunk.TranscriptionStartTimestamp is not null)
            .Select(chunk => TimelineSpanFrom(
                chunk.TranscriptionStartTimestamp, chunk.TranscriptionEndTimestamp, chunk.TranscriptionDuration,
                origin, observation, frequency,
                VisualState(chunk.TranscriptionOutcome, isOpen: chunk.TranscriptionEndTimestamp is null),
                culture,
                WindowsUiStrings.Format(TimingChunkIndex, culture, chunk.Index)))], culture);
        // Each pass that started cleanup adds a span. The stage's own outcome is used, falling
        // back to the pass's overall outcome. The translation lane below follows the same rule for
        // the translate stage.
        AddLane(lanes, TimingParallelCleanup, [.. snapshot.PipelinePasses
            .Where(static pass => pass.CleanupStartTimestamp is not null)
            .Select(pass => TimelineSpanFrom(
                pass.CleanupStartTimestamp, pass.CleanupEndTimestamp, pass.CleanupDuration,
                origin, observation, frequency,
                VisualState(pass.CleanupOutcome ?? pass.Outcome, isOpen: pass.CleanupEndTimestamp is null),
                culture,
                PassCaption(pass, culture)))], culture);
        AddLane(lanes, TimingParallelTranslation, [.. snapshot.PipelinePasses
            .Where(static pass => pass.TranslateStartTimestamp is not null)
            .Select(pass => TimelineSpanFrom(
                pass.TranslateStartTimestamp, pass.TranslateEndTimestamp, pass.TranslateDuration,
                origin, observation, frequency,
                VisualState(pass.TranslateOutcome ?? pass.Outcome, isOpen: pass.TranslateEndTimestamp is null),
                culture,
                PassCaption(pass, culture)))], culture);
        // These stages contribute at most one span each, and only when their span exists and has a
        // start.
        AddLane(lanes, TimingPostProcess, SpanLane(snapshot.PostProcess, origin, observation, frequency, culture), culture);
        AddLane(lanes, TimingFinalCleanup, SpanLane(snapshot.FinalCleanup, origin, observation, frequency, culture), culture);
        AddLane(lanes, TimingFinalTranslation, SpanLane(snapshot.FinalTranslation, origin, observation, frequency, culture), culture);
        AddLane(lanes, TimingInsertion, SpanLane(snapshot.Insertion, origin, observation, frequency, culture), culture);
        AddLane(lanes, VoiceAnalysis, SpanLane(snapshot.VoiceAnalysis, origin, observation, frequency, culture), culture);
        AddLane(lanes, TimingTtsSynthesis, SpanLane(snapshot.TtsSynthesis, origin, observation, frequency, culture), culture);
        AddLane(lanes, TimingTtsPlayback, SpanLane(snapshot.TtsPlayback, origin, observation, frequency, culture), culture);

        // The axis length is the larger of the furthest span end and the time from origin to
        // terminal completion, or to observation while still running. Example: spans end at 3.2 s
        // and completion is 4.0 s after origin, so the axis is 4.0 s.
        var displayedSpan = MaxSpan(lanes);
        var timelineEnd = snapshot.TerminalCompletedTimestamp ?? observation;
        displayedSpan = Max(displayedSpan, Elapsed(origin, timelineEnd, frequency));

        // Rows are sorted by chunk index, unlike the transcription lane, which keeps snapshot
        // order.
        var chunkRows = snapshot.Chunks
            .OrderBy(static chunk => chunk.Index)
            .Select(chunk =>
            {
                // Here openness also requires a start. A chunk that never started and has no
                // outcome reads as Neutral, not Running.
                var chunkState = VisualState(chunk.TranscriptionOutcome, isOpen: chunk.TranscriptionStartTimestamp is not null && chunk.TranscriptionEndTimestamp is null);
                var outcome = OutcomeText(chunk.TranscriptionOutcome, chunkState, culture);
                var index = WindowsUiStrings.Format(TimingChunkIndex, culture, chunk.Index);
                var emitted = FormatOffset(chunk.EmittedTimestamp, origin, frequency, culture, missing);
                var start = FormatOffset(chunk.TranscriptionStartTimestamp, origin, frequency, culture, missing);
                var end = FormatOffset(chunk.TranscriptionEndTimestamp, origin, frequency, culture, missing);
                var duration = chunk.TranscriptionDuration is { } value ? FormatDuration(value, culture) : missing;
                return new WindowsRecordingTimingChunkRow(
                    chunk.Index, index, emitted, start, end, duration, outcome, chunkState,
                    WindowsUiStrings.Format(TimingAccessibleOutcome, culture, index, duration, outcome));
            })
            .ToArray();
        // Pass rows sort by version, then by attempt, so retries of one version sit together.
        var passRows = snapshot.PipelinePasses
            .OrderBy(static pass => pass.Version)
            .ThenBy(static pass => pass.Attempt)
            .Select(pass =>
            {
                // Row state comes only from the pass's overall outcome. A pass with no outcome
                // reads as Running whatever its stage timestamps say.
                var state = VisualState(pass.Outcome, isOpen: pass.Outcome is null);
                var outcome = OutcomeText(pass.Outcome, state, culture);
                var version = pass.Version.ToString(culture ?? CultureInfo.InvariantCulture);
                var attempt = pass.Attempt.ToString(culture ?? CultureInfo.InvariantCulture);
                var triggeringChunk = pass.TriggeringChunkIndex is { } chunkIndex
                    ? WindowsUiStrings.Format(TimingChunkIndex, culture, chunkIndex)
                    : missing;
                var cleanup = pass.CleanupDuration is { } cleanupDuration ? FormatDuration(cleanupDuration, culture) : missing;
                var translate = pass.TranslateDuration is { } translateDuration ? FormatDuration(translateDuration, culture) : missing;
                // The accessible text joins the version/attempt caption, both stage durations
                // separated by a slash, and the outcome word.
                var pair = WindowsUiStrings.Format(TimingPassVersionAttempt, culture, pass.Version, pass.Attempt);
                return new WindowsRecordingTimingPassRow(
                    pass.Version, pass.Attempt, pass.TriggeringChunkIndex, version, attempt,
                    triggeringChunk, cleanup, translate, outcome, state,
                    WindowsUiStrings.Format(TimingAccessibleOutcome, culture, pair, cleanup + " / " + translate, outcome));
            })
            .ToArray();

        // HasData is true and the title and empty text match Empty. Every list is wrapped
        // read-only so the model cannot be changed through it.
        return new WindowsRecordingTimingPresentation(
            true,
            WindowsUiStrings.Get(LatencyBreakdown, culture),
            WindowsUiStrings.Get(TimingNoData, culture),
            Array.AsReadOnly(cards),
            Array.AsReadOnly(lanes.ToArray()),
            Array.AsReadOnly(chunkRows),
            Array.AsReadOnly(passRows),
            displayedSpan,
            WindowsUiStrings.Format(TimingTimelineTotal, culture, FormatDuration(displayedSpan, culture)));
    }

    /// <summary>
    /// Converts a counter interval to elapsed time, clamped at zero.
    /// </summary>
    public static TimeSpan Elapsed(long startTimestamp, long endTimestamp, long timestampFrequency)
    {
        // A non-positive frequency or an end before the start yields zero rather than a negative
        // or undefined span.
        if (timestampFrequency <= 0 || endTimestamp < startTimestamp)
            return TimeSpan.Zero;
        const double ticksPerSecond = 10_000_000;
        // The counter difference is scaled to 100 ns ticks in double arithmetic. Example: at
        // 1,000,000 counts per second, 1,500,000 counts times 10 gives 15,000,000 ticks, which is
        // 1.5 s.
        var ticks = (long)((endTimestamp - startTimestamp) * (ticksPerSecond / timestampFrequency));
        // Any negative tick result is clamped so the returned value is never below zero.
        return ticks >= 0 ? TimeSpan.FromTicks(ticks) : TimeSpan.Zero;
    }

    /// <summary>Localized sub-second millisecond or seconds unit for a 100-nanosecond value.</summary>
    public static string FormatDuration(TimeSpan value, CultureInfo? culture = null)
    {
        // Digits use the resolved culture, while the possibly null culture is passed on to the
        // string lookup as given.
        var resolved = culture ?? CultureInfo.InvariantCulture;
        // Negative inputs are shown as zero.
        if (value < TimeSpan.Zero)
            value = TimeSpan.Zero;
        // Below one second the value is shown as whole milliseconds, rounded half away from zero,
        // so 499.5 ms becomes 500 ms. From one second up it is shown as seconds to one decimal, so
        // 2.04 s becomes 2.0.
        return value.TotalSeconds < 1
            ? WindowsUiStrings.Format(TimingDurationMilliseconds, culture, ((int)Math.Round(value.TotalMilliseconds, MidpointRounding.AwayFromZero)).ToString(resolved))
            : WindowsUiStrings.Format(TimingDurationSeconds, culture, value.TotalSeconds.ToString("0.0", resolved));
    }

    /// <summary>
    /// Card helper: the placeholder is shown when no duration exists or the state is Absent, so an
    /// Absent span never prints a zero length.
    /// </summary>
    private static string FormatDuration(
        TimeSpan? value,
        WindowsRecordingTimingVisualState state,
        CultureInfo? culture,
        string missing)
        => value is { } duration && state != WindowsRecordingTimingVisualState.Absent
            ? FormatDuration(duration, culture)
            : missing;

    /// <summary>
    /// Builds one card from its label key. Absent and Neutral states give a plain label-and-value
    /// accessible text. Other states add an outcome word, derived here from the state alone.
    /// </summary>
    private static WindowsRecordingTimingSummaryCard Card(
        WindowsUiStringKey labelKey,
        string value,
        WindowsRecordingTimingVisualState state,
        CultureInfo? culture)
    {
        var label = WindowsUiStrings.Get(labelKey, culture);
        var accessible = state is WindowsRecordingTimingVisualState.Absent or WindowsRecordingTimingVisualState.Neutral
            ? WindowsUiStrings.Format(TimingAccessibleValue, culture, label, value)
            : WindowsUiStrings.Format(TimingAccessibleOutcome, culture, label, value, OutcomeText(null, state, culture));
        return new WindowsRecordingTimingSummaryCard(labelKey, label, value, accessible, state);
    }

    /// <summary>
    /// An empty span list adds nothing, so lanes with no activity never reach the view.
    /// </summary>
    private static void AddLane(
        List<WindowsRecordingTimingTimelineLane> lanes,
        WindowsUiStringKey labelKey,
        IReadOnlyList<WindowsRecordingTimingTimelineSpan> spans,
        CultureInfo? culture)
    {
        if (spans.Count == 0) return;
        lanes.Add(new WindowsRecordingTimingTimelineLane(labelKey, WindowsUiStrings.Get(labelKey, culture), spans));
    }

    /// <summary>
    /// Yields an empty list when the span is null or has no start. Otherwise it yields one span,
    /// whose state comes from its outcome or, lacking one, from whether it has ended.
    /// </summary>
    private static IReadOnlyList<WindowsRecordingTimingTimelineSpan> SpanLane(
        WindowsRecordingTimedSpan? span,
        long origin,
        long observation,
        long frequency,
        CultureInfo? culture)
        => span is not { StartTimestamp: not null } value
            ? Array.Empty<WindowsRecordingTimingTimelineSpan>()
            : [TimelineSpanFrom(value.StartTimestamp, value.EndTimestamp, value.Duration, origin, observation, frequency,
                VisualState(value.Outcome, isOpen: value.EndTimestamp is null), culture)];

    /// <summary>
    /// Builds one bar. The tooltip is the optional prefix, then the duration, then an outcome word
    /// unless the state is Neutral or Succeeded. The accessible label uses the prefix when one is
    /// given, otherwise the duration itself.
    /// </summary>
    private static WindowsRecordingTimingTimelineSpan TimelineSpanFrom(
        long? startTimestamp,
        long? endTimestamp,
        TimeSpan? duration,
        long origin,
        long observation,
        long frequency,
        WindowsRecordingTimingVisualState state,
        CultureInfo? culture,
        string? prefix = null)
    {
        var displayed = DisplaySpan(startTimestamp, endTimestamp, duration, origin, observation, frequency, state);
        // A span with no duration shows the unavailable text here, while the record below stores a
        // zero duration.
        var bareDuration = displayed.Duration is { } present ? FormatDuration(present, culture) : WindowsUiStrings.Get(TimingUnavailable, culture);
        var measuredDuration = string.IsNullOrEmpty(prefix) ? bareDuration : $"{prefix} {bareDuration}";
        if (displayed.State is not (WindowsRecordingTimingVisualState.Neutral or WindowsRecordingTimingVisualState.Succeeded))
            measuredDuration += " " + OutcomeText(null, displayed.State, culture);
        var spanLabel = string.IsNullOrEmpty(prefix) ? bareDuration : prefix;
        var accessible = displayed.State is WindowsRecordingTimingVisualState.Neutral or WindowsRecordingTimingVisualState.Succeeded
            ? WindowsUiStrings.Format(TimingAccessibleValue, culture, spanLabel, bareDuration)
            : WindowsUiStrings.Format(TimingAccessibleOutcome, culture, spanLabel, bareDuration, OutcomeText(null, displayed.State, culture));
        // The record keeps the offset and duration for drawing, and the open flag lets the view
        // mark bars still measured against observation.
        return new WindowsRecordingTimingTimelineSpan(
            displayed.StartOffset,
            displayed.Duration ?? TimeSpan.Zero,
            displayed.IsOpen,
            measuredDuration,
            accessible,
            displayed.State);
    }

    /// <summary>
    /// Adapts an optional timed span. A null span has no start and so becomes Absent. Otherwise the
    /// state comes from the outcome, or from whether it has ended.
    /// </summary>
    private static DisplayedSpan DisplaySpan(
        WindowsRecordingTimedSpan? span,
        long origin,
        long observation,
        long frequency)
        => DisplaySpan(
            span?.StartTimestamp, span?.EndTimestamp, span?.Duration,
            origin, observation, frequency,
            VisualState(span?.Outcome, isOpen: span?.EndTimestamp is null));

    /// <summary>
    /// Core span rule that the cards, lanes and wait all share. It returns the offset from origin,
    /// a duration, whether the span is open, and the state to paint.
    /// </summary>
    private static DisplayedSpan DisplaySpan(
        long? startTimestamp,
        long? endTimestamp,
        TimeSpan? duration,
        long origin,
        long observation,
        long frequency,
        WindowsRecordingTimingVisualState fallbackState)
    {
        // Without a start there is nothing to place: zero offset, no duration, not open, Absent.
        if (startTimestamp is not { } start)
            return new(TimeSpan.Zero, null, false, WindowsRecordingTimingVisualState.Absent);
        var offset = Elapsed(origin, start, frequency);
        // A closed span keeps the caller's state unchanged. A recorded duration wins over the
        // timestamp difference.
        if (endTimestamp is { } end)
        {
            var durationValue = duration ?? Elapsed(start, end, frequency);
            return new(offset, durationValue, false, fallbackState);
        }
        // An open span with no definite outcome is shown as Running. An explicit outcome such as
        // Failed is kept even without an end timestamp.
        var state = fallbackState == WindowsRecordingTimingVisualState.Absent
            ? WindowsRecordingTimingVisualState.Running
            : fallbackState;
        if (state == WindowsRecordingTimingVisualState.Neutral)
            state = WindowsRecordingTimingVisualState.Running;
        // An open span is measured to observation. Example: a start 2 s after origin and an
        // observation at 5 s give offset 2 s and duration 3 s.
        return new(offset, Elapsed(start, observation, frequency), true, state);
    }

    /// <summary>
    /// Picks which span a stage card shows. The final span wins when present; otherwise it uses the
    /// pass with the highest version, then the highest attempt, that started the chosen stage.
    /// </summary>
    private static WindowsRecordingTimedSpan? PreferredOperationSpan(
        WindowsRecordingTimedSpan? final,
        IReadOnlyList<WindowsRecordingPipelinePassTiming> passes,
        bool cleanup)
    {
        if (final is not null)
            return final;
        WindowsRecordingPipelinePassTiming? latest = null;
        // Walking in version/attempt order and overwriting latest leaves the last qualifying pass,
        // and null when none started the stage.
        foreach (var pass in passes.OrderBy(static pass => pass.Version).ThenBy(static pass => pass.Attempt))
            if ((cleanup ? pass.CleanupStartTimestamp : pass.TranslateStartTimestamp) is not null)
                latest = pass;
        return latest is null
            ? null
            : cleanup
                ? WindowsRecordingTimedSpan.From(latest.CleanupStartTimestamp, latest.CleanupEndTimestamp, latest.CleanupDuration, latest.CleanupOutcome)
                : WindowsRecordingTimedSpan.From(latest.TranslateStartTimestamp, latest.TranslateEndTimestamp, latest.TranslateDuration, latest.TranslateOutcome);
    }

    private static TimeSpan Max(TimeSpan left, TimeSpan right) => left > right ? left : right;

    /// <summary>
    /// Returns the furthest end offset across all lanes, or zero when there are no spans.
    /// </summary>
    private static TimeSpan MaxSpan(IEnumerable<WindowsRecordingTimingTimelineLane> lanes)
    {
        var maximum = TimeSpan.Zero;
        foreach (var lane in lanes)
        foreach (var span in lane.Spans)
        {
            // An open span's duration already reaches observation, so it counts up to that point.
            var end = span.StartOffset + span.Duration;
            if (end > maximum) maximum = end;
        }
        return maximum;
    }

    /// <summary>
    /// Averages the qualifying durations by whole ticks. Example: 100 ms and 201 ms give 3,010,000
    /// ticks / 2 = 150.5 ms, with any odd tick truncated.
    /// </summary>
    private static TimeSpan? AverageCompleted(IReadOnlyList<WindowsRecordingChunkTiming> chunks)
    {
        var total = TimeSpan.Zero;
        var count = 0;
        foreach (var chunk in chunks)
            if (chunk.TranscriptionDuration is { } duration && duration >= TimeSpan.Zero)
            {
                total += duration;
                count++;
            }
        return count == 0 ? null : TimeSpan.FromTicks(total.Ticks / count);
    }

    /// <summary>
    /// Shows a timestamp as its offset from origin. Timestamps before origin show as zero, through
    /// the clamp in Elapsed.
    /// </summary>
    private static string FormatOffset(long? timestamp, long origin, long frequency, CultureInfo? culture, string missing)
        => timestamp is { } value
            ? WindowsUiStrings.Format(TimingOffset, culture, FormatDuration(Elapsed(origin, value, frequency), culture))
            : missing;

    /// <summary>
    /// Caption for a pass bar: the version/attempt text, followed after a space by the chunk index
    /// when a chunk triggered the pass.
    /// </summary>
    private static string PassCaption(WindowsRecordingPipelinePassTiming pass, CultureInfo? culture)
    {
        var versionAttempt = WindowsUiStrings.Format(TimingPassVersionAttempt, culture, pass.Version, pass.Attempt);
        return pass.TriggeringChunkIndex is not { } chunk
            ? versionAttempt
            : versionAttempt + " " + WindowsUiStrings.Format(TimingChunkIndex, culture, chunk);
    }

    /// <summary>
    /// Any status besides the four named ones reads as idle.
    /// </summary>
    private static string StatusText(WindowsRecordingTimingStatus status, CultureInfo? culture)
        => WindowsUiStrings.Get(status switch
        {
            WindowsRecordingTimingStatus.Running => TimingStatusRunning,
            WindowsRecordingTimingStatus.Succeeded => TimingStatusSucceeded,
            WindowsRecordingTimingStatus.Failed => StatusFailed,
            WindowsRecordingTimingStatus.Cancelled => TimingStatusCancelled,
            _ => StatusIdle
        }, culture);

    /// <summary>
    /// Same mapping for the card's visual state; unnamed statuses paint Neutral.
    /// </summary>
    private static WindowsRecordingTimingVisualState StatusState(WindowsRecordingTimingStatus status)
        => status switch
        {
            WindowsRecordingTimingStatus.Running => WindowsRecordingTimingVisualState.Running,
            WindowsRecordingTimingStatus.Succeeded => WindowsRecordingTimingVisualState.Succeeded,
            WindowsRecordingTimingStatus.Failed => WindowsRecordingTimingVisualState.Failed,
            WindowsRecordingTimingStatus.Cancelled => WindowsRecordingTimingVisualState.Cancelled,
            _ => WindowsRecordingTimingVisualState.Neutral
        };

    /// <summary>
    /// An explicit outcome wins over openness. Only without one does isOpen choose between Running
    /// and Neutral.
    /// </summary>
    private static WindowsRecordingTimingVisualState VisualState(
        WindowsRecordingTimingOutcome? outcome,
        bool isOpen)
        => outcome switch
        {
            WindowsRecordingTimingOutcome.Succeeded => WindowsRecordingTimingVisualState.Succeeded,
            WindowsRecordingTimingOutcome.Failed => WindowsRecordingTimingVisualState.Failed,
            WindowsRecordingTimingOutcome.Cancelled => WindowsRecordingTimingVisualState.Cancelled,
            WindowsRecordingTimingOutcome.TimedOut => WindowsRecordingTimingVisualState.TimedOut,
            WindowsRecordingTimingOutcome.Superseded => WindowsRecordingTimingVisualState.Superseded,
            _ => isOpen ? WindowsRecordingTimingVisualState.Running : WindowsRecordingTimingVisualState.Neutral
        };

    /// <summary>
    /// Word for an outcome. A given outcome is used first; otherwise the visual state decides.
    /// Neutral and Absent have no word and fall back to the unavailable text.
    /// </summary>
    private static string OutcomeText(
        WindowsRecordingTimingOutcome? outcome,
        WindowsRecordingTimingVisualState state,
        CultureInfo? culture)
    {
        WindowsUiStringKey? key = outcome switch
        {
            WindowsRecordingTimingOutcome.Succeeded => TimingStatusSucceeded,
            WindowsRecordingTimingOutcome.Failed => StatusFailed,
            WindowsRecordingTimingOutcome.Cancelled => TimingStatusCancelled,
            WindowsRecordingTimingOutcome.TimedOut => TimingOutcomeTimedOut,
            WindowsRecordingTimingOutcome.Superseded => TimingOutcomeSuperseded,
            _ => state switch
            {
                WindowsRecordingTimingVisualState.Running => TimingStatusRunning,
                WindowsRecordingTimingVisualState.Succeeded => TimingStatusSucceeded,
                WindowsRecordingTimingVisualState.Failed => StatusFailed,
                WindowsRecordingTimingVisualState.Cancelled => TimingStatusCancelled,
                WindowsRecordingTimingVisualState.TimedOut => TimingOutcomeTimedOut,
                WindowsRecordingTimingVisualState.Superseded => TimingOutcomeSuperseded,
                _ => null
            }
        };
        return key is { } resolved ? WindowsUiStrings.Get(resolved, culture) : WindowsUiStrings.Get(TimingUnavailable, culture);
    }

    /// <summary>
    /// Intermediate span result. Duration is null only when the span had no start.
    /// </summary>
    private readonly record struct DisplayedSpan(
        TimeSpan StartOffset,
        TimeSpan? Duration,
        bool IsOpen,
        WindowsRecordingTimingVisualState State);
}
