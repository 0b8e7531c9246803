/*
 * Checks the interface-text layer. Cultures are normalized to one of six languages, with English
 * as the fallback. The tests also cover catalog lookups by key and language, localized language
 * names, onboarding and usage-limit copy, and heard-about sources. The second test compares each
 * key's placeholder indexes in every language against English, so a translation that drops or adds
 * a format argument fails.
 */
using System.Globalization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class UiStringsTests
{
    private static CultureInfo Culture(string name) => CultureInfo.GetCultureInfo(name);

    [Fact]
    public void InterfaceTextFollowsTheCultureInSixLanguages()
    {
        Assert.Equal(WindowsUiLanguage.German, WindowsUiCulture.Normalize(Culture("de-AT")));
        Assert.Equal(WindowsUiLanguage.English, WindowsUiCulture.Normalize(Culture("ja-JP")));
        Assert.Equal(WindowsUiLanguage.English, WindowsUiCulture.Normalize(CultureInfo.InvariantCulture));
        Assert.Equal("nl", WindowsUiCulture.TwoLetterCode(WindowsUiLanguage.Dutch));

        // Enum.GetValues yields the languages in the enum's value order, which fixes the order of
        // the expected array below.
        var cancel = Enum.GetValues<WindowsUiLanguage>().Select(language => WindowsUiStrings.Get(WindowsUiStringKey.Cancel, language));
        Assert.Equal(["Cancel", "Annuler", "Abbrechen", "Cancelar", "Annulla", "Annuleren"], cancel);
        // The code is padded and upper-cased, so the lookup must trim and ignore case, and the
        // name comes out in the French culture's language.
        Assert.Equal("Allemand", WindowsUiStrings.LanguageDisplayName(" DE ", Culture("fr-FR")));
        // An unknown code comes back unchanged instead of failing.
        Assert.Equal("xx", WindowsUiStrings.LanguageDisplayName("xx"));

        Assert.Contains("Ctrl+Shift+Space", WindowsOnboardingCopy.WelcomeBody("Ctrl+Shift+Space", Culture("es-ES")));
        // A daily period selects the trial footer, while a body without a period, or one that is
        // not JSON, falls back to the weekly footer.
        Assert.Equal(WindowsUiStrings.Get(WindowsUiStringKey.UpgradeFooterTrial, Culture("it-IT")), UsageLimitPromptCopy.FooterFromResponseBody("{\"period\":\"day\"}", Culture("it-IT")));
        Assert.Equal(UsageLimitPromptCopy.WeeklyFooter(), UsageLimitPromptCopy.FooterFromResponseBody("{\"trial\":\"yes\"}"));
        Assert.Equal(UsageLimitPromptCopy.WeeklyFooter(), UsageLimitPromptCopy.FooterFromResponseBody("not json"));
        Assert.Equal("Reddit", HeardAboutSource.Reddit.Label(Culture("nl-NL")));
        // Each source round-trips through its upper-cased API value, so Parse must ignore case.
        Assert.All(HeardAboutSources.All, source => Assert.Equal(source, HeardAboutSources.Parse(source.ToApiValue().ToUpperInvariant())));
    }

    [Fact]
    public void EveryCatalogUsesTheSamePlaceholdersAsEnglish()
    {
        // Every mismatched key and language pair is collected, so a failure lists all of them at
        // once.
        var mismatched =
            from key in WindowsUiStrings.AllKeys
            from language in Enum.GetValues<WindowsUiLanguage>()
            where !WindowsUiStrings.PlaceholderIndexes(key, language).SequenceEqual(WindowsUiStrings.PlaceholderIndexes(key, WindowsUiLanguage.English))
            select $"{key} ({language})";

        Assert.Empty(mismatched);
        // A direct check that German keeps both indexes, 0 and 1, for this key.
        Assert.Equal([0, 1], WindowsUiStrings.PlaceholderIndexes(WindowsUiStringKey.MinPostProcessHint, WindowsUiLanguage.German));
    }
}
