using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Rensalor.Windows.Core.Audio;

namespace Rensalor.Windows.Platform.Audio;

/// <summary>
/// Turns native capture buffers (PCM 16/24/32-bit or 32-bit float, any channel count and rate)
/// into the mono 16 kHz PCM WAV that transcription takes, and measures their level.
/// </summary>
public static class Pcm16MonoWavConverter
{
    /// <summary>
    /// RMS level over every sample of the buffer in dBFS, negative infinity for digital silence,
    /// and the buffer's duration at the native rate. A trailing partial frame is ignored.
    /// </summary>
    public static (float Level, TimeSpan Duration) MeasureLevel(byte[] nativePcm, WaveFormat waveFormat)
    {
        ArgumentNullException.ThrowIfNull(nativePcm);
        ArgumentNullException.ThrowIfNull(waveFormat);

        var mono = DecodeMono(nativePcm, waveFormat, out var sumOfSquares, out var sampleCount);
        var duration = TimeSpan.FromSeconds(mono.Length / (double)waveFormat.SampleRate);
        if (sampleCount == 0 || sumOfSquares <= 0)
            return (float.NegativeInfinity, duration);

        var level = (float)(10 * Math.Log10(sumOfSquares / sampleCount));
        return (float.IsNaN(level) ? float.NegativeInfinity : level, duration);
    }

    /// <summary>
    /// Averages the channels, resamples to 16 kHz and writes 16-bit PCM, clipping at full scale.
    /// </summary>
    public static byte[] ConvertToMono16KhzWav(byte[] nativePcm, WaveFormat waveFormat)
    {
        ArgumentNullException.ThrowIfNull(nativePcm);
        ArgumentNullException.ThrowIfNull(waveFormat);

        var mono = DecodeMono(nativePcm, waveFormat, out _, out _);
        var resampled = waveFormat.SampleRate == Pcm16WavWriter.TargetSampleRate
            ? mono
            : Resample(mono, waveFormat.SampleRate);

        var samples = new short[resampled.Length];
        for (var i = 0; i < resampled.Length; i++)
            samples[i] = (short)Math.Clamp(Math.Round(resampled[i] * 32768f), short.MinValue, short.MaxValue);
        return Pcm16WavWriter.WriteMono16Khz(samples);
    }

    private static float[] DecodeMono(byte[] nativePcm, WaveFormat waveFormat, out double sumOfSquares, out long sampleCount)
    {
        // WASAPI hands out extensible formats; their standard form names PCM or float directly.
        var format = waveFormat.AsStandardWaveFormat();
        var encoding = format.Encoding switch
        {
            WaveFormatEncoding.Pcm => AudioSampleEncoding.PcmInteger,
            WaveFormatEncoding.IeeeFloat => AudioSampleEncoding.IeeeFloat,
            _ => throw new NotSupportedException($"Unsupported capture encoding: {format.Encoding}.")
        };
        var channels = Math.Max(1, format.Channels);
        var bytesPerSample = format.BitsPerSample / 8;
        var blockAlign = Math.Max(1, channels * bytesPerSample);
        var frames = nativePcm.Length / blockAlign;

        var mono = new float[frames];
        sumOfSquares = 0;
        sampleCount = (long)frames * channels;
        for (var frame = 0; frame < frames; frame++)
        {
            var sum = 0f;
            for (var channel = 0; channel < channels; channel++)
            {
                var sample = AudioSampleDecoder.Decode(nativePcm, frame * blockAlign + channel * bytesPerSample, format.BitsPerSample, encoding);
                if (!float.IsFinite(sample)) sample = 0;
                sum += sample;
                sumOfSquares += (double)sample * sample;
            }

            mono[frame] = sum / channels;
        }

        return mono;
    }

    private static float[] Resample(float[] mono, int sampleRate)
    {
        var bytes = new byte[mono.Length * sizeof(float)];
        Buffer.BlockCopy(mono, 0, bytes, 0, bytes.Length);
        var source = new RawSourceWaveStream(bytes, 0, bytes.Length, WaveFormat.CreateIeeeFloatWaveFormat(sampleRate, 1));
        var resampler = new WdlResamplingSampleProvider(source.ToSampleProvider(), Pcm16WavWriter.TargetSampleRate);

        var expected = (int)((long)mono.Length * Pcm16WavWriter.TargetSampleRate / sampleRate);
        var output = new List<float>(expected + 64);
        var buffer = new float[4096];
        int read;
        while ((read = resampler.Read(buffer, 0, buffer.Length)) > 0)
            output.AddRange(buffer.AsSpan(0, read));
        // The resampler's filter holds back a short tail; the output keeps the input's duration.
        while (output.Count < expected) output.Add(0f);
        return output.Count > expected ? output.GetRange(0, expected).ToArray() : output.ToArray();
    }
}
