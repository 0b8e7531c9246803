namespace Rensalor.Windows.Core;

/// <summary>
/// A user's custom text action: a stable id, the menu name, the prompt sent with the selected
/// text, and the emoji shown before the name.
/// </summary>
public sealed record WindowsPersonalizationAction(
    string Id,
    string Name,
    string Prompt,
    string Emoji);
