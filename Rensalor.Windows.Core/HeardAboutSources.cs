using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>
/// Parse, ToApiValue and Label must stay in sync when a case is added. ToApiValue and Label throw
/// on a case they do not cover, while Parse returns null.
/// </summary>
public static class HeardAboutSources
{
    /// <summary>
    /// Display order, top to bottom. Fixed rather than derived from the enum so a
    /// future market can reorder without reshuffling stored values — only
    /// the API token and the label are tied to a case, never its position.
    /// </summary>
    public static readonly IReadOnlyList<HeardAboutSource> All =
    [
        HeardAboutSource.Reddit,
        HeardAboutSource.LinkedIn,
        HeardAboutSource.Google,
        HeardAboutSource.Friend,
        HeardAboutSource.Other,
    ];

    /// <summary>
    /// Maps a stored value back to a case, or <c>null</c> for an unset or unrecognised
    /// value. Tolerant for the same reason as <see cref="WebAppLanguages.Normalize"/>: a
    /// corrupt settings file or a value written by a newer build must decay to "unset"
    /// rather than throw.
    /// </summary>
    public static HeardAboutSource? Parse(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        // Matching is case-insensitive and ignores surrounding whitespace, so " Reddit " parses.
        // The tokens mirror ToApiValue, so a value from ToApiValue always parses back to the same
        // case.
        return value.Trim().ToLowerInvariant() switch
        {
            "reddit" => HeardAboutSource.Reddit,
            "linkedin" => HeardAboutSource.LinkedIn,
            "google" => HeardAboutSource.Google,
            "friend" => HeardAboutSource.Friend,
            "other" => HeardAboutSource.Other,
            _ => null,
        };
    }

    /// <summary>
    /// The wire value sent to the backend. Stable ASCII tokens, unlike
    /// <see cref="Label"/> (human display copy).
    /// </summary>
    public static string ToApiValue(this HeardAboutSource source)
    {
        return source switch
        {
            HeardAboutSource.Reddit => "reddit",
            HeardAboutSource.LinkedIn => "linkedin",
            HeardAboutSource.Google => "google",
            HeardAboutSource.Friend => "friend",
            HeardAboutSource.Other => "other",
            _ => throw new ArgumentOutOfRangeException(nameof(source), source, "Unknown heard-about source."),
        };
    }

    /// <summary>Display copy selected by the resolved Windows UI language.</summary>
    public static string Label(this HeardAboutSource source, CultureInfo? culture = null)
    {
        return source switch
        {
            HeardAboutSource.Reddit => WindowsUiStrings.Get(WindowsUiStringKey.HeardAboutReddit, culture),
            HeardAboutSource.LinkedIn => WindowsUiStrings.Get(WindowsUiStringKey.HeardAboutLinkedIn, culture),
            HeardAboutSource.Google => WindowsUiStrings.Get(WindowsUiStringKey.HeardAboutGoogle, culture),
            HeardAboutSource.Friend => WindowsUiStrings.Get(WindowsUiStringKey.HeardAboutFriend, culture),
            HeardAboutSource.Other => WindowsUiStrings.Get(WindowsUiStringKey.HeardAboutOther, culture),
            _ => throw new ArgumentOutOfRangeException(nameof(source), source, "Unknown heard-about source."),
        };
    }
}
