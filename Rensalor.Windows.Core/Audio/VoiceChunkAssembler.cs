/*
 * Turns a stream of captured PCM frames into byte chunks bounded by speech activity and a byte
 * ceiling. NativeChunkByteCeiling derives that ceiling from a capture byte rate and a duration.
 * VoiceChunkAssembler copies each frame and asks an AdaptiveVoiceActivityDetector for a decision.
 * It keeps recent quiet frames as pre-roll, so that the start of speech is not clipped, and
 * collects frames once speech begins. It returns a joined chunk when the detector reports
 * completion or the ceiling would be passed, otherwise null. Every emit clears the frames, the
 * pre-roll and the detector, and Flush hands back whatever remains.
 */
namespace Rensalor.Windows.Core.Audio;

/// <summary>
/// CopyFrame requires a positive Duration, and an RmsDb that is finite or negative infinity.
/// </summary>
public readonly record struct CapturedPcmFrame(
    byte[] Audio,
    float RmsDb,
    TimeSpan Duration);

public static class NativeChunkByteCeiling
{
    /// <summary>
    /// A hard cap of 48 MiB (50,331,648 bytes), whatever the byte rate and duration.
    /// </summary>
    public const int AbsoluteBytes = 48 * 1024 * 1024;

    /// <summary>
    /// Returns the bytes that hardDuration holds at the given rate plus frameMarginBytes, clamped
    /// to AbsoluteBytes.
    /// </summary>
    public static int FromAverageBytesPerSecond(int averageBytesPerSecond, TimeSpan hardDuration, int frameMarginBytes)
    {
        if (averageBytesPerSecond <= 0)
            throw new ArgumentOutOfRangeException(nameof(averageBytesPerSecond), "Average bytes per second must be positive.");
        if (hardDuration <= TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(hardDuration), "Hard duration must be positive.");
        if (frameMarginBytes < 0)
            throw new ArgumentOutOfRangeException(nameof(frameMarginBytes), "Frame margin must not be negative.");

        long durationBytes, bounded;
        try
        {
            // Multiplying by ticks before dividing keeps fractional seconds: 32,000 B/s for 30 s
            // is 32,000 × 300,000,000 / 10,000,000 = 960,000 bytes.
            durationBytes = checked(averageBytesPerSecond * hardDuration.Ticks) / TimeSpan.TicksPerSecond;
            bounded = checked(durationBytes + frameMarginBytes);
        }
        catch (OverflowException ex)
        {
            throw new ArgumentOutOfRangeException(nameof(hardDuration), ex,
                "Native chunk ceiling overflowed the capture format math.");
        }

        // Integer division can yield zero: one tick at 32,000 B/s truncates to 0 bytes.
        if (durationBytes <= 0)
            throw new ArgumentOutOfRangeException(nameof(hardDuration), "Duration is too short for the capture byte rate.");

        if (bounded > AbsoluteBytes) bounded = AbsoluteBytes;
        return bounded <= int.MaxValue ? (int)bounded : int.MaxValue;
    }
}

public sealed class VoiceChunkAssembler
{
    /// <summary>
    /// With no argument, 200 ms of audio before speech onset is kept.
    /// </summary>
    public static readonly TimeSpan DefaultPreRoll = TimeSpan.FromMilliseconds(200);

    private readonly int _maxNativeChunkBytes;
    private readonly TimeSpan _preRoll;
    private readonly AdaptiveVoiceActivityDetector _voiceActivity;
    /// <summary>
    /// Oldest frame first; each entry keeps its duration so trimming can subtract it.
    /// </summary>
    private readonly List<(byte[] Audio, TimeSpan Duration)> _preRollFrames = [];
    private readonly List<byte[]> _activeFrames = [];
    /// <summary>
    /// These totals are updated together with _preRollFrames and _activeFrames, never recomputed.
    /// </summary>
    private TimeSpan _preRollDuration = TimeSpan.Zero;
    private int _preRollBytes;
    private int _activeBytes;

    public VoiceChunkAssembler(
        int maxNativeChunkBytes,
        AdaptiveVoiceActivityOptions? voiceActivity = null,
        TimeSpan? preRoll = null)
    {
        if (maxNativeChunkBytes <= 0)
            throw new ArgumentOutOfRangeException(nameof(maxNativeChunkBytes), "Native chunk byte ceiling must be positive.");

        var resolvedPreRoll = preRoll ?? DefaultPreRoll;
        if (resolvedPreRoll < TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(preRoll), "Pre-roll must not be negative.");

        _maxNativeChunkBytes = maxNativeChunkBytes;
        _preRoll = resolvedPreRoll;
        _voiceActivity = new AdaptiveVoiceActivityDetector(voiceActivity);
    }

    public byte[]? Process(in CapturedPcmFrame frame)
    {
        // Copying means a caller that reuses its buffer cannot change audio already queued.
        var copied = CopyFrame(frame);
        if (copied.Audio.Length > _maxNativeChunkBytes)
            throw new ArgumentException("A native capture frame cannot exceed the chunk byte ceiling.", nameof(frame));

        byte[]? boundary = null;
        // The detector finished on an earlier frame whose chunk was not emitted then; that chunk
        // goes out now, or an empty state is reset so this frame starts afresh.
        if (_voiceActivity.IsComplete)
        {
            boundary = _activeBytes > 0 ? EmitActiveAndReset() : null;
            if (boundary is null) ResetAssembler();
        }

        // Written as a subtraction so the check cannot overflow int: with ceiling 1000, 900 active
        // and a 200-byte frame, 900 > 800, so 900 bytes are emitted and the frame starts the next
        // chunk.
        if (_activeBytes > 0 && copied.Audio.Length != 0 &&
            _activeBytes > _maxNativeChunkBytes - copied.Audio.Length)
        {
            boundary = EmitActiveAndReset();
        }

        // When a boundary was already produced in this call, AppendCopied must not emit a second
        // one, because only one chunk can be returned.
        var overflow = AppendCopied(copied, emitBoundary: boundary is null);
        return boundary ?? overflow;
    }

