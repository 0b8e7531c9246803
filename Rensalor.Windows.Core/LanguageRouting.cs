namespace Rensalor.Windows.Core;

/// <summary>
/// Pure speech-language routing rules shared by the tray's send paths
/// (<see cref="IDictationSendPolicy" /> snapshot captures, <c>TextActionStream</c>
/// streaming/non-streaming helpers, <c>DictationController.ProcessSamplesAsync</c>) so the
/// exact normalised language comparisons and the QuickCaption target-language fallback live in
/// ONE tested place instead of being duplicated verbatim across several files — matching macOS's
/// <c>TextActionMenu.swift</c> static helpers
/// (<c>shouldTranslatePastedDictationLocally</c>, <c>textActionTargetLanguage</c>). Kept
/// free of stream/FFI/UI dependencies so it is unit-testable with no mocks.
/// </summary>
public static class LanguageRouting
{
    /// <summary>
    /// Whether locally spoken audio should route through the translation endpoint (rather than the
    /// plain transcription endpoint) because the output language differs from the spoken
    /// language. A same-language pair produces an empty transcript on the translation surfaces,
    /// so it stays on the transcription path; only an explicit (non-auto) speaking language equal
    /// to the output language is kept off the translation path.
    /// </summary>
    public static bool ShouldTranslateDictation(
        string speakingLanguage,
        string outputLanguage,
        bool translationEnabled)
    {
        // "same" or a blank output language means no translation, whatever the speaking language
        // is.
        if (!translationEnabled || string.IsNullOrWhiteSpace(outputLanguage) ||
            string.Equals(outputLanguage, "same", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // "auto" always translates because the spoken language is unknown. An explicit pair is
        // compared without regard to case, so "EN" and "en" stay on transcription.
        return string.Equals(speakingLanguage, "auto", StringComparison.OrdinalIgnoreCase) ||
            !string.Equals(speakingLanguage, outputLanguage, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The target language QuickCaption hands its own transcript for translation. Unlike
    /// <see cref="ShouldTranslateDictation"/> this does NOT skip a src==tgt pair — falling back
    /// to <c>"en"</c> when no usable output language is configured. Kept here rather
    /// than re-hardcoded so the tray never duplicates the <c>"en"</c> literal inline.
    /// </summary>
    public static string TextActionTargetLanguage(string? outputLanguage)
    {
        // A configured value is returned exactly as given, with no trimming or case change. Only
        // blank or "same" maps to "en".
        return string.IsNullOrWhiteSpace(outputLanguage) ||
            string.Equals(outputLanguage, "same", StringComparison.OrdinalIgnoreCase)
            ? "en"
            : outputLanguage;
    }
}
