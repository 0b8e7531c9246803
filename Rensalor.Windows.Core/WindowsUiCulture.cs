/*
 * Maps a .NET culture onto one of the WindowsUiLanguage values handled here, and back to a
 * two-letter code. Normalize checks the culture's two-letter ISO code against French, German,
 * Spanish, Italian and Dutch, then climbs the Parent chain. It falls back to English at the
 * invariant culture, whose Parent is itself and whose Name is empty.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public static class WindowsUiCulture
{
    public static WindowsUiLanguage Normalize(CultureInfo? culture)
    {
        CultureInfo candidate = culture ?? CultureInfo.CurrentUICulture;

        while (true)
        {
            string code = candidate.TwoLetterISOLanguageName;
            if (string.Equals(code, "fr", StringComparison.OrdinalIgnoreCase))
            {
                return WindowsUiLanguage.French;
            }

            if (string.Equals(code, "de", StringComparison.OrdinalIgnoreCase))
            {
                return WindowsUiLanguage.German;
            }

            if (string.Equals(code, "es", StringComparison.OrdinalIgnoreCase))
            {
                return WindowsUiLanguage.Spanish;
            }

            if (string.Equals(code, "it", StringComparison.OrdinalIgnoreCase))
            {
                return WindowsUiLanguage.Italian;
            }

            if (string.Equals(code, "nl", StringComparison.OrdinalIgnoreCase))
            {
                return WindowsUiLanguage.Dutch;
            }

            // Example: pt-BR yields pt, its parent pt yields pt again, and that parent is the
            // invariant culture, so the loop ends here with English.
            if (ReferenceEquals(candidate.Parent, candidate) || string.IsNullOrEmpty(candidate.Name))
            {
                return WindowsUiLanguage.English;
            }

            candidate = candidate.Parent;
        }
    }

    /// <summary>
    /// Inverse of Normalize; English and any value not listed map to en.
    /// </summary>
    public static string TwoLetterCode(WindowsUiLanguage language)
    {
        return language switch
        {
            WindowsUiLanguage.French => "fr",
            WindowsUiLanguage.German => "de",
            WindowsUiLanguage.Spanish => "es",
            WindowsUiLanguage.Italian => "it",
            WindowsUiLanguage.Dutch => "nl",
            _ => "en"
        };
    }
}
