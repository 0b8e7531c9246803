/*
 * Records timestamps for one recording session at a time: the recording itself, per-chunk emission
 * and transcription, versioned pipeline passes with cleanup and translate spans, and a fixed set
 * of later stage spans. Every mutating call goes through TryMutate, which under one lock checks
 * that the caller's normalized identity matches the current session, applies the change and raises
 * SnapshotChanged only when the change was accepted. Stages follow a begin-then-complete order,
 * and each start and end is stamped at most once from the TimeProvider. Once TryCompleteSession
 * moves the session out of Running, begins are refused and only some completions still land.
 * Snapshot copies the mutable state into ordered read-only arrays with derived durations.
 */
using System.Linq;

namespace Rensalor.Windows.Core;

public sealed class WindowsRecordingTimingTracker
{
    /// <summary>
    /// Source of every timestamp and of TimestampFrequency; a substitute provider controls all
    /// recorded times and elapsed values.
    /// </summary>
    private readonly TimeProvider _timeProvider;
    /// <summary>
    /// Guards _session and everything reachable from it; every read and write of the session
    /// happens inside this lock.
    /// </summary>
    private readonly object _gate = new();
    /// <summary>
    /// The single current session, or null before the first begin and after Clear. A new
    /// TryBeginSession replaces it outright, even while it is still Running.
    /// </summary>
    private Session? _session;

    public WindowsRecordingTimingTracker(TimeProvider? timeProvider = null)
    {
        _timeProvider = timeProvider ?? TimeProvider.System;
    }

    public event EventHandler? SnapshotChanged;

    /// <summary>
    /// Builds the copy while holding the lock so the result reflects one consistent moment; with no
    /// session it returns the empty snapshot stamped with the current time.
    /// </summary>
    public WindowsRecordingTimingSnapshot Snapshot()
    {
        lock (_gate) return Publish(_session);
    }

    /// <summary>
    /// The identity is normalized before the bound check and stored normalized, so later calls
    /// match it after trimming. Starting a session discards whatever session existed, chunks and
    /// passes included, and stamps the recording start immediately.
    /// </summary>
    public bool TryBeginSession(WindowsRecordingTimingIdentity identity)
    {
        var normalized = Normalize(identity);
        if (!normalized.IsBound) return false;
        EventHandler? handler;
        lock (_gate)
        {
            _session = new Session
            {
                Identity = normalized,
                Status = WindowsRecordingTimingStatus.Running,
                RecordingStartTimestamp = Now()
            };
            // The handler is read under the lock but invoked after it is released, so subscriber
            // code never runs while _gate is held.
            handler = SnapshotChanged;
        }
        Raise(handler);
        return true;
    }

    public void Clear()
    {
        EventHandler? handler;
        lock (_gate)
        {
            if (_session is null) return;
            _session = null;
            handler = SnapshotChanged;
        }
        Raise(handler);
    }

    /// <summary>
    /// The end can be marked once per session and only while Running; a second call returns false
    /// and keeps the first timestamp.
    /// </summary>
    public bool TryMarkRecordingEnd(WindowsRecordingTimingIdentity identity)
        => TryMutate(identity, session =>
        {
            if (!MayBegin(session) || session.RecordingEndTimestamp.HasValue) return false;
            session.RecordingEndTimestamp = Now();
            return true;
        });

    /// <summary>
    /// Arguments are validated before taking the lock. The chunk entry is created on demand, so
    /// emission may be observed before or after its transcription begins; each chunk records one
    /// emission.
    /// </summary>
    public bool TryObserveChunkEmitted(WindowsRecordingTimingIdentity identity, int chunkIndex, TimeSpan audioDuration)
    {
        if (chunkIndex < 0 || audioDuration < TimeSpan.Zero || !IsFinite(audioDuration)) return false;
        return TryMutate(identity, session =>
        {
            if (!MayBegin(session)) return false;
            var chunk = GetOrAddChunk(session, chunkIndex);
            if (chunk.EmittedTimestamp.HasValue) return false;
            chunk.EmittedTimestamp = Now();
            chunk.AudioDuration = audioDuration;
            return true;
        });
    }

