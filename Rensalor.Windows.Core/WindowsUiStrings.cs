/*
 * Holds the localized UI string catalog as one dictionary per language, filled through Add
 * (English and French) and AddAdditional (German, Spanish, Italian, Dutch). The static constructor
 * then checks that every key has a non-empty entry in every language. Lookups take either an
 * explicit language or a culture; with no culture they use the process language, which
 * CaptureProcessLanguage can pin and which otherwise follows the current UI culture on each read.
 * The Format helpers fill placeholders with invariant formatting, and PlaceholderIndexes reports
 * which argument numbers a template uses.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public static partial class WindowsUiStrings
{
    private static readonly Dictionary<WindowsUiStringKey, string> English = new();
    private static readonly Dictionary<WindowsUiStringKey, string> French = new();
    private static readonly Dictionary<WindowsUiStringKey, string> German = new();
    private static readonly Dictionary<WindowsUiStringKey, string> Spanish = new();
    private static readonly Dictionary<WindowsUiStringKey, string> Italian = new();
    private static readonly Dictionary<WindowsUiStringKey, string> Dutch = new();
    private static readonly object ProcessLanguageGate = new();

    private static WindowsUiLanguage? _processLanguage;

    /// <summary>
    /// Validation runs after both register calls, so a key missing or empty in any language makes
    /// type initialization throw, which callers see as a TypeInitializationException on first use
    /// of the class. A WindowsUiLanguage value with no case in TableFor fails the same way.
    /// </summary>
    static WindowsUiStrings()
    {
        AllKeys = Enum.GetValues<WindowsUiStringKey>();
        RegisterCatalog();
        RegisterAdditionalCatalog();

        foreach (WindowsUiStringKey key in Enum.GetValues<WindowsUiStringKey>())
        {
            foreach (WindowsUiLanguage language in Enum.GetValues<WindowsUiLanguage>())
            {
                if (!TableFor(language).TryGetValue(key, out string? value) || string.IsNullOrEmpty(value))
                {
                    throw new InvalidOperationException($"Missing {language} catalog entry for {key}.");
                }
            }
        }
    }

    /// <summary>
    /// Returns the captured language if CaptureProcessLanguage has run; otherwise it re-normalizes
    /// CurrentUICulture on every read, so the result can change with the thread's culture.
    /// </summary>
    public static WindowsUiLanguage ProcessLanguage
    {
        get
        {
            lock (ProcessLanguageGate)
            {
                return _processLanguage ?? WindowsUiCulture.Normalize(CultureInfo.CurrentUICulture);
            }
        }
    }

    /// <summary>
    /// The culture is normalized before the lock is taken, and each call overwrites the previous
    /// capture.
    /// </summary>
    public static void CaptureProcessLanguage(CultureInfo? culture = null)
    {
        WindowsUiLanguage language = WindowsUiCulture.Normalize(culture ?? CultureInfo.CurrentUICulture);
        lock (ProcessLanguageGate)
        {
            _processLanguage = language;
        }
    }

    public static IReadOnlyCollection<WindowsUiStringKey> AllKeys { get; }

    public static string Get(WindowsUiStringKey key, CultureInfo? culture = null)
    {
        // A null culture means the process language, not CurrentUICulture directly, so a captured
        // language wins over the thread's culture.
        return Get(key, culture is null ? ProcessLanguage : WindowsUiCulture.Normalize(culture));
    }

    public static string Get(WindowsUiStringKey key, WindowsUiLanguage language)
    {
        if (!TableFor(language).TryGetValue(key, out string? value) || string.IsNullOrEmpty(value))
        {
            throw new InvalidOperationException($"Missing catalog entry for {key} ({language}).");
        }

        return value;
    }

    public static string Format(WindowsUiStringKey key, params object?[] args)
    {
        return Format(key, culture: null, args);
    }

    public static string Format(WindowsUiStringKey key, CultureInfo? culture, params object?[] args)
    {
        return FormatValue(key, Get(key, culture), args);
    }

    public static string FormatFor(WindowsUiStringKey key, WindowsUiLanguage language, params object?[] args)
    {
        return FormatValue(key, Get(key, language), args);
    }

    /// <summary>
    /// Collects the argument numbers a template refers to, sorted and without duplicates. Example:
    /// "{1} of {0:N0} ({1})" yields [0, 1]. Only the digits before any colon count, and
    /// NumberStyles.None allows no sign or spaces. An escaped "{{0}}" is skipped because its inside
    /// reads "{0", and an unclosed brace ends the scan.
    /// </summary>
    public static IReadOnlyList<int> PlaceholderIndexes(WindowsUiStringKey key, WindowsUiLanguage language)
    {
        string format = Get(key, language);
        SortedSet<int> indexes = new();

        for (int index = 0; index < format.Length; index++)
        {
            if (format[index] != '{') continue;

            int close = format.IndexOf('}', index + 1);
            if (close < 0) break;

            string inside = format[(index + 1)..close];
            int colon = inside.IndexOf(':');
            string number = colon >= 0 ? inside[..colon] : inside;

            if (int.TryParse(number, NumberStyles.None, CultureInfo.InvariantCulture, out int parameterIndex))
            {
                indexes.Add(parameterIndex);
            }

            // Continue after the closing brace so that text inside one placeholder is not scanned
            // again.
            index = close;
        }

        return [.. indexes];
    }

    /// <summary>
    /// Trims and lower-cases the code before matching, but an unrecognized code comes back exactly
    /// as passed. Example: " FR " gives the French language name, while "xx" returns "xx".
    /// </summary>
    public static string LanguageDisplayName(string code, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(code);

        WindowsUiStringKey? key = code.Trim().ToLowerInvariant() switch
        {
            "auto" => WindowsUiStringKey.LanguageAutoDetect,
            "same" => WindowsUiStringKey.LanguageNoTranslation,
            "en" => WindowsUiStringKey.LanguageEnglish,
            "fr" => WindowsUiStringKey.LanguageFrench,
            "es" => WindowsUiStringKey.LanguageSpanish,
            "de" => WindowsUiStringKey.LanguageGerman,
            "it" => WindowsUiStringKey.LanguageItalian,
            "nl" => WindowsUiStringKey.LanguageDutch,
            "pt" => WindowsUiStringKey.LanguagePortuguese,
            "pl" => WindowsUiStringKey.LanguagePolish,
            "ja" => WindowsUiStringKey.LanguageJapanese,
            "ko" => WindowsUiStringKey.LanguageKorean,
            "zh" => WindowsUiStringKey.LanguageChinese,
            "ru" => WindowsUiStringKey.LanguageRussian,
            "ar" => WindowsUiStringKey.LanguageArabic,
            "sv" => WindowsUiStringKey.LanguageSwedish,
            "da" => WindowsUiStringKey.LanguageDanish,
            "no" => WindowsUiStringKey.LanguageNorwegian,
            _ => null
        };

        return key is null ? code : Get(key.Value, culture);
    }

    public static string RecordingStatusLabel(RecordingStatus status, CultureInfo? culture = null)
    {
        // Any status not listed, including undefined enum values, gets the idle label.
        WindowsUiStringKey key = status switch
        {
            RecordingStatus.Recording => WindowsUiStringKey.StatusRecording,
            RecordingStatus.Transcribing => WindowsUiStringKey.StatusTranscribing,
            RecordingStatus.Failed => WindowsUiStringKey.StatusFailed,
            _ => WindowsUiStringKey.StatusIdle
        };

        return Get(key, culture);
    }

    public static string ProcessingModeLabel(TranscriptProcessingMode mode, CultureInfo? culture = null)
    {
        // Only Clean gets its own label; every other mode value is shown as fast.
        return Get(mode == TranscriptProcessingMode.Clean ? WindowsUiStringKey.ModeClean : WindowsUiStringKey.ModeFast, culture);
    }

    /// <summary>
    /// Both values are checked before either insert. Dictionary.Add throws ArgumentException if the
    /// key was already registered.
    /// </summary>
    internal static void Add(WindowsUiStringKey key, string english, string french)
    {
        if (string.IsNullOrEmpty(english) || string.IsNullOrEmpty(french))
        {
            throw new InvalidOperationException($"Empty catalog entry for {key}.");
        }

        English.Add(key, english);
        French.Add(key, french);
    }

    internal static void AddAdditional(
        WindowsUiStringKey key,
        string german,
        string spanish,
        string italian,
        string dutch)
    {
        if (string.IsNullOrEmpty(german) || string.IsNullOrEmpty(spanish) ||
            string.IsNullOrEmpty(italian) || string.IsNullOrEmpty(dutch))
        {
            throw new InvalidOperationException($"Empty additional catalog entry for {key}.");
        }

        German.Add(key, german);
        Spanish.Add(key, spanish);
        Italian.Add(key, italian);
        Dutch.Add(key, dutch);
    }

    /// <summary>
    /// An unknown language value throws rather than falling back to English.
    /// </summary>
    private static Dictionary<WindowsUiStringKey, string> TableFor(WindowsUiLanguage language)
    {
        return language switch
        {
            WindowsUiLanguage.English => English,
            WindowsUiLanguage.French => French,
            WindowsUiLanguage.German => German,
            WindowsUiLanguage.Spanish => Spanish,
            WindowsUiLanguage.Italian => Italian,
            WindowsUiLanguage.Dutch => Dutch,
            _ => throw new ArgumentOutOfRangeException(nameof(language), language, "Unsupported Windows UI language.")
        };
    }

    private static string FormatValue(WindowsUiStringKey key, string format, object?[] args)
    {
        ArgumentNullException.ThrowIfNull(args);

        try
        {
            // The invariant culture keeps argument formatting independent of the UI language. A
            // FormatException, such as a placeholder number beyond the argument count, is rethrown
            // with the key named; string.Format ignores extra arguments.
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
        catch (FormatException exception)
        {
            throw new InvalidOperationException($"Localization format failed for {key}.", exception);
        }
    }
}
