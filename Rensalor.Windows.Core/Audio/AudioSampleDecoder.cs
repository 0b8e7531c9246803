/*
 * Reads one little-endian sample at a byte offset and returns it as a float. A 32-bit IEEE float
 * sample is reinterpreted bit for bit, and integer PCM is divided by 2^(bits-1).
 */
using System.Buffers.Binary;

namespace Rensalor.Windows.Core.Audio;

public static class AudioSampleDecoder
{
    public static float Decode(ReadOnlySpan<byte> audio, int offset, int bitsPerSample, AudioSampleEncoding encoding)
    {
        int bytesPerSample = bitsPerSample / 8;
        // The check is written as offset > Length - bytesPerSample so that offset + bytesPerSample
        // cannot overflow. Widths under 8 bits give zero bytes and are rejected.
        if (offset < 0 || bytesPerSample <= 0 || offset > audio.Length - bytesPerSample)
        {
            throw new ArgumentOutOfRangeException(nameof(offset));
        }
        ReadOnlySpan<byte> sample = audio.Slice(offset, bytesPerSample);
        if (encoding == AudioSampleEncoding.IeeeFloat)
        {
            if (bitsPerSample != sizeof(float) * 8)
            {
                throw new NotSupportedException($"Unsupported floating-point sample width: {bitsPerSample} bits.");
            }
            return BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(sample));
        }

        // Example: a 16-bit value of -32768 gives -1.0 and 32767 gives about 0.99997, so positive
        // full scale stays just below 1.
        return bitsPerSample switch
        {
            16 => BinaryPrimitives.ReadInt16LittleEndian(sample) / 32768f,
            24 => ReadInt24LittleEndian(sample) / 8388608f,
            32 => BinaryPrimitives.ReadInt32LittleEndian(sample) / 2147483648f,
            _ => throw new NotSupportedException($"Unsupported PCM sample width: {bitsPerSample} bits.")
        };
    }

    private static int ReadInt24LittleEndian(ReadOnlySpan<byte> sample)
    {
        int value = sample[0] | (sample[1] << 8) | (sample[2] << 16);
        // Bit 23 is the sign bit. If it is set, the top byte is filled with ones; for example
        // 0xFFFFFF becomes -1.
        if ((value & 0x800000) != 0)
        {
            return value | unchecked((int)0xff000000);
        }
        return value;
    }
}
