namespace Rensalor.Windows.Core;

public static class WindowsPersonalizationStore
{
    /// <summary>
    /// Older settings kept one output-language value, where a blank value or "same" meant no
    /// translation. That value splits into the translation switch and the output language, which
    /// falls back to "en" as <see cref="LanguageRouting.TextActionTargetLanguage"/> does.
    /// </summary>
    public static (bool TranslationEnabled, string OutputLanguage) MigrateLegacyTranslation(string? outputLanguage)
    {
        var translationEnabled = LanguageRouting.ShouldTranslateDictation(
            "auto",
            outputLanguage ?? string.Empty,
            translationEnabled: true);
        return (translationEnabled, LanguageRouting.TextActionTargetLanguage(outputLanguage));
    }
}
