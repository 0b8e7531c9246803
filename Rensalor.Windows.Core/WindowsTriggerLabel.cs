using System.Globalization;

namespace Rensalor.Windows.Core;

/// <summary>
/// Display labels for triggers: modifiers in Ctrl, Alt, Shift, Win order joined by "+", then the
/// key's label from <see cref="WindowsTriggerKeys"/>, e.g. "Ctrl+Shift+Space".
/// </summary>
public static class WindowsTriggerLabel
{
    public static string Keyboard(WindowsTriggerModifiers modifiers, uint virtualKey)
    {
        var parts = new List<string>(5);
        foreach (var modifier in OrderedModifiers)
        {
            if ((modifiers & modifier) != 0)
            {
                parts.Add(Modifier(modifier));
            }
        }

        // A key missing from the catalog still gets a stable label from its virtual-key code.
        parts.Add(WindowsTriggerKeys.TryGet(virtualKey, out var key)
            ? key.Label
            : string.Create(CultureInfo.InvariantCulture, $"0x{virtualKey:X2}"));
        return string.Join('+', parts);
    }

    public static string Modifier(WindowsTriggerModifiers modifier) => modifier switch
    {
        WindowsTriggerModifiers.Control => "Ctrl",
        WindowsTriggerModifiers.Alt => "Alt",
        WindowsTriggerModifiers.Shift => "Shift",
        WindowsTriggerModifiers.Windows => "Win",
        _ => modifier.ToString()
    };

    private static readonly WindowsTriggerModifiers[] OrderedModifiers =
    [
        WindowsTriggerModifiers.Control,
        WindowsTriggerModifiers.Alt,
        WindowsTriggerModifiers.Shift,
        WindowsTriggerModifiers.Windows
    ];
}
