namespace Rensalor.Windows.Core;

/// <summary>
/// Rules for which keys may start a trigger, plus the catalog of keys a user can pick; every check
/// here works on Windows virtual-key codes.
/// </summary>
public static class WindowsTriggerKeys
{
    /// <summary>
    /// Single source of truth for the user-facing text displayed whenever a shortcut is rejected
    /// because it is on the OS reserved list.
    /// </summary>
    public const string ReservedShortcutMessage =
        "This shortcut is reserved. Exact Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab, and Ctrl+Space cannot be used.";

    public const string DebuggerReservedKeyMessage =
        "F12 cannot be used as a Windows hotkey. It is reserved for the debugger.";

    /// <summary>
    /// Bare-safe keys may be used with no modifier or with Shift only: F1 through F24 and the four
    /// arrow keys.
    /// </summary>
    public static bool IsBareSafe(uint virtualKey)
    {
        // F12 is reserved for the debugger and cannot be combined with any modifier
        // either, so it is rejected unconditionally regardless of F1-F24 gating.
        if (IsDebuggerReservedKey(virtualKey))
            return false;

        return (virtualKey is >= 0x70 and <= 0x87) || virtualKey is 0x25 or 0x26 or 0x27 or 0x28;
    }

    /// <summary>
    /// Shift does not count as a modifier here, so Shift+A still needs Ctrl, Alt or Win, while
    /// Shift+F5 or a bare Up arrow passes.
    /// </summary>
    public static bool RequiresModifier(WindowsTriggerModifiers modifiers, uint virtualKey) =>
        (modifiers & (WindowsTriggerModifiers.Alt | WindowsTriggerModifiers.Control | WindowsTriggerModifiers.Windows)) == 0
        && !IsBareSafe(virtualKey);

    /// <summary>
    /// Returns true when the exact (modifiers, virtual key) combination collides with the fixed
    /// Windows shortcut reserved list. Only exact matches are blocked: wider modifier sets that
    /// merely contain the named flags (e.g. Ctrl+Shift+C, Ctrl+Alt+A) remain accepted.
    /// </summary>
    public static bool IsReservedShortcut(WindowsTriggerModifiers modifiers, uint virtualKey)
    {
        // Any modifier set other than exactly Control skips the list, so Ctrl+Shift+C is accepted
        // while Ctrl+C is not.
        if (modifiers != WindowsTriggerModifiers.Control)
            return false;

        return virtualKey switch
        {
            0x09 /* Tab */ or 0x20 /* Space */ or
            0x41 /* A */ or 0x43 /* C */ or 0x51 /* Q */ or 0x56 /* V */ or 0x57 /* W */ or
            0x58 /* X */ or 0x5A /* Z */ => true,
            _ => false
        };
    }

    public static bool IsDebuggerReservedKey(uint virtualKey) => virtualKey == 0x7B;

    /// <summary>
    /// Unknown, blank or null codes fall back to "Space" instead of failing, which keeps old
    /// settings loadable.
    /// </summary>
    public static string NormalizeCode(string code) => TryGet(code, out var key) ? key.Code : "Space";

    /// <summary>
    /// Matching trims the input and ignores case, so " f5 " finds the "F5" entry; the out value is
    /// null whenever this returns false.
    /// </summary>
    public static bool TryGet(string? code, out WindowsSelectableKey key)
    {
        if (!string.IsNullOrWhiteSpace(code))
        {
            foreach (var candidate in All)
            {
                if (string.Equals(candidate.Code, code.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    key = candidate;
                    return true;
                }
            }
        }

        key = null!;
        return false;
    }

    /// <summary>
    /// The first catalog entry with this virtual key wins; keys missing from the catalog return
    /// false with a null out value.
    /// </summary>
    public static bool TryGet(uint virtualKey, out WindowsSelectableKey key)
    {
        foreach (var candidate in All)
        {
            if (candidate.VirtualKey == virtualKey)
            {
                key = candidate;
                return true;
            }
        }

        key = null!;
        return false;
    }

    public static IReadOnlyList<WindowsSelectableKey> All { get; } = CreateCatalog();

    private static IReadOnlyList<WindowsSelectableKey> CreateCatalog()
    {
        // Capacity 85 is the catalog size: 26 letters, 10 digits, 26 named keys and 23 function
        // keys once F12 is left out.
        var keys = new List<WindowsSelectableKey>(85);
        // Letter and digit virtual keys equal their ASCII codes, so casting to char gives codes
        // "A" to "Z" and "0" to "9".
        for (var virtualKey = 0x41u; virtualKey <= 0x5Au; virtualKey++)
        {
            var code = ((char)virtualKey).ToString();
            keys.Add(new WindowsSelectableKey(code, code, virtualKey));
        }

        for (var virtualKey = 0x30u; virtualKey <= 0x39u; virtualKey++)
        {
            var code = ((char)virtualKey).ToString();
            keys.Add(new WindowsSelectableKey(code, code, virtualKey));
        }

        keys.AddRange(
        [
            new("Oem1", ";", 0xBA), new("OemPlus", "=", 0xBB), new("OemComma", ",", 0xBC),
            new("OemMinus", "-", 0xBD), new("OemPeriod", ".", 0xBE), new("Oem2", "/", 0xBF),
            new("Oem3", "`", 0xC0), new("Oem4", "[", 0xDB), new("Oem5", "\\", 0xDC),
            new("Oem6", "]", 0xDD), new("Oem7", "'", 0xDE), new("Space", "Space", 0x20),
            new("Tab", "Tab", 0x09), new("Enter", "Enter", 0x0D), new("Escape", "Esc", 0x1B),
            new("Backspace", "Backspace", 0x08), new("Delete", "Delete", 0x2E), new("Insert", "Insert", 0x2D),
            new("Home", "Home", 0x24), new("End", "End", 0x23), new("PageUp", "Page Up", 0x21),
            new("PageDown", "Page Down", 0x22), new("Left", "Left", 0x25), new("Up", "Up", 0x26),
            new("Right", "Right", 0x27), new("Down", "Down", 0x28)
        ]);

        for (var function = 1; function <= 24; function++)
        {
            // F12 is left out of the catalog so it can never be chosen, matching the debugger
            // reservation.
            if (function == 12)
                continue;

            var code = $"F{function}";
            // F1 starts at 0x70, so F24 maps to 0x70 + 23 = 0x87, the upper end of the bare-safe
            // range.
            keys.Add(new WindowsSelectableKey(code, code, (uint)(0x70 + function - 1)));
        }

        return keys.AsReadOnly();
    }
}
