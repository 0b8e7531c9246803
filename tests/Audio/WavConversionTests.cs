/*
 * Checks Pcm16MonoWavConverter, which turns raw capture buffers of a given WaveFormat into 16-bit
 * mono 16 kHz WAV bytes and measures their level. The inputs are small and built by hand, so their
 * expected samples, durations and dBFS values can be worked out exactly.
 */
using System.Buffers.Binary;
using NAudio.Wave;
using Rensalor.Windows.Core.Audio;
using Rensalor.Windows.Platform.Audio;

namespace Rensalor.Windows.Tests.Audio;

public class WavConversionTests
{
    private static short[] Samples(byte[] wav)
    {
        // Skips a 44-byte header and reads the rest as little-endian 16-bit samples.
        var data = wav.AsSpan(44);
        var samples = new short[data.Length / 2];
        for (var i = 0; i < samples.Length; i++) samples[i] = BinaryPrimitives.ReadInt16LittleEndian(data.Slice(i * 2));
        return samples;
    }

    private static byte[] Floats(params float[] values)
    {
        var bytes = new byte[values.Length * 4];
        Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
        return bytes;
    }

    [Fact]
    public void Mono16KhzPcmPassesThroughUnchanged()
    {
        // As little-endian pairs, 0x4000 is 16384, 0xC000 is -16384 and 0x7FFF is 32767.
        var pcm = new byte[] { 0x00, 0x40, 0x00, 0xC0, 0xFF, 0x7F };
        var wav = Pcm16MonoWavConverter.ConvertToMono16KhzWav(pcm, new WaveFormat(16_000, 16, 1));
        Assert.Equal(new short[] { 16384, -16384, 32767 }, Samples(wav));
    }

    [Fact]
    public void StereoFloatIsAveragedToMonoAndResampledTo16Khz()
    {
        // 4800 stereo frames at 48 kHz last 0.1 s, which becomes 1600 samples at 16 kHz.
        var frames = Enumerable.Range(0, 4800).SelectMany(_ => new[] { 0.5f, 0.3f }).ToArray();
        var wav = Pcm16MonoWavConverter.ConvertToMono16KhzWav(Floats(frames), WaveFormat.CreateIeeeFloatWaveFormat(48_000, 2));

        Assert.Equal(TimeSpan.FromSeconds(0.1), Pcm16WavWriter.ReadMono16KhzDuration(wav));
        // The mono value is (0.5 + 0.3) / 2 = 0.4, about 13107 as a 16-bit sample; only the middle
        // 1200 of the 1600 samples are checked.
        var middle = Samples(wav)[200..1400];
        Assert.All(middle, sample => Assert.InRange(sample, 13000, 13250));
        // Opposite channels cancel out.
        var opposite = Pcm16MonoWavConverter.ConvertToMono16KhzWav(Floats(0.5f, -0.5f, 0.25f, -0.25f), WaveFormat.CreateIeeeFloatWaveFormat(16_000, 2));
        Assert.Equal(new short[] { 0, 0 }, Samples(opposite));
    }

    [Fact]
    public void ExtensibleFormatsAndOverloadedFloatsAreHandled()
    {
        var extensible = new WaveFormatExtensible(16_000, 32, 1);
        var wav = Pcm16MonoWavConverter.ConvertToMono16KhzWav(Floats(1.5f, -2f, float.NaN), extensible);
        // The 32-bit extensible data is read as float: 1.5 clips to 32767, -2 clips to -32768 and
        // NaN becomes 0.
        Assert.Equal(new short[] { 32767, short.MinValue, 0 }, Samples(wav));

        // 44,100 zero 24-bit samples, which is one second at 44.1 kHz.
        var pcm24 = new byte[44_100 * 3];
        Assert.Equal(TimeSpan.FromSeconds(1), Pcm16WavWriter.ReadMono16KhzDuration(
            Pcm16MonoWavConverter.ConvertToMono16KhzWav(pcm24, new WaveFormat(44_100, 24, 1))));
    }

    [Fact]
    public void LevelIsRmsInDbfsWithSilenceAtNegativeInfinity()
    {
        // Alternating ±1 has an RMS of 1, which is 0 dBFS; four floats in stereo are two frames,
        // or 2/8000 s.
        var (fullScale, duration) = Pcm16MonoWavConverter.MeasureLevel(Floats(1f, -1f, 1f, -1f), WaveFormat.CreateIeeeFloatWaveFormat(8_000, 2));
        Assert.Equal(0f, fullScale, 3);
        Assert.Equal(TimeSpan.FromSeconds(2 / 8000.0), duration);
        var (half, _) = Pcm16MonoWavConverter.MeasureLevel(Floats(0.5f, -0.5f), WaveFormat.CreateIeeeFloatWaveFormat(8_000, 1));
        // An RMS of 0.5 gives 20·log10(0.5) ≈ -6.02 dB.
        Assert.Equal(-6.02f, half, 2);
        // 3201 bytes hold 1600 whole 16-bit samples, 0.1 s at 16 kHz, with the odd byte left over;
        // all zeros give negative infinity.
        var (silence, silenceDuration) = Pcm16MonoWavConverter.MeasureLevel(new byte[3_201], new WaveFormat(16_000, 16, 1));
        Assert.True(float.IsNegativeInfinity(silence));
        Assert.Equal(TimeSpan.FromSeconds(0.1), silenceDuration);
    }
}
