namespace Rensalor.Windows.Core;

/// <summary>
/// Canonical rewrite-tone identifiers used by the Windows app and daemon.
/// </summary>
public static class WindowsRewriteTones
{
    public const string Standard = "standard";
    public const string Formal = "formal";
    public const string Casual = "casual";
    public const string Concise = "concise";
    public const string Friendly = "friendly";
    public const string Assertive = "assertive";
    public const string MadMax = "madMax";

    /// <summary>
    /// Order matters: Codes exposes this order, so any list built from it shows tones in this
    /// sequence.
    /// </summary>
    private static readonly string[] CanonicalCodes =
    [
        Standard,
        Formal,
        Casual,
        Concise,
        Friendly,
        Assertive,
        MadMax
    ];

    public static IReadOnlyList<string> Codes { get; } = Array.AsReadOnly(CanonicalCodes);

    /// <summary>
    /// Converts arbitrary persisted or wire input into a supported tone code.
    /// Unknown values collapse to <see cref="Standard"/>.
    /// </summary>
    public static string Normalize(string? value)
    {
        // Input is trimmed and lowercased first, so "madMax" can only match through the lowercase
        // "madmax" arm; null, empty and unknown text all fall to Standard.
        return value?.Trim().ToLowerInvariant() switch
        {
            Formal => Formal,
            Casual => Casual,
            Concise => Concise,
            Friendly => Friendly,
            Assertive => Assertive,
            "madmax" => MadMax,
            Standard => Standard,
            _ => Standard
        };
    }

    /// <summary>
    /// Normalizes the selected tone and reports whether it differs from the
    /// current one.
    /// </summary>
    public static bool TrySelectDifferent(string? currentTone, string? selectedTone, out string normalizedSelected)
    {
        // The out value is set even when this returns false, so callers may use it either way.
        normalizedSelected = Normalize(selectedTone);
        // Both sides are normalized, so " Formal " against "formal" counts as no change and null
        // against "standard" is also no change.
        return !string.Equals(
            Normalize(currentTone),
            normalizedSelected,
            StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns the UI string key for a tone's label.
    /// </summary>
    public static WindowsUiStringKey LabelKey(string? code)
    {
        // Normalize already maps unknown input to Standard, so the default arm covers Standard and
        // anything unrecognized.
        return Normalize(code) switch
        {
            Formal => WindowsUiStringKey.ToneFormal,
            Casual => WindowsUiStringKey.ToneCasual,
            Concise => WindowsUiStringKey.ToneConcise,
            Friendly => WindowsUiStringKey.ToneFriendly,
            Assertive => WindowsUiStringKey.ToneAssertive,
            MadMax => WindowsUiStringKey.ToneMadMax,
            _ => WindowsUiStringKey.ToneStandard
        };
    }
}
