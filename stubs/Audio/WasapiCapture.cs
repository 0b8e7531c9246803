// Stand-in for NAudio's WASAPI microphone capture, which needs a Windows audio device. It plays the
// WAV file named by the RENSALOR_MICROPHONE_WAV setting (an environment variable) as the
// microphone, in its own format, at real-time pace in 10 ms buffers, then silence until stopped.
// The format is handed on as a device hands it, so an extensible header gives a WaveFormatExtensible.
using System.Runtime.InteropServices;
using NAudio.Wave;

namespace NAudio.CoreAudioApi;

public sealed class WasapiCapture : IWaveIn
{
    public const string MicrophoneWavSetting = "RENSALOR_MICROPHONE_WAV";

    private readonly byte[] _audio;
    private CancellationTokenSource? _stop;

    public WasapiCapture()
    {
        var path = Environment.GetEnvironmentVariable(MicrophoneWavSetting);
        if (string.IsNullOrWhiteSpace(path))
            throw new InvalidOperationException($"No microphone: set {MicrophoneWavSetting} to a WAV file.");

        using var reader = new WaveFileReader(path);
        var format = WaveFormat.MarshalToPtr(reader.WaveFormat);
        try
        {
            WaveFormat = WaveFormat.MarshalFromPtr(format);
        }
        finally
        {
            Marshal.FreeHGlobal(format);
        }

        _audio = new byte[reader.Length];
        reader.ReadExactly(_audio);
    }

    public WaveFormat WaveFormat { get; set; }

    public event EventHandler<WaveInEventArgs>? DataAvailable;

    public event EventHandler<StoppedEventArgs>? RecordingStopped;

    public void StartRecording()
    {
        if (_stop is not null) throw new InvalidOperationException("Already recording.");
        _stop = new CancellationTokenSource();
        var stop = _stop.Token;
        _ = Task.Run(async () =>
        {
            var frameBytes = Math.Max(WaveFormat.BlockAlign, WaveFormat.AverageBytesPerSecond / 100 / WaveFormat.BlockAlign * WaveFormat.BlockAlign);
            var silence = new byte[frameBytes];
            var clock = System.Diagnostics.Stopwatch.StartNew();
            Exception? failure = null;
            try
            {
                for (var frame = 0L; !stop.IsCancellationRequested; frame++)
                {
                    var due = TimeSpan.FromMilliseconds(frame * 10) - clock.Elapsed;
                    if (due > TimeSpan.Zero) await Task.Delay(due, stop);

                    var offset = frame * frameBytes;
                    var buffer = offset < _audio.Length
                        ? _audio.AsSpan((int)offset, (int)Math.Min(frameBytes, _audio.Length - offset)).ToArray()
                        : silence;
                    DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, buffer.Length));
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                failure = exception;
            }

            RecordingStopped?.Invoke(this, new StoppedEventArgs(failure));
        });
    }

    public void StopRecording() => _stop?.Cancel();

    public void Dispose() => _stop?.Cancel();
}
