using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Platform.Audio;

/// <summary>
/// Plays the short tones that mark the start and the stop of a recording on the default output.
/// A missing or failing output device is ignored, so the cues never throw.
/// </summary>
public static class WindowsRecordingCuePlayback
{
    private static readonly TimeSpan CueDuration = TimeSpan.FromMilliseconds(120);

    public static void TryPlayStart() => WindowsRecordingCue.TryPlay(WindowsRecordingCueKind.Start, Play);

    public static void TryPlayStop() => WindowsRecordingCue.TryPlay(WindowsRecordingCueKind.Stop, Play);

    private static void Play(WindowsRecordingCueKind kind)
    {
        // A higher tone opens the recording and a lower one closes it.
        var tone = new SignalGenerator(44_100, 1)
        {
            Type = SignalGeneratorType.Sin,
            Frequency = kind == WindowsRecordingCueKind.Start ? 880 : 660,
            Gain = 0.2,
        }.Take(CueDuration);
        var output = new WaveOutEvent();
        output.PlaybackStopped += (_, _) => output.Dispose();
        try
        {
            output.Init(tone.ToWaveProvider16());
            output.Play();
        }
        catch
        {
            output.Dispose();
            throw;
        }
    }
}
