/*
 * Holds a user's language, tone, custom-action and wording preferences as an immutable record,
 * with a fixed default and a factory that turns older nullable settings into a complete instance.
 */
namespace Rensalor.Windows.Core;

public sealed record WindowsPersonalization(
    string SpeakingLanguage,
    string OutputLanguage,
    string RewriteTone,
    IReadOnlyList<WindowsPersonalizationAction> CustomActions
)
{
    public static WindowsPersonalization FromLegacy(
        string? speakingLanguage,
        string? outputLanguage,
        string? rewriteTone,
        IEnumerable<WindowsPersonalizationAction>? customActions)
    {
        // The store derives both the translation flag and the output language from the single
        // legacy value, so both results go into the new record together.
        var (translationEnabled, effectiveOutputLanguage) = WindowsPersonalizationStore.MigrateLegacyTranslation(outputLanguage);

        // Null languages or tone fall back to the same values Default uses, null action entries
        // are dropped, and a null action list becomes empty.
        return new WindowsPersonalization(
            speakingLanguage ?? "auto",
            effectiveOutputLanguage,
            rewriteTone ?? "standard",
            customActions?.Where(action => action is not null).Select(action => action!).ToArray() ?? [])
        {
            TranslationEnabled = translationEnabled
        };
    }

    public static WindowsPersonalization Default { get; } = new("auto", "en", "standard", [])
    {
        TranslationEnabled = false
    };

    public IReadOnlyList<string> AutoDetectLanguageHints { get; init; } = Array.Empty<string>();
    public IReadOnlyList<WindowsAppToneOverride> AppToneOverrides { get; init; } = Array.Empty<WindowsAppToneOverride>();
    public IReadOnlyList<string> PreferredWords { get; init; } = Array.Empty<string>();
    public string UserContext { get; init; } = string.Empty;
    public IReadOnlyList<LearnedCorrection> LearnedCorrections { get; init; } = Array.Empty<LearnedCorrection>();
    /// <summary>
    /// Init-only rather than positional, so callers set it in an object initializer; it stays false
    /// unless set.
    /// </summary>
    public bool TranslationEnabled { get; init; }
}