    public byte[]? Flush()
    {
        if (_activeBytes == 0)
        {
            ResetAssembler();
            return null;
        }

        return EmitActiveAndReset();
    }

    private byte[]? AppendCopied(CapturedPcmFrame frame, bool emitBoundary)
    {
        // Read before Process, which can change this flag.
        var hadSpeech = _voiceActivity.HasDetectedSpeech;
        var decision = _voiceActivity.Process(frame.RmsDb, frame.Duration);
        switch (decision)
        {
            // Frames before speech are only buffered; they are emitted only if speech follows.
            case VoiceActivityDecision.WaitingForSpeech:
                AddPreRoll(frame.Audio, frame.Duration);
                return null;
            case VoiceActivityDecision.SpeechStarted:
                // Reserving the current frame's size keeps pre-roll plus this frame within the
                // ceiling.
                DrainPreRollToActive(frame.Audio.Length);
                AppendActive(frame.Audio);
                break;
            case VoiceActivityDecision.Speech:
            case VoiceActivityDecision.Silence:
                AppendActive(frame.Audio);
                break;
            case VoiceActivityDecision.Complete:
                // Speech that starts and completes in the same frame still gets its pre-roll; if
                // speech was already seen, the pre-roll has already been drained.
                if (!hadSpeech) DrainPreRollToActive(frame.Audio.Length);
                AppendActive(frame.Audio);
                break;
            default:
                throw new InvalidOperationException($"Unsupported voice-activity decision: {decision}.");
        }

        // A chunk is emitted on completion or once active bytes reach the ceiling, unless emitting
        // is suppressed.
        if (!emitBoundary || (decision != VoiceActivityDecision.Complete && _activeBytes < _maxNativeChunkBytes))
            return null;

        return EmitActiveAndReset();
    }

    private void AddPreRoll(byte[] audio, TimeSpan duration)
    {
        if (audio.Length == 0 && duration <= TimeSpan.Zero) return;

        // Evicts the oldest frames until the new frame fits under the byte ceiling.
        while (_preRollBytes > _maxNativeChunkBytes - audio.Length && _preRollFrames.Count > 0)
            RemoveOldestPreRollFrame();

        _preRollFrames.Add((audio, duration));
        _preRollDuration += duration;
        _preRollBytes += audio.Length;

        // With 20 ms frames and 200 ms pre-roll, the 11th frame makes 220 ms and the oldest is
        // dropped; a single frame longer than the pre-roll is itself removed.
        while (_preRollDuration > _preRoll && _preRollFrames.Count > 0)
            RemoveOldestPreRollFrame();
    }

    private void DrainPreRollToActive(int reservedBytes)
    {
        while (_preRollBytes > _maxNativeChunkBytes - reservedBytes && _preRollFrames.Count > 0)
            RemoveOldestPreRollFrame();

        foreach (var frame in _preRollFrames)
            AppendActive(frame.Audio);

        ClearPreRoll();
    }

    private void RemoveOldestPreRollFrame()
    {
        var oldest = _preRollFrames[0];
        _preRollFrames.RemoveAt(0);
        _preRollDuration -= oldest.Duration;
        _preRollBytes -= oldest.Audio.Length;
        if (_preRollDuration < TimeSpan.Zero) _preRollDuration = TimeSpan.Zero;
    }

    private void AppendActive(byte[] audio)
    {
        // Empty frames are never stored, so they cannot produce a zero-length chunk.
        if (audio.Length == 0) return;
        _activeFrames.Add(audio);
        _activeBytes += audio.Length;
    }

    private byte[]? EmitActiveAndReset()
    {
        var chunk = ConcatActive();
        ResetAssembler();
        // An empty join returns null, never an empty array.
        return chunk.Length == 0 ? null : chunk;
    }

    private byte[] ConcatActive()
    {
        var joined = new byte[_activeBytes];
        var offset = 0;
        foreach (var frame in _activeFrames)
        {
            Buffer.BlockCopy(frame, 0, joined, offset, frame.Length);
            offset += frame.Length;
        }

        return joined;
    }

    private void ResetAssembler()
    {
        _activeFrames.Clear();
        _activeBytes = 0;
        ClearPreRoll();
        // The detector is reset too, so the next frame waits for fresh speech.
        _voiceActivity.Reset();
    }

    private void ClearPreRoll()
    {
        _preRollFrames.Clear();
        _preRollDuration = TimeSpan.Zero;
        _preRollBytes = 0;
    }

    private static CapturedPcmFrame CopyFrame(in CapturedPcmFrame frame)
    {
        ArgumentNullException.ThrowIfNull(frame.Audio);
        if (frame.Duration <= TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(frame), "Frame duration must be positive.");
        if (float.IsNaN(frame.RmsDb) || float.IsPositiveInfinity(frame.RmsDb))
            throw new ArgumentOutOfRangeException(nameof(frame), "RMS level must be a finite value or negative infinity.");

        // ToArray gives the assembler its own copy of the audio.
        return new CapturedPcmFrame(frame.Audio.ToArray(), frame.RmsDb, frame.Duration);
    }
}