    /// <summary>
    /// Creates the chunk if emission has not been seen yet; the start is stamped once and a repeat
    /// returns false.
    /// </summary>
    public bool TryBeginTranscription(WindowsRecordingTimingIdentity identity, int chunkIndex)
    {
        if (chunkIndex < 0) return false;
        return TryMutate(identity, session =>
        {
            if (!MayBegin(session)) return false;
            var chunk = GetOrAddChunk(session, chunkIndex);
            if (chunk.TranscriptionStartTimestamp.HasValue) return false;
            chunk.TranscriptionStartTimestamp = Now();
            return true;
        });
    }

    /// <summary>
    /// This looks the chunk up without creating it, so completion requires an earlier
    /// TryBeginTranscription for the same index. It is refused once the session has left Running,
    /// and an end timestamp earlier than the start leaves the chunk open.
    /// </summary>
    public bool TryCompleteTranscription(
        WindowsRecordingTimingIdentity identity,
        int chunkIndex,
        WindowsRecordingTimingOutcome outcome)
    {
        if (chunkIndex < 0) return false;
        return TryMutate(identity, session =>
        {
            if (!MayFinish(session, AfterTerminal.Reject)
                || !session.Chunks.TryGetValue(chunkIndex, out var chunk)
                || chunk.TranscriptionStartTimestamp is not { } startedAt
                || chunk.TranscriptionEndTimestamp.HasValue)
            {
                return false;
            }
            var endedAt = Now();
            if (endedAt < startedAt) return false;
            chunk.TranscriptionEndTimestamp = endedAt;
            chunk.TranscriptionOutcome = outcome;
            return true;
        });
    }

    public bool TryBeginPipelinePass(
        WindowsRecordingTimingIdentity identity,
        long version,
        out WindowsRecordingPipelinePassKey key)
        => TryBeginPipelinePass(identity, version, triggeringChunkIndex: null, out key);

    /// <summary>
    /// A negative triggering index is refused before any lock; null is allowed. On any refusal key
    /// is default. The attempt number is assigned here, so callers must keep the returned key to
    /// address this pass later.
    /// </summary>
    public bool TryBeginPipelinePass(
        WindowsRecordingTimingIdentity identity,
        long version,
        int? triggeringChunkIndex,
        out WindowsRecordingPipelinePassKey key)
    {
        WindowsRecordingPipelinePassKey allocated = default;
        if (triggeringChunkIndex is < 0)
        {
            key = default;
            return false;
        }

        var accepted = TryMutate(identity, session =>
        {
            if (!MayBegin(session)) return false;
            // Each begin for the same version gets a new attempt, e.g. a second pass for version 5
            // gets key (5, 2) rather than replacing (5, 1).
            allocated = new WindowsRecordingPipelinePassKey(version, NextAttempt(session, version));
            session.Passes[allocated] = new Pass { TriggeringChunkIndex = triggeringChunkIndex };
            return true;
        });
        // allocated was assigned inside the lambda, which ran synchronously within TryMutate, so
        // it holds the new key when accepted and default otherwise.
        key = allocated;
        return accepted;
    }

    public bool TryBeginPipelineCleanup(WindowsRecordingTimingIdentity identity, WindowsRecordingPipelinePassKey key)
        => TryBeginPassSpan(identity, key, cleanup: true);

    public bool TryCompletePipelineCleanup(
        WindowsRecordingTimingIdentity identity,
        WindowsRecordingPipelinePassKey key,
        WindowsRecordingTimingOutcome outcome)
        => TryCompletePassSpan(identity, key, cleanup: true, outcome);

    public bool TryBeginPipelineTranslate(WindowsRecordingTimingIdentity identity, WindowsRecordingPipelinePassKey key)
        => TryBeginPassSpan(identity, key, cleanup: false);

    public bool TryCompletePipelineTranslate(
        WindowsRecordingTimingIdentity identity,
        WindowsRecordingPipelinePassKey key,
        WindowsRecordingTimingOutcome outcome)
        => TryCompletePassSpan(identity, key, cleanup: false, outcome);

