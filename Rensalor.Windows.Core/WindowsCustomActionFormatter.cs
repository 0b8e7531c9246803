namespace Rensalor.Windows.Core;

/// <summary>
/// Mac <c>CustomAction.defaultEmoji</c>: a missing or whitespace-only stored value resolves
/// to the plus sign before the menu prefixes it.
/// </summary>
public static class WindowsCustomActionEmoji
{
    public const string Default = "+";

    public static string Normalize(string? value)
    {
        // Null, empty and whitespace-only values all become "+"; otherwise only the first text
        // element is kept, so a multi-emoji value shows one symbol.
        string trimmed = value?.Trim() ?? string.Empty;
        return trimmed.Length == 0 ? Default : WindowsUnicodeTextElements.First(trimmed);
    }
}

public static class WindowsCustomActionFormatter
{
    /// <summary>
    /// Mac parity: <c>&quot;\(action.emoji) \(action.action.name)&quot;</c>. The name is trimmed and
    /// the separator is always an ASCII space.
    /// </summary>
    public static string Format(string? emoji, string? name) =>
        WindowsCustomActionEmoji.Normalize(emoji) + " " + (name ?? string.Empty).Trim();

    public static string Format(WindowsPersonalizationAction action)
    {
        ArgumentNullException.ThrowIfNull(action);
        return Format(action.Emoji, action.Name);
    }
}
