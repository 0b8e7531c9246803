/*
 * Turns trigger lists into a stored form and back, and keeps an older single-hotkey record in step
 * with them. Resolve accepts the stored entries only if every entry converts and the whole set
 * passes WindowsTriggerSet.Normalize; otherwise it builds one keyboard trigger from the legacy
 * hotkey, or falls back to DefaultTriggers. Persist goes the other way: it validates the set,
 * converts each trigger to a WindowsTriggerDto, and derives a new legacy hotkey from the first
 * keyboard trigger. Key codes go through the WindowsTriggerKeys catalog in both directions.
 */
namespace Rensalor.Windows.Core;

public static class WindowsTriggerConfiguration
{
    /// <summary>
    /// Ctrl+Shift with virtual key 0x20, which the WindowsTriggerKeys catalog lists as Space;
    /// DefaultLegacy describes the same chord as Control, Shift, Alt and Win flags plus the "Space"
    /// code.
    /// </summary>
    public static WindowsKeyboardTrigger DefaultKeyboardTrigger { get; } = new(
        WindowsTriggerModifiers.Control | WindowsTriggerModifiers.Shift,
        0x20);
    public static WindowsTriggerLegacyHotkey DefaultLegacy { get; } = new(true, true, false, false, "Space");
    public static IReadOnlyList<WindowsTrigger> DefaultTriggers { get; } = [DefaultKeyboardTrigger];

    public static IReadOnlyList<WindowsTrigger> Resolve(
        IReadOnlyList<WindowsTriggerDto?>? persisted,
        WindowsTriggerLegacyHotkey legacy)
    {
        // All or nothing: one unreadable entry throws away the whole stored list, and the legacy
        // hotkey is used instead.
        return TryResolvePersisted(persisted, out var triggers)
            ? triggers
            : FromLegacy(legacy);
    }

    public static WindowsTriggerPersistence Persist(
        IReadOnlyList<WindowsTrigger> triggers,
        WindowsTriggerLegacyHotkey currentLegacy)
    {
        // Normalize throws ArgumentException for more than four triggers, null entries, invalid
        // triggers or duplicates, so only an empty input reaches the count check.
        var normalized = WindowsTriggerSet.Normalize(triggers);
        if (normalized.Count == 0)
            throw new ArgumentException("At least one trigger is required.", nameof(triggers));

        var persisted = new List<WindowsTriggerDto>(normalized.Count);
        WindowsKeyboardTrigger? keyboard = null;
        foreach (var trigger in normalized)
        {
            persisted.Add(ToDto(trigger));
            // `??=` keeps the first keyboard trigger in list order; later keyboard triggers do not
            // affect the legacy record.
            keyboard ??= trigger as WindowsKeyboardTrigger;
        }

        // With only mouse or modifier triggers, the caller's current legacy hotkey is returned
        // unchanged. With [Middle Click, Ctrl+Alt+K], the legacy hotkey becomes Control and Alt
        // with code "K".
        var legacy = keyboard is null ? currentLegacy : ToLegacy(keyboard);
        return new WindowsTriggerPersistence(persisted, legacy);
    }

    public static string FormatLabels(IEnumerable<WindowsTrigger> triggers)
    {
        ArgumentNullException.ThrowIfNull(triggers);
        // An empty sequence yields an empty string.
        return string.Join(", ", triggers.Select(static trigger => trigger.DisplayLabel));
    }

    private static bool TryResolvePersisted(
        IReadOnlyList<WindowsTriggerDto?>? persisted,
        out IReadOnlyList<WindowsTrigger> triggers)
    {
        triggers = [];
        // Zero entries counts as invalid here, so an empty stored list falls back to the legacy
        // hotkey rather than resolving to no triggers.
        if (persisted is null || persisted.Count is > WindowsTriggerSet.MaximumTriggers or 0)
            return false;

        var resolved = new List<WindowsTrigger>(persisted.Count);
        foreach (var dto in persisted)
        {
            if (!TryCreateTrigger(dto, out var trigger))
                return false;
            resolved.Add(trigger);
        }

        try
        {
            // Duplicate identities are caught only here, and the resulting ArgumentException
            // becomes a false result.
            triggers = WindowsTriggerSet.Normalize(resolved);
            return triggers.Count > 0;
        }
        catch (ArgumentException)
        {
            triggers = [];
            return false;
        }
    }

    private static IReadOnlyList<WindowsTrigger> FromLegacy(WindowsTriggerLegacyHotkey legacy)
    {
        var modifiers = ToModifiers(legacy.Control, legacy.Shift, legacy.Alt, legacy.Win);
        if (modifiers == WindowsTriggerModifiers.None)
            return DefaultTriggers;

        // F12 is not in the key catalog, so NormalizeCode would turn it into "Space". Without this
        // check, a legacy Ctrl+Shift+F12 would silently become Ctrl+Shift+Space.
        if (string.Equals(legacy.Key?.Trim(), "F12", StringComparison.OrdinalIgnoreCase))
            return DefaultTriggers;

        // NormalizeCode maps any unknown or empty code to "Space", so a legacy Alt with an unknown
        // key becomes Alt+Space. Then the same rules as Validate apply: a legacy Shift+A needs
        // Ctrl, Alt or Win and falls back, and exact Ctrl+C is reserved and falls back.
        if (!WindowsTriggerKeys.TryGet(WindowsTriggerKeys.NormalizeCode(legacy.Key), out var key) ||
            WindowsTriggerKeys.RequiresModifier(modifiers, key.VirtualKey) ||
            WindowsTriggerKeys.IsReservedShortcut(modifiers, key.VirtualKey) ||
            WindowsTriggerKeys.IsDebuggerReservedKey(key.VirtualKey))
        {
            return DefaultTriggers;
        }

        return [new WindowsKeyboardTrigger(modifiers, key.VirtualKey)];
    }