    /// <summary>
    /// Records the pass's overall outcome once; it does not require the cleanup or translate spans
    /// to be finished, and it is still accepted after the session reaches a terminal status.
    /// </summary>
    public bool TryCompletePipelinePass(
        WindowsRecordingTimingIdentity identity,
        WindowsRecordingPipelinePassKey key,
        WindowsRecordingTimingOutcome outcome)
    {
        return TryMutate(identity, session =>
        {
            if (!MayFinish(session, AfterTerminal.AllowStarted)
                || !session.Passes.TryGetValue(key, out var pass)
                || pass.Outcome.HasValue)
            {
                return false;
            }
            pass.Outcome = outcome;
            return true;
        });
    }

    /// <summary>
    /// Each named stage below is a single session-level span: begin stamps its start once while
    /// Running, and complete stamps its end and outcome, refusing after a terminal status unless
    /// noted otherwise.
    /// </summary>
    public bool TryBeginPostProcess(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.PostProcess);

    public bool TryCompletePostProcess(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.PostProcess, outcome);

    public bool TryBeginFinalCleanup(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.FinalCleanup);

    public bool TryCompleteFinalCleanup(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.FinalCleanup, outcome);

    public bool TryBeginFinalTranslation(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.FinalTranslation);

    public bool TryCompleteFinalTranslation(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.FinalTranslation, outcome);

    public bool TryBeginInsertion(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.Insertion);

    public bool TryCompleteInsertion(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.Insertion, outcome);

    public bool TryBeginVoiceAnalysis(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.VoiceAnalysis);

    /// <summary>
    /// Voice analysis may complete after the session ends. For non-timeout outcomes inventEnd is
    /// true and an end is stamped; for TimedOut the false value is never read because TryFinish
    /// handles timeouts before looking at it.
    /// </summary>
    public bool TryCompleteVoiceAnalysis(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.VoiceAnalysis, outcome, AfterTerminal.AllowStarted, inventEnd: outcome != WindowsRecordingTimingOutcome.TimedOut);

    public bool TryBeginTtsSynthesis(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.TtsSynthesis);

    public bool TryCompleteTtsSynthesis(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.TtsSynthesis, outcome);

    public bool TryBeginTtsPlayback(WindowsRecordingTimingIdentity identity)
        => TryBeginSpan(identity, static session => session.TtsPlayback);

    public bool TryCompleteTtsPlayback(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingOutcome outcome)
        => TryCompleteSpan(identity, static session => session.TtsPlayback, outcome);

    /// <summary>
    /// Setting the value it already has returns false, so no SnapshotChanged is raised for a no-op.
    /// </summary>
    public bool TrySetMode(WindowsRecordingTimingIdentity identity, TranscriptProcessingMode mode)
        => TryMutate(identity, session =>
        {
            if (!MayBegin(session) || session.Mode == mode) return false;
            session.Mode = mode;
            return true;
        });

    /// <summary>
    /// Negative counts are refused before locking; as with the mode, an unchanged value is reported
    /// as not accepted.
    /// </summary>
    public bool TrySetWordCount(WindowsRecordingTimingIdentity identity, int wordCount)
    {
        if (wordCount < 0) return false;
        return TryMutate(identity, session =>
        {
            if (!MayBegin(session) || session.WordCount == wordCount) return false;
            session.WordCount = wordCount;
            return true;
        });
    }

    /// <summary>
    /// Only the three terminal statuses are accepted, and only once: the first call moves the
    /// session out of Running and stamps the completion time, after which MayBegin refuses every
    /// begin.
    /// </summary>
    public bool TryCompleteSession(WindowsRecordingTimingIdentity identity, WindowsRecordingTimingStatus status)
    {
        if (status is not WindowsRecordingTimingStatus.Succeeded
            and not WindowsRecordingTimingStatus.Failed
            and not WindowsRecordingTimingStatus.Cancelled)
        {
            return false;
        }

        return TryMutate(identity, session =>
        {
            if (session.Status != WindowsRecordingTimingStatus.Running) return false;
            session.Status = status;
            session.TerminalCompletedTimestamp = Now();
            return true;
        });
    }

