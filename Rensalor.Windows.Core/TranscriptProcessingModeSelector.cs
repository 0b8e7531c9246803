/*
 * Picks the Clean or Fast processing mode for a transcript. Every public overload funnels into
 * ChooseCore, first passing any caller-supplied minimum through
 * WindowsMinPostProcess.NormalizeSeconds. ChooseCore then applies the flag checks before the
 * duration comparison.
 */
using System;

namespace Rensalor.Windows.Core;

public static class TranscriptProcessingModeSelector
{
    /// <summary>
    /// Exposes WindowsMinPostProcess's default threshold to callers; the Choose overloads compare
    /// against their own normalized seconds instead of reading this field.
    /// </summary>
    public static readonly TimeSpan CleanThreshold = WindowsMinPostProcess.DefaultThreshold;

    /// <summary>
    /// Uses a 3-second minimum post-process duration.
    /// </summary>
    public static TranscriptProcessingMode Choose(TimeSpan duration, bool translationRequired = false) =>
        Choose(duration, WindowsMinPostProcess.DefaultSeconds, translationRequired);

    /// <summary>
    /// ChooseCore compares against the normalized whole-second value, never the raw argument.
    /// </summary>
    public static TranscriptProcessingMode Choose(
        TimeSpan duration,
        int minimumPostProcessSeconds,
        bool translationRequired = false,
        bool learnedCorrectionsPresent = false) =>
        ChooseCore(
            duration,
            WindowsMinPostProcess.NormalizeSeconds(minimumPostProcessSeconds),
            translationRequired,
            learnedCorrectionsPresent);

    /// <summary>
    /// TotalSeconds is a double, so a fractional minimum such as 2.5 s is handed to
    /// NormalizeSeconds to become the int ChooseCore requires.
    /// </summary>
    public static TranscriptProcessingMode Choose(
        TimeSpan duration,
        TimeSpan minimumPostProcessDuration,
        bool translationRequired = false,
        bool learnedCorrectionsPresent = false) =>
        ChooseCore(
            duration,
            WindowsMinPostProcess.NormalizeSeconds(minimumPostProcessDuration.TotalSeconds),
            translationRequired,
            learnedCorrectionsPresent);

    /// <summary>
    /// Translation or learned corrections always need the clean pass, whatever the duration.
    /// </summary>
    private static TranscriptProcessingMode ChooseCore(
        TimeSpan duration,
        int minimumPostProcessSeconds,
        bool translationRequired,
        bool learnedCorrectionsPresent)
    {
        // With a 3-second minimum, a 2.9 s recording yields Fast unless either flag is set.
        if (translationRequired || learnedCorrectionsPresent)
        {
            return TranscriptProcessingMode.Clean;
        }

        // The boundary is inclusive: a duration exactly equal to the normalized minimum is
        // cleaned.
        return duration >= TimeSpan.FromSeconds(minimumPostProcessSeconds)
            ? TranscriptProcessingMode.Clean
            : TranscriptProcessingMode.Fast;
    }
}
