// Stand-in for NAudio's Windows wave output, which needs a sound device. Play renders the whole
// sound at once; where the RENSALOR_SPEAKER_WAV setting (an environment variable) names a file,
// the sound is written there as a WAV, as if the speaker had been recorded.
namespace NAudio.Wave;

public sealed class WaveOutEvent : IWavePlayer
{
    public const string SpeakerWavSetting = "RENSALOR_SPEAKER_WAV";

    private IWaveProvider? _source;

    public float Volume { get; set; } = 1f;

    public PlaybackState PlaybackState { get; private set; } = PlaybackState.Stopped;

    public WaveFormat OutputWaveFormat => _source?.WaveFormat ?? new WaveFormat();

    public event EventHandler<StoppedEventArgs>? PlaybackStopped;

    public void Init(IWaveProvider waveProvider) => _source = waveProvider;

    public void Play()
    {
        var source = _source ?? throw new InvalidOperationException("Init must be called before Play.");
        PlaybackState = PlaybackState.Playing;
        var path = Environment.GetEnvironmentVariable(SpeakerWavSetting);
        using (var sink = string.IsNullOrWhiteSpace(path) ? Stream.Null : File.Create(path))
        using (var writer = new WaveFileWriter(sink, source.WaveFormat))
        {
            var buffer = new byte[source.WaveFormat.AverageBytesPerSecond / 10 + source.WaveFormat.BlockAlign];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                writer.Write(buffer, 0, read);
        }

        PlaybackState = PlaybackState.Stopped;
        Task.Run(() => PlaybackStopped?.Invoke(this, new StoppedEventArgs()));
    }

    public void Stop() => PlaybackState = PlaybackState.Stopped;

    public void Pause() => PlaybackState = PlaybackState.Paused;

    public void Dispose() => _source = null;
}