    /// <summary>
    /// Refuses a key that no TryBeginPipelinePass allocated in this session; the chosen span's
    /// start is stamped once.
    /// </summary>
    private bool TryBeginPassSpan(
        WindowsRecordingTimingIdentity identity,
        WindowsRecordingPipelinePassKey key,
        bool cleanup)
    {
        return TryMutate(identity, session =>
        {
            if (!MayBegin(session) || !session.Passes.TryGetValue(key, out var pass)) return false;
            var span = cleanup ? pass.Cleanup : pass.Translate;
            if (span.Start.HasValue) return false;
            span.Start = Now();
            return true;
        });
    }

    /// <summary>
    /// Uses AllowStarted, so a pass span that already began can still finish after the session has
    /// become terminal; TryFinish enforces that it began.
    /// </summary>
    private bool TryCompletePassSpan(
        WindowsRecordingTimingIdentity identity,
        WindowsRecordingPipelinePassKey key,
        bool cleanup,
        WindowsRecordingTimingOutcome outcome)
    {
        return TryMutate(identity, session =>
        {
            if (!MayFinish(session, AfterTerminal.AllowStarted)
                || !session.Passes.TryGetValue(key, out var pass)) return false;
            var span = cleanup ? pass.Cleanup : pass.Translate;
            return TryFinish(span, outcome, inventEnd: true);
        });
    }

    private bool TryBeginSpan(
        WindowsRecordingTimingIdentity identity,
        Func<Session, MutableSpan> selector)
        => TryMutate(identity, session =>
        {
            if (!MayBegin(session)) return false;
            var span = selector(session);
            if (span.Start.HasValue) return false;
            span.Start = Now();
            return true;
        });

    private bool TryCompleteSpan(
        WindowsRecordingTimingIdentity identity,
        Func<Session, MutableSpan> selector,
        WindowsRecordingTimingOutcome outcome,
        AfterTerminal afterTerminal = AfterTerminal.Reject,
        bool inventEnd = true)
        => TryMutate(identity, session => MayFinish(session, afterTerminal) && TryFinish(selector(session), outcome, inventEnd));

    /// <summary>
    /// Common completion rule: the span must have started and must not already have an end,
    /// otherwise false.
    /// </summary>
    private bool TryFinish(MutableSpan span, WindowsRecordingTimingOutcome outcome, bool inventEnd)
    {
        if (span.Start is not { } startedAt || span.End.HasValue) return false;

        // A timeout records an outcome but no end, so the span remains open and a later Succeeded,
        // Failed or Cancelled call can still close it with a real end time.
        if (outcome == WindowsRecordingTimingOutcome.TimedOut)
        {
            // A timeout leaves the end unset and is recorded only while no
            // earlier outcome has been set.
            if (span.Outcome is WindowsRecordingTimingOutcome.Failed
                or WindowsRecordingTimingOutcome.Cancelled
                or WindowsRecordingTimingOutcome.Succeeded
                or WindowsRecordingTimingOutcome.TimedOut)
            {
                return false;
            }
            span.Outcome = outcome;
            return true;
        }

        // With a TimeProvider that goes backward the end would precede the start; that call is
        // refused and the span stays open. Example: start 1000, TimedOut leaves End null with
        // Outcome TimedOut, then Succeeded at 1500 sets End 1500 and replaces the outcome.
        if (inventEnd)
        {
            var endedAt = Now();
            if (endedAt < startedAt) return false;
            span.End = endedAt;
        }
        span.Outcome = outcome;
        return true;
    }

    /// <summary>
    /// Normalizing inside the lock means callers may pass untrimmed or null id strings. A
    /// mismatched or cleared session returns false without running action, and the event is raised
    /// only when action reports a change.
    /// </summary>
    private bool TryMutate(WindowsRecordingTimingIdentity identity, Func<Session, bool> action)
    {
        EventHandler? handler;
        bool accepted;
        lock (_gate)
        {
            var normalized = Normalize(identity);
            var session = _session;
            if (session is null || session.Identity != normalized) return false;
            accepted = action(session);
            handler = accepted ? SnapshotChanged : null;
        }
        Raise(handler);
        return accepted;
    }

