/*
 * Builds and reads WAV files with the fixed 44-byte header for 16-bit mono PCM at 16 kHz.
 * WriteMono16Khz lays out the RIFF, fmt and data chunks at fixed offsets and then writes the
 * samples little-endian. ReadMono16KhzDuration accepts only that same fixed layout and works out
 * playing time from the data size. The two private helpers write and compare the four-character
 * chunk tags.
 */
using System.Buffers.Binary;

namespace Rensalor.Windows.Core.Audio;

public static class Pcm16WavWriter
{
    public const int TargetSampleRate = 16_000;
    public const short TargetChannels = 1;
    public const short BitsPerSample = 16;

    public static byte[] WriteMono16Khz(ReadOnlySpan<short> samples)
    {
        // Two bytes per sample, so 16,000 samples give 32,000 data bytes, which is one second of
        // audio.
        var dataBytes = samples.Length * 2;
        var output = new byte[44 + dataBytes];
        WriteAscii(output.AsSpan(0, 4), "RIFF");
        // The RIFF size counts everything after its own first 8 bytes: the 36 remaining header
        // bytes plus the data.
        BinaryPrimitives.WriteUInt32LittleEndian(output.AsSpan(4, 4), (uint)(36 + dataBytes));
        WriteAscii(output.AsSpan(8, 4), "WAVE");
        WriteAscii(output.AsSpan(12, 4), "fmt ");
        // A fmt chunk body of 16 bytes with format code 1 marks uncompressed PCM.
        BinaryPrimitives.WriteUInt32LittleEndian(output.AsSpan(16, 4), 16);
        BinaryPrimitives.WriteUInt16LittleEndian(output.AsSpan(20, 2), 1);
        BinaryPrimitives.WriteUInt16LittleEndian(output.AsSpan(22, 2), (ushort)TargetChannels);
        BinaryPrimitives.WriteUInt32LittleEndian(output.AsSpan(24, 4), TargetSampleRate);
        // Byte rate is 16,000 × 1 × 16 / 8 = 32,000, and the block align on the next line is 2
        // bytes per frame.
        BinaryPrimitives.WriteUInt32LittleEndian(output.AsSpan(28, 4), TargetSampleRate * TargetChannels * BitsPerSample / 8);
        BinaryPrimitives.WriteUInt16LittleEndian(output.AsSpan(32, 2), (ushort)(TargetChannels * BitsPerSample / 8));
        BinaryPrimitives.WriteUInt16LittleEndian(output.AsSpan(34, 2), (ushort)BitsPerSample);
        WriteAscii(output.AsSpan(36, 4), "data");
        BinaryPrimitives.WriteUInt32LittleEndian(output.AsSpan(40, 4), (uint)dataBytes);

        var pcm = output.AsSpan(44);
        for (var i = 0; i < samples.Length; i++) BinaryPrimitives.WriteInt16LittleEndian(pcm.Slice(i * 2, 2), samples[i]);
        return output;
    }

    public static TimeSpan ReadMono16KhzDuration(ReadOnlySpan<byte> wavAudio)
    {
        // Checks are made only at the fixed offsets this class writes, so a file with extra chunks
        // before "data" is rejected.
        if (wavAudio.Length < 44 ||
            !HasAscii(wavAudio[..4], "RIFF") ||
            !HasAscii(wavAudio.Slice(8, 4), "WAVE") ||
            !HasAscii(wavAudio.Slice(36, 4), "data") ||
            BinaryPrimitives.ReadUInt16LittleEndian(wavAudio.Slice(20, 2)) != 1 ||
            BinaryPrimitives.ReadUInt16LittleEndian(wavAudio.Slice(22, 2)) != TargetChannels ||
            BinaryPrimitives.ReadUInt32LittleEndian(wavAudio.Slice(24, 4)) != TargetSampleRate ||
            BinaryPrimitives.ReadUInt16LittleEndian(wavAudio.Slice(34, 2)) != BitsPerSample)
        {
            throw new InvalidDataException("Audio is not a supported mono 16 kHz PCM WAV.");
        }

        var dataBytes = BinaryPrimitives.ReadUInt32LittleEndian(wavAudio.Slice(40, 4));
        // Rejects a declared data size larger than the bytes present, or an odd size that would
        // split a sample.
        if (dataBytes > wavAudio.Length - 44 || dataBytes % 2 != 0)
            throw new InvalidDataException("WAV sample data is truncated or misaligned.");

        // For example, 32,000 data bytes are 16,000 samples, which gives 1.0 second.
        return TimeSpan.FromSeconds(dataBytes / 2.0 / TargetSampleRate);
    }

    private static void WriteAscii(Span<byte> destination, string value)
    {
        // Each char is cast straight to a byte, so only ASCII tags are written correctly.
        for (var i = 0; i < value.Length; i++) destination[i] = (byte)value[i];
    }

    private static bool HasAscii(ReadOnlySpan<byte> source, string value)
    {
        // Compares value.Length bytes, so source must be at least that long.
        for (var i = 0; i < value.Length; i++) if (source[i] != value[i]) return false;
        return true;
    }
}