    private static bool TryCreateTrigger(WindowsTriggerDto? dto, out WindowsTrigger trigger)
    {
        trigger = null!;
        if (dto is null || string.IsNullOrWhiteSpace(dto.Kind))
            return false;

        if (dto.Kind.Equals("keyboard", StringComparison.OrdinalIgnoreCase))
        {
            // Unlike the legacy path, an unknown stored key code is not replaced with Space; it
            // fails the whole resolve.
            if (!WindowsTriggerKeys.TryGet(dto.Key, out var key))
                return false;

            var modifiers = ToModifiers(dto.Control, dto.Shift, dto.Alt, dto.Win);
            if (WindowsTriggerKeys.RequiresModifier(modifiers, key.VirtualKey) ||
                WindowsTriggerKeys.IsReservedShortcut(modifiers, key.VirtualKey) ||
                WindowsTriggerKeys.IsDebuggerReservedKey(key.VirtualKey))
            {
                return false;
            }

            trigger = new WindowsKeyboardTrigger(modifiers, key.VirtualKey);
            return true;
        }

        if (dto.Kind.Equals("modifier", StringComparison.OrdinalIgnoreCase))
        {
            var modifier = ToModifiers(dto.Control, dto.Shift, dto.Alt, dto.Win);
            // Exactly one flag must be set; no flags, or Control together with Shift, is rejected.
            if (!WindowsTriggerSet.IsStandaloneModifier(modifier))
                return false;

            trigger = new WindowsModifierTrigger(modifier);
            return true;
        }

        if (dto.Kind.Equals("mouse", StringComparison.OrdinalIgnoreCase))
        {
            // Button is a nullable int, and only the raw values 3, 4 and 5 are cast to
            // WindowsMouseButton.
            if (dto.Button is not { } rawButton || rawButton is not (3 or 4 or 5))
                return false;

            trigger = new WindowsMouseTrigger((WindowsMouseButton)rawButton);
            return true;
        }

        return false;
    }

    private static WindowsTriggerDto ToDto(WindowsTrigger trigger)
    {
        if (trigger is WindowsKeyboardTrigger keyboard)
        {
            // Normalize only checks that the virtual key is in the range 0x01 to 0xFE, so a key
            // outside the catalog can pass validation and still make Persist throw here.
            if (!WindowsTriggerKeys.TryGet(keyboard.VirtualKey, out var key))
            {
                throw new ArgumentException(
                    $"Keyboard trigger '{keyboard.DisplayLabel}' is not a selectable key.",
                    nameof(trigger));
            }

            return new WindowsTriggerDto
            {
                Kind = "keyboard",
                Control = keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Control),
                Shift = keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Shift),
                Alt = keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Alt),
                Win = keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Windows),
                Key = key.Code
            };
        }

        if (trigger is WindowsModifierTrigger modifier)
        {
            // Normalize has already ensured a single flag, so exactly one of these four booleans
            // is true.
            return new WindowsTriggerDto
            {
                Kind = "modifier",
                Control = modifier.Modifier == WindowsTriggerModifiers.Control,
                Shift = modifier.Modifier == WindowsTriggerModifiers.Shift,
                Alt = modifier.Modifier == WindowsTriggerModifiers.Alt,
                Win = modifier.Modifier == WindowsTriggerModifiers.Windows
            };
        }

        if (trigger is WindowsMouseTrigger mouse)
            return new WindowsTriggerDto { Kind = "mouse", Button = (int)mouse.Button };

        throw new ArgumentException("Unsupported Windows trigger type.", nameof(trigger));
    }

    private static WindowsTriggerLegacyHotkey ToLegacy(WindowsKeyboardTrigger keyboard)
    {
        // Uses the same catalog lookup as ToDto, so for a key that converted there, this lookup
        // also succeeds.
        if (!WindowsTriggerKeys.TryGet(keyboard.VirtualKey, out var key))
        {
            throw new ArgumentException(
                $"Keyboard trigger '{keyboard.DisplayLabel}' is not a selectable key.",
                nameof(keyboard));
        }

        return new WindowsTriggerLegacyHotkey(
            keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Control),
            keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Shift),
            keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Alt),
            keyboard.Modifiers.HasFlag(WindowsTriggerModifiers.Windows),
            key.Code);
    }

    /// <summary>
    /// Folds the four stored booleans into flags; all false gives None.
    /// </summary>
    private static WindowsTriggerModifiers ToModifiers(bool control, bool shift, bool alt, bool win)
    {
        var value = WindowsTriggerModifiers.None;
        if (control) value |= WindowsTriggerModifiers.Control;
        if (shift) value |= WindowsTriggerModifiers.Shift;
        if (alt) value |= WindowsTriggerModifiers.Alt;
        if (win) value |= WindowsTriggerModifiers.Windows;
        return value;
    }
}