    /// <summary>
    /// Each subscriber is invoked separately from the invocation list, so one throwing handler does
    /// not stop the rest from being notified.
    /// </summary>
    private void Raise(EventHandler? handler)
    {
        if (handler is null) return;
        foreach (var target in handler.GetInvocationList())
        {
            try { ((EventHandler)target).Invoke(this, EventArgs.Empty); }
            // A failing subscriber must never undo the mutation.
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Copies every field into new snapshot records and new arrays wrapped read-only, so later
    /// changes to the session do not reach an earlier snapshot.
    /// </summary>
    private WindowsRecordingTimingSnapshot Publish(Session? session)
    {
        if (session is null)
        {
            return WindowsRecordingTimingSnapshot.Empty with
            {
                TimestampFrequency = _timeProvider.TimestampFrequency,
                ObservationTimestamp = Now()
            };
        }

        // Chunks are ordered by index regardless of insertion order, and each gets a transcription
        // duration only when both timestamps exist.
        var chunks = session.Chunks.Values
            .OrderBy(chunk => chunk.Index)
            .Select(chunk => new WindowsRecordingChunkTiming(
                chunk.Index,
                chunk.EmittedTimestamp,
                chunk.AudioDuration,
                chunk.TranscriptionStartTimestamp,
                chunk.TranscriptionEndTimestamp,
                Elapsed(chunk.TranscriptionStartTimestamp, chunk.TranscriptionEndTimestamp),
                chunk.TranscriptionOutcome))
            .ToArray();
        var passes = session.Passes
            .OrderBy(pair => pair.Key.Version).ThenBy(pair => pair.Key.Attempt)
            .Select(pair => new WindowsRecordingPipelinePassTiming(
                pair.Key.Version,
                pair.Key.Attempt,
                pair.Value.TriggeringChunkIndex,
                pair.Value.Cleanup.Start,
                pair.Value.Cleanup.End,
                Elapsed(pair.Value.Cleanup.Start, pair.Value.Cleanup.End),
                pair.Value.Cleanup.Outcome,
                pair.Value.Translate.Start,
                pair.Value.Translate.End,
                Elapsed(pair.Value.Translate.Start, pair.Value.Translate.End),
                pair.Value.Translate.Outcome,
                pair.Value.Outcome))
            .ToArray();

        // The terminal elapsed value runs from the recording end, not the start, to session
        // completion, so it is null until both are set.
        return new WindowsRecordingTimingSnapshot(
            session.Status,
            session.Identity,
            session.Mode,
            session.WordCount,
            session.RecordingStartTimestamp,
            session.RecordingEndTimestamp,
            Elapsed(session.RecordingStartTimestamp, session.RecordingEndTimestamp),
            Array.AsReadOnly(chunks),
            Array.AsReadOnly(passes),
            PublishSpan(session.PostProcess),
            PublishSpan(session.FinalCleanup),
            PublishSpan(session.FinalTranslation),
            PublishSpan(session.Insertion),
            PublishSpan(session.VoiceAnalysis),
            PublishSpan(session.TtsSynthesis),
            PublishSpan(session.TtsPlayback),
            session.TerminalCompletedTimestamp,
            Elapsed(session.RecordingEndTimestamp, session.TerminalCompletedTimestamp),
            _timeProvider.TimestampFrequency,
            Now());
    }

    private WindowsRecordingTimedSpan? PublishSpan(MutableSpan span) =>
        WindowsRecordingTimedSpan.From(span.Start, span.End, Elapsed(span.Start, span.End), span.Outcome);

    /// <summary>
    /// Returns null for a missing timestamp or an end before the start. The tick difference is
    /// scaled by TimestampFrequency: with a frequency of 10,000,000, start 100 and end 350 give 250
    /// ticks, or 25 microseconds.
    /// </summary>
    private TimeSpan? Elapsed(long? startTimestamp, long? endTimestamp)
    {
        if (startTimestamp is not { } startedAt || endTimestamp is not { } endedAt || endedAt < startedAt)
        {
            return null;
        }
        var elapsed = _timeProvider.GetElapsedTime(startedAt, endedAt);
        return elapsed < TimeSpan.Zero ? null : elapsed;
    }

    private long Now() => _timeProvider.GetTimestamp();

    private static bool MayBegin(Session session) =>
        session.Status == WindowsRecordingTimingStatus.Running;

    private static bool MayFinish(Session session, AfterTerminal afterTerminal) =>
        session.Status == WindowsRecordingTimingStatus.Running || afterTerminal == AfterTerminal.AllowStarted;

    /// <summary>
    /// Returns one more than the highest attempt already used for this version, or 1 if none,
    /// independent of dictionary order. Example: keys (5,1), (5,3), (6,7) give 4 for version 5 and
    /// 1 for version 7.
    /// </summary>
    private static int NextAttempt(Session session, long version)
    {
        var attempt = 1;
        foreach (var key in session.Passes.Keys)
        {
            if (key.Version == version && key.Attempt >= attempt)
            {
                attempt = key.Attempt + 1;
            }
        }

        return attempt;
    }

    private static Chunk GetOrAddChunk(Session session, int chunkIndex)
    {
        if (!session.Chunks.TryGetValue(chunkIndex, out var chunk))
        {
            chunk = new Chunk { Index = chunkIndex };
            session.Chunks[chunkIndex] = chunk;
        }
        return chunk;
    }

    /// <summary>
    /// Null owner and session ids become empty strings and others are trimmed; the generation
    /// passes through unchanged.
    /// </summary>
    private static WindowsRecordingTimingIdentity Normalize(WindowsRecordingTimingIdentity identity) =>
        new(identity.OwnerId?.Trim() ?? string.Empty,
            identity.RecordingGeneration,
            identity.SessionId?.Trim() ?? string.Empty);

    private static bool IsFinite(TimeSpan duration) => double.IsFinite(duration.TotalSeconds);

    /// <summary>
    /// Mutable state of the current session, touched only under _gate; timestamps are raw
    /// TimeProvider ticks, not TimeSpans.
    /// </summary>
    private sealed class Session
    {
        public WindowsRecordingTimingIdentity Identity;
        public WindowsRecordingTimingStatus Status;
        public TranscriptProcessingMode? Mode;
        public int? WordCount;
        public long RecordingStartTimestamp;
        public long? RecordingEndTimestamp;
        public long? TerminalCompletedTimestamp;
        /// <summary>
        /// Keyed by chunk index; entries may be sparse because any non-negative index can be added
        /// in any order.
        /// </summary>
        public Dictionary<int, Chunk> Chunks { get; } = new();
        public Dictionary<WindowsRecordingPipelinePassKey, Pass> Passes { get; } = new();
        public MutableSpan PostProcess { get; } = new();
        public MutableSpan FinalCleanup { get; } = new();
        public MutableSpan FinalTranslation { get; } = new();
        public MutableSpan Insertion { get; } = new();
        public MutableSpan VoiceAnalysis { get; } = new();
        public MutableSpan TtsSynthesis { get; } = new();
        public MutableSpan TtsPlayback { get; } = new();
    }

    private sealed class Chunk
    {
        public int Index;
        public long? EmittedTimestamp;
        public TimeSpan? AudioDuration;
        public long? TranscriptionStartTimestamp;
        public long? TranscriptionEndTimestamp;
        public WindowsRecordingTimingOutcome? TranscriptionOutcome;
    }

    private sealed class Pass
    {
        public MutableSpan Cleanup { get; } = new();
        public MutableSpan Translate { get; } = new();
        public int? TriggeringChunkIndex;
        public WindowsRecordingTimingOutcome? Outcome;
    }

    /// <summary>
    /// An Outcome can be present while End is null, which is how a timeout is held open.
    /// </summary>
    private sealed class MutableSpan
    {
        public long? Start;
        public long? End;
        public WindowsRecordingTimingOutcome? Outcome;
    }

    /// <summary>
    /// Controls whether a completion is still accepted once the session is no longer Running;
    /// begins never get this choice.
    /// </summary>
    private enum AfterTerminal
    {
        Reject,
        AllowStarted
    }
}
