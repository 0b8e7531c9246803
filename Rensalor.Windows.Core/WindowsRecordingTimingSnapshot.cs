/*
 * Holds one recording's timing as raw process-clock ticks and durations: recording bounds,
 * per-chunk and per-pass lists, optional spans for each later stage, and the terminal completion
 * time. Empty is the idle starting value, and HasTimingData reports whether the ticks can be
 * turned into elapsed time.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// A reference-clock observation for one Windows transcript recording.
/// Every timestamp is a <see cref="System.Diagnostics.Stopwatch.GetTimestamp"/> value captured on
/// the same process clock. The snapshot performs no clock read itself.
/// </summary>
public sealed record WindowsRecordingTimingSnapshot(
    WindowsRecordingTimingStatus Status,
    WindowsRecordingTimingIdentity? Identity,
    TranscriptProcessingMode? Mode,
    int? WordCount,
    long? RecordingStartTimestamp,
    long? RecordingEndTimestamp,
    TimeSpan? SpeakingDuration,
    IReadOnlyList<WindowsRecordingChunkTiming> Chunks,
    IReadOnlyList<WindowsRecordingPipelinePassTiming> PipelinePasses,
    WindowsRecordingTimedSpan? PostProcess,
    WindowsRecordingTimedSpan? FinalCleanup,
    WindowsRecordingTimedSpan? FinalTranslation,
    WindowsRecordingTimedSpan? Insertion,
    WindowsRecordingTimedSpan? VoiceAnalysis,
    WindowsRecordingTimedSpan? TtsSynthesis,
    WindowsRecordingTimedSpan? TtsPlayback,
    long? TerminalCompletedTimestamp,
    TimeSpan? TotalWait,
    long TimestampFrequency,
    long ObservationTimestamp)
{
    /// <summary>
    /// Idle value with every optional field null and zero frequency, so HasTimingData is false.
    /// Chunks and PipelinePasses are empty read-only arrays instead of null, so they can be
    /// enumerated without a null check.
    /// </summary>
    public static WindowsRecordingTimingSnapshot Empty { get; } = new(
        Status: WindowsRecordingTimingStatus.Idle,
        Identity: null,
        Mode: null,
        WordCount: null,
        RecordingStartTimestamp: null,
        RecordingEndTimestamp: null,
        SpeakingDuration: null,
        Chunks: Array.AsReadOnly(Array.Empty<WindowsRecordingChunkTiming>()),
        PipelinePasses: Array.AsReadOnly(Array.Empty<WindowsRecordingPipelinePassTiming>()),
        PostProcess: null,
        FinalCleanup: null,
        FinalTranslation: null,
        Insertion: null,
        VoiceAnalysis: null,
        TtsSynthesis: null,
        TtsPlayback: null,
        TerminalCompletedTimestamp: null,
        TotalWait: null,
        TimestampFrequency: 0,
        ObservationTimestamp: 0);

    /// <summary>
    /// Both conditions are required because Stopwatch ticks become seconds only when divided by the
    /// frequency. For example, 20,000,000 ticks at 10,000,000 per second is 2 seconds. Empty fails
    /// both conditions.
    /// </summary>
    public bool HasTimingData => RecordingStartTimestamp is not null &&
        TimestampFrequency > 0;
}
