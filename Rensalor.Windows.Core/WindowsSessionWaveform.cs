/*
 * Keeps a rolling history of at most 200 microphone level readings for one recording, along with
 * the latest reading and the silence threshold. Begin resets the history and starts recording,
 * Observe appends readings only while recording, End stops accepting them, and Snapshot copies the
 * current state into a presentation record.
 */
namespace Rensalor.Windows.Core;

public sealed record WindowsSessionWaveformPresentation(
    IReadOnlyList<float> Samples,
    float SilenceThresholdDb,
    float? CurrentRmsDb,
    bool IsRecording)
{
    public bool HasSamples => Samples.Count > 0;
}

/// <summary>
/// Bounded recorder-input level history. Values are stored as microphone RMS
/// decibels clamped to -60..0 dB.
/// </summary>
public sealed class WindowsSessionWaveform
{
    public const int Capacity = 200;
    public const float MinimumDb = -60.0f;
    public const float MaximumDb = 0.0f;

    private readonly Queue<float> _samples = new(Capacity);
    private float _silenceThresholdDb = -55.0f;
    private float? _currentRmsDb;

    public bool IsRecording { get; private set; }

    public void Begin(float silenceThresholdDb)
    {
        _samples.Clear();
        _currentRmsDb = null;
        _silenceThresholdDb = Normalize(silenceThresholdDb);
        IsRecording = true;
    }

    public bool Observe(float rmsDecibels)
    {
        // Negative infinity is not rejected here; Normalize clamps it to -60 dB. NaN and positive
        // infinity return false and leave the history unchanged.
        if (!IsRecording || float.IsNaN(rmsDecibels) || float.IsPositiveInfinity(rmsDecibels))
        {
            return false;
        }

        var normalized = Normalize(rmsDecibels);
        // When the queue is full, the oldest reading is dropped so the count stays at 200; the
        // 201st reading evicts the first one.
        if (_samples.Count == Capacity)
        {
            _samples.Dequeue();
        }
        _samples.Enqueue(normalized);
        _currentRmsDb = normalized;
        return true;
    }

    public void End()
    {
        IsRecording = false;
    }

    public void Clear()
    {
        _samples.Clear();
        _currentRmsDb = null;
        // Restores the same default threshold that the field initializer sets.
        _silenceThresholdDb = -55.0f;
        IsRecording = false;
    }

    public WindowsSessionWaveformPresentation Snapshot()
    {
        // ToArray copies the queue, so later Observe calls do not change a snapshot that was
        // already returned.
        var samples = Array.AsReadOnly(_samples.ToArray());
        return new WindowsSessionWaveformPresentation(
            samples,
            _silenceThresholdDb,
            _currentRmsDb,
            IsRecording);
    }

    /// <summary>
    /// For example, -75 becomes -60, 3 becomes 0, and NaN becomes -60.
    /// </summary>
    public static float Normalize(float rmsDecibels)
    {
        if (float.IsNaN(rmsDecibels) || float.IsPositiveInfinity(rmsDecibels))
        {
            return MinimumDb;
        }
        return Math.Clamp(rmsDecibels, MinimumDb, MaximumDb);
    }
}
