/*
 * Aggregates accuracy totals, clamping each count to at least zero and WordsChanged to at most
 * TotalWords. Unlike a sample, its AccuracyPercentage stays nullable and passes through whatever
 * WindowsAccuracyMath returns.
 */
using System;

namespace Rensalor.Windows.Core;

public readonly record struct WindowsAccuracySummary
{
    public WindowsAccuracySummary(int sampleCount, long totalWords, long wordsChanged, int perfectSamples)
    {
        SampleCount = Math.Max(sampleCount, 0);
        TotalWords = Math.Max(totalWords, 0);
        WordsChanged = Math.Min(Math.Max(wordsChanged, 0), TotalWords);
        PerfectSamples = Math.Max(perfectSamples, 0);
    }

    public int SampleCount { get; }

    public long TotalWords { get; }

    public long WordsChanged { get; }

    public int PerfectSamples { get; }

    public int? AccuracyPercentage => WindowsAccuracyMath.Percentage(TotalWords, WordsChanged);
}
