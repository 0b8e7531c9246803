using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>
/// Pure summary rules for Windows auto-learn notifications.
/// </summary>
public static class WindowsAutoLearn
{
    /// <summary>
    /// Default WPF/provider opt-in. Notifications are balloon tips or inline
    /// status text only; no modal or focus-stealing experience is introduced.
    /// </summary>
    public const bool DefaultEnabled = false;

    /// <summary>
    /// Builds the notice text for words just learned; one word and several words use separate
    /// localized templates, and several words are listed comma-joined after their count.
    /// </summary>
    public static string BalloonMessage(
        IReadOnlyList<string> newlyAdded,
        CultureInfo? culture = null)
    {
        // Null or empty input yields an empty string rather than a notice, so callers can skip
        // showing anything.
        if (newlyAdded is null || newlyAdded.Count == 0)
        {
            return string.Empty;
        }

        return newlyAdded.Count == 1
            ? WindowsUiStrings.Format(
                WindowsUiStringKey.AutoLearnSingleAdded,
                culture,
                newlyAdded[0])
            : WindowsUiStrings.Format(
                WindowsUiStringKey.AutoLearnMultipleAdded,
                culture,
                newlyAdded.Count,
                string.Join(", ", newlyAdded));
    }
}
