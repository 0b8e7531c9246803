/*
 * Tests how captured audio becomes upload chunks. VoiceChunkAssembler groups frames into chunks
 * with pre-roll and a byte ceiling. AdaptiveVoiceActivityDetector decides when speech starts and
 * ends against a moving noise floor. The sample decoder and WAV writer convert raw samples. Each
 * test frame carries one byte equal to its index, so a chunk's bytes show exactly which frames it
 * holds.
 */
using Rensalor.Windows.Core.Audio;

namespace Rensalor.Windows.Tests.Core;

public class VoiceChunkingTests
{
    /// <summary>
    /// Every frame lasts 100 ms, so seven frames make 0.7 s.
    /// </summary>
    private static readonly TimeSpan Frame = TimeSpan.FromMilliseconds(100);

    /// <summary>Feeds one-byte frames tagged with their index; returns the chunks as tag lists.</summary>
    private static List<byte[]> Assemble(VoiceChunkAssembler assembler, params float[] levels)
    {
        var chunks = new List<byte[]>();
        for (var i = 0; i < levels.Length; i++)
            if (assembler.Process(new CapturedPcmFrame([(byte)i], levels[i], Frame)) is { } chunk) chunks.Add(chunk);
        // Flush hands back whatever is still buffered at the end.
        if (assembler.Flush() is { } tail) chunks.Add(tail);
        return chunks;
    }

    [Fact]
    public void SpeechBetweenSilencesBecomesChunksWithPreRoll()
    {
        const float quiet = float.NegativeInfinity, loud = -20f;
        // Frames 0–3 are silent, 4–6 are speech, 7–15 are silent, 16 is speech and 17 is silent.
        float[] levels = [quiet, quiet, quiet, quiet, loud, loud, loud, quiet, quiet, quiet, quiet, quiet, quiet, quiet, quiet, quiet, loud, quiet];

        // One-byte frames never reach 1,000 bytes, so only silence closes chunks here; the 200 ms
        // pre-roll keeps frames 2 and 3.
        var chunks = Assemble(new VoiceChunkAssembler(1_000, preRoll: TimeSpan.FromMilliseconds(200)), levels);

        // Two frames of pre-roll, the speech, and 0.7 s of silence close the first chunk; the
        // second is the flushed tail.
        Assert.Equal([2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13], chunks[0].Select(tag => (int)tag));
        // Frames 14 and 15 are pre-roll for the speech at frame 16, and frame 17 is still buffered
        // when Flush runs.
        Assert.Equal([14, 15, 16, 17], chunks[1].Select(tag => (int)tag));
        Assert.Equal(2, chunks.Count);
    }

    [Fact]
    public void ByteCeilingSplitsLongSpeechAndSilenceAloneGivesNothing()
    {
        // With a 3-byte ceiling and no pre-roll, five loud frames split into 3 bytes, then 2 bytes
        // from Flush.
        var split = Assemble(new VoiceChunkAssembler(3, preRoll: TimeSpan.Zero), -20f, -20f, -20f, -20f, -20f);
        Assert.Equal([3, 2], split.Select(chunk => chunk.Length));
        // Levels that never cross the threshold give no chunk, not even from Flush.
        Assert.Empty(Assemble(new VoiceChunkAssembler(100), float.NegativeInfinity, -90f, -80f));
        // A negative pre-roll is rejected at construction.
        Assert.Throws<ArgumentOutOfRangeException>(() => new VoiceChunkAssembler(100, preRoll: TimeSpan.FromMilliseconds(-1)));
    }

    [Fact]
    public void DetectorShortensTheClosingSilenceAfterLongSpeechAndFollowsTheNoiseFloor()
    {
        var detector = new AdaptiveVoiceActivityDetector();
        // Thirty 100 ms frames make 3 s of speech.
        for (var i = 0; i < 30; i++) detector.Process(-20f, Frame);
        // After 3 s of speech, half the 0.7 s silence closes the chunk.
        Assert.Equal(VoiceActivityDecision.Silence, detector.Process(-90f, TimeSpan.FromMilliseconds(300)));
        Assert.Equal(VoiceActivityDecision.Complete, detector.Process(-90f, TimeSpan.FromMilliseconds(50)));
        // After Complete, the detector refuses further frames.
        Assert.Throws<InvalidOperationException>(() => detector.Process(-20f, Frame));

        var noisy = new AdaptiveVoiceActivityDetector();
        // Digital silence from a muted input is kept out of the average.
        noisy.Process(float.NegativeInfinity, Frame);
        // 200 frames at -56 dB, 20 s in all, never cross the threshold.
        for (var i = 0; i < 200; i++) Assert.Equal(VoiceActivityDecision.WaitingForSpeech, noisy.Process(-56f, Frame));
        // The floor has risen to -56 dB, so the threshold sits 8 dB above it.
        Assert.InRange(noisy.EffectiveSilenceThresholdDb, -48.1f, -47.9f);
        // -50 dB is below the roughly -48 dB threshold; -45 dB is above it and starts speech.
        Assert.Equal(VoiceActivityDecision.WaitingForSpeech, noisy.Process(-50f, Frame));
        Assert.Equal(VoiceActivityDecision.SpeechStarted, noisy.Process(-45f, Frame));
    }

    [Fact]
    public void SamplesDecodeAndWavRoundTripsItsDuration()
    {
        // These three little-endian bytes form the most negative 24-bit value, which decodes to
        // -1.
        Assert.Equal(-1f, AudioSampleDecoder.Decode([0x00, 0x00, 0x80], 0, 24, AudioSampleEncoding.PcmInteger));
        // Offset 1 skips the first byte, so 0x4000 is read as a 16-bit sample at half of full
        // scale.
        Assert.Equal(0.5f, AudioSampleDecoder.Decode([0xFF, 0x00, 0x40], 1, 16, AudioSampleEncoding.PcmInteger));
        Assert.Equal(0.25f, AudioSampleDecoder.Decode(BitConverter.GetBytes(0.25f), 0, 32, AudioSampleEncoding.IeeeFloat));
        // A 64-bit float width is refused.
        Assert.Throws<NotSupportedException>(() => AudioSampleDecoder.Decode(new byte[8], 0, 64, AudioSampleEncoding.IeeeFloat));

        // 8,000 samples at 16 kHz last half a second.
        var wav = Pcm16WavWriter.WriteMono16Khz(new short[8_000]);
        Assert.Equal(TimeSpan.FromSeconds(0.5), Pcm16WavWriter.ReadMono16KhzDuration(wav));
        // Offset 24 of a standard WAV header is the sample-rate field, so the changed value fails
        // the 16 kHz check.
        wav[24] = 0x44;
        Assert.Throws<InvalidDataException>(() => Pcm16WavWriter.ReadMono16KhzDuration(wav));
    }
}
