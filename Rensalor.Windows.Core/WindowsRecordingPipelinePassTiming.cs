namespace Rensalor.Windows.Core;

/// <summary>
/// Bounded, plain-value timing evidence for one session-current Windows recording
/// generation/version pipeline pass: a cleanup pre-phase followed by a
/// short-input translation phase.
///
/// <para>
/// Durations are expressed with <see cref="TimeSpan"/> while the captured
/// timestamps are tick values. Each phase timestamp, duration and outcome,
/// as well as the overall outcome, is nullable.
/// </para>
///
/// <para>
/// Caption values and source references are intentionally
/// absent: this record never carries captions, provider text, raw chunks,
/// history identifiers, model identifiers, local paths, or request IDs, so
/// total timing can never expose transcript text, model settings, paths, or
/// identifiers.
/// </para>
/// </summary>
public sealed record WindowsRecordingPipelinePassTiming(
    long Version,
    int Attempt,
    int? TriggeringChunkIndex,
    long? CleanupStartTimestamp,
    long? CleanupEndTimestamp,
    TimeSpan? CleanupDuration,
    WindowsRecordingTimingOutcome? CleanupOutcome,
    long? TranslateStartTimestamp,
    long? TranslateEndTimestamp,
    TimeSpan? TranslateDuration,
    WindowsRecordingTimingOutcome? TranslateOutcome,
    WindowsRecordingTimingOutcome? Outcome);
