/*
 * Maps a fixed table of language codes to English names and turns user language settings into
 * transcription inputs. Hint lists are normalized by trimming, lowercasing, dropping unknown codes
 * and duplicates, and ordering them by the table. An explicit speaking language overrides the
 * hints. With "auto" or a blank setting, the hints are used instead, and the same normalized lists
 * feed the display names and the prompt sentences built from them.
 */
namespace Rensalor.Windows.Core;

public static class WindowsLanguages
{
    /// <summary>
    /// The order of entries sets the order that NormalizeHints returns, through
    /// CanonicalIndexByCode.
    /// </summary>
    private static readonly (string Code, string Name)[] Languages =
    [
        ("en", "English"),
        ("fr", "French"),
        ("es", "Spanish"),
        ("de", "German"),
        ("it", "Italian"),
        ("nl", "Dutch"),
        ("pt", "Portuguese"),
        ("pl", "Polish"),
        ("ja", "Japanese"),
        ("ko", "Korean"),
        ("zh", "Chinese"),
        ("ru", "Russian"),
        ("ar", "Arabic"),
        ("sv", "Swedish"),
        ("da", "Danish"),
        ("no", "Norwegian")
    ];

    private static readonly Dictionary<string, string> DisplayNameByCode = Languages.ToDictionary(language => language.Code, language => language.Name, StringComparer.Ordinal);
    private static readonly Dictionary<string, int> CanonicalIndexByCode = Languages
        .Select((language, index) => new KeyValuePair<string, int>(language.Code, index))
        .ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.Ordinal);

    public static IReadOnlyList<string> SupportedCodes { get; } = Languages.Select(language => language.Code).ToArray();

    public static int MaximumHintCount => SupportedCodes.Count;

    public static IReadOnlyList<string> NormalizeHints(IEnumerable<string>? codes)
    {
        if (codes is null)
        {
            return [];
        }

        var seen = new HashSet<string>(StringComparer.Ordinal);
        var normalized = new List<string>();
        foreach (var code in codes)
        {
            // seen.Add fails for a repeat, so only the first occurrence is kept. For example, ["
            // FR", "en", "fr", "xx"] becomes ["en", "fr"].
            if (TryCanonicalCode(code, out var canonicalCode) && seen.Add(canonicalCode))
            {
                normalized.Add(canonicalCode);
            }
        }

        if (normalized.Count > 1)
        {
            normalized.Sort((left, right) => CanonicalIndexByCode[left].CompareTo(CanonicalIndexByCode[right]));
        }

        if (normalized.Count > MaximumHintCount)
        {
            normalized.RemoveRange(MaximumHintCount, normalized.Count - MaximumHintCount);
        }

        // An empty result is returned as an empty collection literal instead of a new array.
        return normalized.Count == 0 ? [] : normalized.ToArray();
    }

    public static string? EffectiveTranscriptionLanguage(string? speakingLanguage, IEnumerable<string>? autoDetectLanguageHints)
    {
        if (!IsAutoSpeakingLanguage(speakingLanguage))
        {
            // An explicit language is returned trimmed but not lowercased or checked against the
            // table.
            return speakingLanguage?.Trim();
        }

        var hints = NormalizeHints(autoDetectLanguageHints);
        // Auto mode fixes a language only when exactly one valid hint remains; for ["de", "fr"] it
        // returns null and leaves detection open.
        return hints.Count == 1 ? hints[0] : null;
    }

    public static IReadOnlyList<string> ActiveLanguageHints(string? speakingLanguage, IEnumerable<string>? autoDetectLanguageHints)
    {
        return IsAutoSpeakingLanguage(speakingLanguage) ? NormalizeHints(autoDetectLanguageHints) : [];
    }

    public static bool IsAutoSpeakingLanguage(string? speakingLanguage)
    {
        return string.IsNullOrWhiteSpace(speakingLanguage) || string.Equals(speakingLanguage.Trim(), "auto", StringComparison.OrdinalIgnoreCase);
    }

    public static string DisplayName(string? code)
    {
        if (string.IsNullOrWhiteSpace(code))
        {
            return string.Empty;
        }

        var normalizedCode = code.Trim();
        // Unknown codes are shown as given, trimmed, rather than as an empty string.
        return TryCanonicalCode(normalizedCode, out var canonicalCode) && DisplayNameByCode.TryGetValue(canonicalCode, out var name) ? name : normalizedCode;
    }

    public static IReadOnlyList<string> DisplayNames(IEnumerable<string>? codes)
    {
        return NormalizeHints(codes).Select(DisplayName).ToArray();
    }

    public static string SpokenLanguageHintInstruction(IEnumerable<string>? codes)
    {
        var displayNames = JoinDisplayNames(codes);
        return displayNames is null
            ? string.Empty
            : $"Likely spoken languages: {displayNames}. If the language is ambiguous, prefer one of these. If it is clearly another language, preserve the actual language.";
    }

    public static string SourceLanguageHintSentence(IEnumerable<string>? codes)
    {
        var displayNames = JoinDisplayNames(codes);
        return displayNames is null
            ? string.Empty
            : $"Likely source languages: {displayNames}. If the language is ambiguous, prefer one of these. If it is clearly another language, preserve the actual language.";
    }

    /// <summary>
    /// Returns null, not an empty string, when no hint is valid, so both sentence builders return
    /// an empty string instead of a sentence with no names.
    /// </summary>
    private static string? JoinDisplayNames(IEnumerable<string>? codes)
    {
        var displayNames = DisplayNames(codes);
        return displayNames.Count == 0 ? null : string.Join(", ", displayNames);
    }

    private static bool TryCanonicalCode(string? value, out string code)
    {
        // Lowercasing makes lookups case-insensitive, so "EN" and " en " both resolve to "en".
        code = value?.Trim().ToLowerInvariant() ?? string.Empty;
        if (code.Length == 0 || code is "auto" or "same" || !CanonicalIndexByCode.ContainsKey(code))
        {
            code = string.Empty;
            return false;
        }

        return true;
    }
}
