/*
 * Splits a stream of per-frame loudness readings (RMS level in dB, each with its duration) into
 * one chunk of speech. Before speech starts, frames at or below the threshold are folded into a
 * running noise-floor estimate. The effective threshold is the larger of the fixed threshold and
 * that floor plus a margin. The first frame above it starts the chunk, and speech and silence time
 * are then counted until enough trailing silence or the maximum duration ends it. After Process
 * returns Complete it throws until Reset is called, and Reset keeps the learned noise floor.
 */
namespace Rensalor.Windows.Core.Audio;

public sealed record AdaptiveVoiceActivityOptions
{
    public float SilenceThresholdDb { get; init; } = -55;

    public double SilenceDurationSeconds { get; init; } = 0.7;

    public double SoftChunkDurationSeconds { get; init; } = 60;

    public double SoftSilenceSeconds { get; init; } = 0.1;

    public double MaxDurationSeconds { get; init; } = 90;

    public float InitialNoiseFloorDb { get; init; } = -70;

    public float NoiseFloorMarginDb { get; init; } = 8;

    public float NoiseFloorAlpha { get; init; } = 0.05f;
}

public sealed class AdaptiveVoiceActivityDetector
{
    private readonly AdaptiveVoiceActivityOptions _options;
    private double _elapsedSeconds;
    private double _speechSeconds;
    private double _silenceSeconds;

    public AdaptiveVoiceActivityDetector(AdaptiveVoiceActivityOptions? options = null)
    {
        _options = options ?? new AdaptiveVoiceActivityOptions();
        Validate(_options);
        NoiseFloorDb = _options.InitialNoiseFloorDb;
    }

    public bool HasDetectedSpeech { get; private set; }

    public bool IsComplete { get; private set; }

    public float NoiseFloorDb { get; private set; }

    /// <summary>
    /// Worked example with the defaults: max(-55, -70 + 8) = -55. If the floor has risen to -60,
    /// then -60 + 8 = -52 is the threshold that applies.
    /// </summary>
    public float EffectiveSilenceThresholdDb =>
        Math.Max(_options.SilenceThresholdDb, NoiseFloorDb + _options.NoiseFloorMarginDb);

    public VoiceActivityDecision Process(float rmsDb, TimeSpan frameDuration)
    {
        if (IsComplete)
        {
            throw new InvalidOperationException("Voice activity detector must be reset after a chunk boundary.");
        }
        if (frameDuration <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(frameDuration), "Frame duration must be positive.");
        }
        if (float.IsNaN(rmsDb) || float.IsPositiveInfinity(rmsDb))
        {
            throw new ArgumentOutOfRangeException(nameof(rmsDb), "RMS level must be a finite value or negative infinity.");
        }

        double seconds = frameDuration.TotalSeconds;
        // The comparison is strict, so a frame exactly at the threshold counts as silence.
        // Negative infinity (digital silence) is never loud.
        bool isLoud = rmsDb > EffectiveSilenceThresholdDb;
        if (!HasDetectedSpeech)
        {
            if (isLoud)
            {
                HasDetectedSpeech = true;
                // The triggering frame is counted as both speech and elapsed time; the counters
                // are assigned rather than added because this is the start of the chunk.
                _speechSeconds = seconds;
                _elapsedSeconds = seconds;
                _silenceSeconds = 0;
                // A single frame at least MaxDurationSeconds long completes the chunk on the very
                // frame that started it.
                if (_elapsedSeconds >= _options.MaxDurationSeconds)
                {
                    IsComplete = true;
                    return VoiceActivityDecision.Complete;
                }
                return VoiceActivityDecision.SpeechStarted;
            }

            // Negative infinity is skipped because blending it in would drive the floor to
            // negative infinity permanently. Example: floor -70, alpha 0.05, frame -60 gives -70 *
            // 0.95 + -60 * 0.05 = -69.5.
            if (!float.IsNegativeInfinity(rmsDb))
            {
                NoiseFloorDb = NoiseFloorDb * (1 - _options.NoiseFloorAlpha) + rmsDb * _options.NoiseFloorAlpha;
            }
            return VoiceActivityDecision.WaitingForSpeech;
        }

        // From here on every frame adds to elapsed time, and loud frames reset the silence run.
        _elapsedSeconds += seconds;
        if (isLoud)
        {
            _speechSeconds += seconds;
            _silenceSeconds = 0;
            if (_elapsedSeconds >= _options.MaxDurationSeconds)
            {
                IsComplete = true;
                return VoiceActivityDecision.Complete;
            }
            return VoiceActivityDecision.Speech;
        }

        _silenceSeconds += seconds;
        // Silence ends the chunk either by reaching the maximum duration or by a silence run as
        // long as RequiredSilenceSeconds, which is recomputed on each silent frame.
        if (_elapsedSeconds >= _options.MaxDurationSeconds || _silenceSeconds >= RequiredSilenceSeconds())
        {
            IsComplete = true;
            return VoiceActivityDecision.Complete;
        }
        return VoiceActivityDecision.Silence;
    }

    public void Reset()
    {
        // NoiseFloorDb is left unchanged, so the adaptation carries over into the next chunk.
        HasDetectedSpeech = false;
        IsComplete = false;
        _elapsedSeconds = 0;
        _speechSeconds = 0;
        _silenceSeconds = 0;
    }

    /// <summary>
    /// The checks run in order and the first match wins. With the defaults: elapsed 65 s gives 0.1
    /// s; otherwise speech of 4 s gives 0.35 s, speech of 2 s gives 0.49 s, and less than 1.5 s of
    /// speech gives 0.7 s.
    /// </summary>
    private double RequiredSilenceSeconds()
    {
        if (_elapsedSeconds >= _options.SoftChunkDurationSeconds)
        {
            return _options.SoftSilenceSeconds;
        }
        if (_speechSeconds >= 3)
        {
            return _options.SilenceDurationSeconds * 0.5;
        }
        if (_speechSeconds >= 1.5)
        {
            return _options.SilenceDurationSeconds * 0.7;
        }
        return _options.SilenceDurationSeconds;
    }

    /// <summary>
    /// SilenceThresholdDb and InitialNoiseFloorDb are not range-checked. An alpha of 1 makes the
    /// floor equal the last quiet frame.
    /// </summary>
    private static void Validate(AdaptiveVoiceActivityOptions options)
    {
        if (options.SilenceDurationSeconds <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Silence duration must be positive.");
        }
        if (options.SoftChunkDurationSeconds <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Soft chunk duration must be positive.");
        }
        if (options.SoftSilenceSeconds <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Soft silence duration must be positive.");
        }
        if (options.MaxDurationSeconds <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Maximum duration must be positive.");
        }
        if (options.NoiseFloorMarginDb < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Noise-floor margin must not be negative.");
        }
        if (options.NoiseFloorAlpha is <= 0 or > 1)
        {
            throw new ArgumentOutOfRangeException(nameof(options), "Noise-floor alpha must be in (0, 1].");
        }
    }
}
