/*
 * Checks that overlapping chunk transcripts are stitched into one text without repeating the words
 * they share. It also checks that the processing mode turns from Fast to Clean at a duration
 * threshold, or whenever translation is needed.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TranscriptMergeTests
{
    [Fact]
    public void MergesChunksAndChoosesTheProcessingMode()
    {
        // Blank chunks are skipped. The overlapping words and the exact duplicate last chunk each
        // appear only once.
        var merged = TranscriptMerger.Merge(["Hello there, this is a test", "  ", "this is a test of the merger", "and it works well today", "and it works well today"]);

        Assert.Equal("Hello there, this is a test of the merger and it works well today", string.Join(' ', merged));
        Assert.Equal(TranscriptProcessingMode.Fast, TranscriptProcessingModeSelector.Choose(TimeSpan.FromSeconds(2.9)));
        // At the 3-second default, 3 seconds already counts as Clean, while 2.9 stays Fast.
        Assert.Equal(TranscriptProcessingMode.Clean, TranscriptProcessingModeSelector.Choose(TimeSpan.FromSeconds(3)));
        Assert.Equal(TranscriptProcessingMode.Clean, TranscriptProcessingModeSelector.Choose(TimeSpan.FromSeconds(1), 5, translationRequired: true));
    }

    [Fact]
    public void MinimumPostProcessSecondsAreNormalizedLikeTheOtherAudioSettings()
    {
        Assert.Equal(TimeSpan.FromSeconds(3), WindowsMinPostProcess.DefaultThreshold);
        Assert.Equal(3, WindowsMinPostProcess.NormalizeSeconds(double.NaN));
        Assert.Equal(WindowsMinPostProcess.MaximumSeconds, WindowsMinPostProcess.NormalizeSeconds(500));
        Assert.Equal(WindowsMinPostProcess.MinimumSeconds, WindowsMinPostProcess.NormalizeSeconds(-4));
        // 4.5 becomes the whole number 5.
        Assert.Equal(5, WindowsMinPostProcess.NormalizeSeconds(4.5));
        // An out-of-range stored value is clamped, so a long minimum still lets long recordings be cleaned.
        Assert.Equal(TranscriptProcessingMode.Fast, TranscriptProcessingModeSelector.Choose(TimeSpan.FromSeconds(9), 60));
        // 9 seconds stays Fast and 10 is Clean, so the clamped minimum sits at 10 seconds.
        Assert.Equal(TranscriptProcessingMode.Clean, TranscriptProcessingModeSelector.Choose(TimeSpan.FromSeconds(10), 60));
    }
}
