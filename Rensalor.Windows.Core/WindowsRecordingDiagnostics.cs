/*
 * Defines value types that carry optional timing data for a recording, keyed by owner, generation
 * and session, plus a cue helper that keeps callback failures from reaching callers.
 */
using System.Text.Json;

namespace Rensalor.Windows.Core;

public static class WindowsRecordingCue
{
    /// <summary>
    /// A null callback is skipped, and any exception the callback throws is swallowed.
    /// </summary>
    public static void TryPlay(WindowsRecordingCueKind kind, Action<WindowsRecordingCueKind> play)
    {
        if (play == null) return;
        try
        {
            play(kind);
        }
        catch
        {
            // Cue feedback must never interfere with recording or insertion.
        }
    }
}

public readonly record struct WindowsRecordingTimingIdentity(
    string OwnerId,
    long RecordingGeneration,
    string SessionId)
{
    /// <summary>
    /// RecordingGeneration is not checked, so generation 0 still counts as bound.
    /// </summary>
    public bool IsBound =>
        !string.IsNullOrWhiteSpace(OwnerId) &&
        !string.IsNullOrWhiteSpace(SessionId);
}

public readonly record struct WindowsRecordingTimedSpan(
    long? StartTimestamp,
    long? EndTimestamp,
    TimeSpan? Duration,
    WindowsRecordingTimingOutcome? Outcome)
{
    /// <summary>
    /// Yields null only when all four inputs are null; From(5, null, null, null) still builds a
    /// span holding just a start.
    /// </summary>
    public static WindowsRecordingTimedSpan? From(
        long? startTimestamp,
        long? endTimestamp,
        TimeSpan? duration,
        WindowsRecordingTimingOutcome? outcome) =>
        startTimestamp == null && endTimestamp == null && duration == null && outcome == null
            ? null
            : new WindowsRecordingTimedSpan(startTimestamp, endTimestamp, duration, outcome);
}

public sealed record WindowsRecordingChunkTiming(
    int Index,
    long? EmittedTimestamp,
    TimeSpan? AudioDuration,
    long? TranscriptionStartTimestamp,
    long? TranscriptionEndTimestamp,
    TimeSpan? TranscriptionDuration,
    WindowsRecordingTimingOutcome? TranscriptionOutcome);

/// <summary>
/// As a record struct, two keys with equal Version and Attempt compare equal.
/// </summary>
public readonly record struct WindowsRecordingPipelinePassKey(
    long Version,
    int Attempt);
