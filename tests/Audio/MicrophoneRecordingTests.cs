/*
 * Exercises WasapiMicrophoneRecorder, the output-silence lease and the recording cues. The capture
 * reads the WAV file named by the WasapiCapture.MicrophoneWavSetting environment variable, and
 * sound that is played goes to the file named by WaveOutEvent.SpeakerWavSetting, which the tests
 * read back. MicrophoneWav builds the input timeline, and the speaker volume is set and checked
 * through the default render endpoint. Environment variables and the endpoint volume stay as a
 * test leaves them, so each test sets what it relies on first.
 */
using NAudio.CoreAudioApi;
using NAudio.Wave;
using Rensalor.Windows.Core.Audio;
using Rensalor.Windows.Platform.Audio;

namespace Rensalor.Windows.Tests.Audio;

/// <summary>Runs against the device stand-ins, whose settings are process-wide, so one class holds them all.</summary>
public class MicrophoneRecordingTests
{
    /// <summary>
    /// Builds a new enumerator on every read, so each access sees the current volume of the default
    /// render endpoint.
    /// </summary>
    private static AudioEndpointVolume Speakers => new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia).AudioEndpointVolume;

    /// <summary>48 kHz stereo float with an extensible header, as WASAPI delivers: speech-like bursts between silences.</summary>
    private static string MicrophoneWav(params (double Seconds, bool Speech)[] parts)
    {
        var path = Path.Combine(Path.GetTempPath(), $"microphone-{Guid.NewGuid():N}.wav");
        using var writer = new WaveFileWriter(path, new WaveFormatExtensible(48_000, 32, 2));
        // The fixed seed keeps the noise, and so the measured levels, the same on every run.
        var random = new Random(7);
        foreach (var (seconds, speech) in parts)
        {
            for (var i = 0; i < (int)(seconds * 48_000); i++)
            {
                var t = i / 48_000.0;
                // Speech is a 220 Hz tone of amplitude 0.3 whose loudness swings at 4 Hz between
                // 0.2 and 1.0 of that (0.06 to 0.3), plus up to 0.02 of noise; silence is exact
                // zero.
                var sample = speech ? (float)(0.3 * Math.Sin(2 * Math.PI * 220 * t) * (0.6 + 0.4 * Math.Sin(2 * Math.PI * 4 * t)) + 0.02 * random.NextDouble()) : 0f;
                // WriteSample writes 32-bit extensible samples as integers, so the float bytes go in as they are.
                writer.Write(BitConverter.GetBytes(sample));
                // The same value again fills the right channel, so both channels match.
                writer.Write(BitConverter.GetBytes(sample));
            }
        }

        return path;
    }

    [Fact]
    public async Task RecordsSpeechAsMono16KhzChunksWithOutputSilencedAndCuesPlayed()
    {
        // Timeline: 0.3 s silence, 0.6 s speech, 1.0 s silence, 0.6 s speech and 1.2 s silence,
        // 3.7 s in all, inside the 4 s before the stop token fires.
        Environment.SetEnvironmentVariable(WasapiCapture.MicrophoneWavSetting, MicrophoneWav((0.3, false), (0.6, true), (1.0, false), (0.6, true), (1.2, false)));
        var speaker = Path.Combine(Path.GetTempPath(), $"speaker-{Guid.NewGuid():N}.wav");
        Environment.SetEnvironmentVariable(WaveOutEvent.SpeakerWavSetting, speaker);
        // A known starting volume, so the test can check that it is 0 during recording and back at
        // 0.6 afterwards.
        Speakers.MasterVolumeLevelScalar = 0.6f;
        var levels = new List<float>();
        var volumeWhileRecording = new List<float>();
        using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(4));

        var chunks = new List<RecordedAudio>();
        var options = new VoiceRecordingOptions { PreRoll = TimeSpan.FromMilliseconds(200) };
        await foreach (var chunk in new WasapiMicrophoneRecorder().RecordChunksAsync(options, stop.Token, level => levels.Add(level)))
        {
            volumeWhileRecording.Add(Speakers.MasterVolumeLevelScalar);
            chunks.Add(chunk);
        }

        // Each speech burst must become exactly one chunk, and each chunk's reported duration must
        // match its WAV data.
        Assert.Equal(2, chunks.Count);
        Assert.All(chunks, chunk => Assert.Equal(chunk.Duration, Pcm16WavWriter.ReadMono16KhzDuration(chunk.WavAudio)));
        // Each chunk holds its burst, the pre-roll before it and the silence that closed it.
        Assert.All(chunks, chunk => Assert.InRange(chunk.Duration.TotalSeconds, 0.6 + 0.2, 0.6 + 0.2 + 0.8));
        // Speech must reach above -20 dBFS, and the all-zero silences must read as negative
        // infinity.
        Assert.Contains(levels, level => level > -20);
        Assert.Contains(levels, float.IsNegativeInfinity);
        Assert.All(volumeWhileRecording, volume => Assert.Equal(0f, volume));
        Assert.Equal(0.6f, Speakers.MasterVolumeLevelScalar);
        // The last sound played is the stop cue.
        using var cue = new WaveFileReader(speaker);
        Assert.InRange(cue.TotalTime.TotalMilliseconds, 100, 140);
    }

    [Fact]
    public async Task RefusedOptionsFailTheRecordingInsteadOfHangingIt()
    {
        // A negative pre-roll is refused before recording starts, and the error must surface from
        // the enumeration.
        var options = new VoiceRecordingOptions { PreRoll = TimeSpan.FromMilliseconds(-1) };
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(async () =>
        {
            await foreach (var _ in new WasapiMicrophoneRecorder().RecordChunksAsync(options, CancellationToken.None)) { }
        });

        // The detector refuses this one once the microphone is open.
        Environment.SetEnvironmentVariable(WasapiCapture.MicrophoneWavSetting, MicrophoneWav((0.5, false)));
        options = new VoiceRecordingOptions { VoiceActivity = new AdaptiveVoiceActivityOptions { NoiseFloorAlpha = 0 } };
        using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(1));
        // WaitAsync turns a hang into a failure after 10 s instead of blocking the run, and the 1
        // s stop token ends the recording if the error never comes.
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(async () =>
        {
            await foreach (var _ in new WasapiMicrophoneRecorder().RecordChunksAsync(options, stop.Token)) { }
        }).WaitAsync(TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task NestedSilencingRestoresTheFirstVolumeOnlyWhenTheNewestLeaseEnds()
    {
        Speakers.MasterVolumeLevelScalar = 0.8f;
        // Two leases taken in turn; the volume to restore is the 0.8 that was in place before the
        // first one.
        var first = WindowsOutputSilenceController.TryAcquire();
        var second = WindowsOutputSilenceController.TryAcquire();
        Assert.Equal(0f, Speakers.MasterVolumeLevelScalar);

        await first!.DisposeAsync();
        // Ending the older lease while a newer one is still held keeps the output silent.
        Assert.Equal(0f, Speakers.MasterVolumeLevelScalar);
        await second!.DisposeAsync();
        Assert.Equal(0.8f, Speakers.MasterVolumeLevelScalar);

        // With the output muted there is nothing to silence, and TryAcquire gives null.
        Speakers.Mute = true;
        Assert.Null(WindowsOutputSilenceController.TryAcquire());
        Speakers.Mute = false;
    }

    [Fact]
    public void CuesAreDistinctTonesAndNeverThrowWithoutAnOutput()
    {
        var speaker = Path.Combine(Path.GetTempPath(), $"speaker-{Guid.NewGuid():N}.wav");
        Environment.SetEnvironmentVariable(WaveOutEvent.SpeakerWavSetting, speaker);
        WindowsRecordingCuePlayback.TryPlayStart();
        var start = ZeroCrossingsPerSecond(speaker);
        WindowsRecordingCuePlayback.TryPlayStop();
        var stop = ZeroCrossingsPerSecond(speaker);

        // A pure tone crosses zero twice per cycle, so the start cue at 880 Hz gives about 1760
        // crossings per second and the stop cue at 660 Hz about 1320, each within 40.
        Assert.InRange(start, 2 * 880 - 40, 2 * 880 + 40);
        Assert.InRange(stop, 2 * 660 - 40, 2 * 660 + 40);

        // The folder does not exist, so playback cannot write its file; the call must still return
        // without throwing.
        Environment.SetEnvironmentVariable(WaveOutEvent.SpeakerWavSetting, "/no/such/folder/cue.wav");
        WindowsRecordingCuePlayback.TryPlayStart();
    }

    /// <summary>
    /// Counts sign changes per second in the first channel only. A step into an exact zero is not
    /// counted, so the run +, 0, - counts once, on the step from 0 to -.
    /// </summary>
    private static double ZeroCrossingsPerSecond(string path)
    {
        using var reader = new WaveFileReader(path);
        var samples = new List<float>();
        var frame = reader.ReadNextSampleFrame();
        for (; frame is not null; frame = reader.ReadNextSampleFrame()) samples.Add(frame[0]);
        var crossings = samples.Zip(samples.Skip(1)).Count(pair => Math.Sign(pair.First) != Math.Sign(pair.Second) && pair.Second != 0);
        return crossings / reader.TotalTime.TotalSeconds;
    }
}
