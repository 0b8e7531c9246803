/*
 * Defines three kinds of trigger, keyboard chord, lone modifier and mouse button, each exposing a
 * text Id and a display label. WindowsTriggerSet.Normalize walks a trigger sequence once and
 * checks each item against the shared key rules in WindowsTriggerKeys. It uses the Id strings to
 * reject duplicates and returns the accepted triggers in their input order, capped at four.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public abstract record WindowsTrigger
{
    /// <summary>
    /// A private protected constructor restricts derived trigger kinds to this assembly, which
    /// keeps the type switches in Validate and ToDto exhaustive for outside callers.
    /// </summary>
    private protected WindowsTrigger()
    {
    }

    public abstract string Id { get; }
    public abstract string DisplayLabel { get; }
}

public sealed record WindowsKeyboardTrigger(WindowsTriggerModifiers Modifiers, uint VirtualKey) : WindowsTrigger
{
    /// <summary>
    /// Both values are formatted as uppercase hex with at least two digits, so virtual key 0x20
    /// contributes "20". Equal modifiers and key always give equal Ids, which is what duplicate
    /// detection relies on.
    /// </summary>
    public override string Id => string.Create(
        CultureInfo.InvariantCulture, $"keyboard:{(uint)Modifiers:X2}:{VirtualKey:X2}");
    public override string DisplayLabel => WindowsTriggerLabel.Keyboard(Modifiers, VirtualKey);
}

public sealed record WindowsModifierTrigger(WindowsTriggerModifiers Modifier) : WindowsTrigger
{
    public override string Id => string.Create(
        CultureInfo.InvariantCulture, $"modifier:{(uint)Modifier:X2}");
    public override string DisplayLabel => WindowsTriggerLabel.Modifier(Modifier);
}

public sealed record WindowsMouseTrigger(WindowsMouseButton Button) : WindowsTrigger
{
    public override string Id => string.Create(
        CultureInfo.InvariantCulture, $"mouse:{(int)Button}");

    /// <summary>
    /// Buttons outside the three named ones show their raw number, though Validate rejects them
    /// before they can be stored.
    /// </summary>
    public override string DisplayLabel =>
        Button switch
        {
            WindowsMouseButton.Middle => "Middle Click",
            WindowsMouseButton.XButton1 => "Mouse 4",
            WindowsMouseButton.XButton2 => "Mouse 5",
            _ => $"Mouse {(int)Button}"
        };
}

public static class WindowsTriggerSet
{
    /// <summary>
    /// Checked by Normalize and by TryResolvePersisted before conversion.
    /// </summary>
    public const int MaximumTriggers = 4;
    private const uint MaximumVirtualKey = 0xFE;
    private const WindowsTriggerModifiers AllowedModifiers =
        WindowsTriggerModifiers.Alt |
        WindowsTriggerModifiers.Control |
        WindowsTriggerModifiers.Shift |
        WindowsTriggerModifiers.Windows;

    public static IReadOnlyList<WindowsTrigger> Normalize(IEnumerable<WindowsTrigger> triggers)
    {
        ArgumentNullException.ThrowIfNull(triggers);

        var normalized = new List<WindowsTrigger>(MaximumTriggers);
        var identities = new HashSet<string>(StringComparer.Ordinal);
        foreach (var trigger in triggers)
        {
            // The cap is tested before the null check, so a fifth entry throws the cap error even
            // when that entry is null.
            if (normalized.Count == MaximumTriggers)
                throw new ArgumentException($"At most {MaximumTriggers} triggers can be configured.", nameof(triggers));

            if (trigger is null)
                throw new ArgumentException("Triggers cannot contain null entries.", nameof(triggers));

            // Validate receives the sequence only to name the parameter in its exceptions; it
            // never enumerates it.
            Validate(trigger, triggers);
            // Comparison is ordinal on Id, so two separately built Ctrl+Alt+K triggers count as
            // duplicates.
            if (!identities.Add(trigger.Id))
                throw new ArgumentException($"Duplicate trigger '{trigger.DisplayLabel}'.", nameof(triggers));

            normalized.Add(trigger);
        }

        return normalized.AsReadOnly();
    }

    private static void Validate(WindowsTrigger trigger, IEnumerable<WindowsTrigger> triggers)
    {
        switch (trigger)
        {
            case WindowsKeyboardTrigger keyboard:
                // Checks run in order: unknown flag bits, key range, F12, missing non-Shift
                // modifier, then exact reserved Ctrl chords. The first failure decides the
                // message, so a bare F12 reports the debugger reason, not the modifier one.
                if ((keyboard.Modifiers & ~AllowedModifiers) != 0)
                    throw new ArgumentException(
                        "Keyboard triggers cannot use unsupported modifier flags.", nameof(triggers));
                if (keyboard.VirtualKey is 0 or > MaximumVirtualKey)
                    throw new ArgumentException(
                        "Keyboard trigger virtual keys must be between 0x01 and 0xFE.", nameof(triggers));
                if (WindowsTriggerKeys.IsDebuggerReservedKey(keyboard.VirtualKey))
                    throw new ArgumentException(
                        WindowsTriggerKeys.DebuggerReservedKeyMessage, nameof(triggers));
                if (WindowsTriggerKeys.RequiresModifier(keyboard.Modifiers, keyboard.VirtualKey))
                    throw new ArgumentException(
                        "Typing keys need Ctrl, Alt, or Win. Shift alone is not enough.", nameof(triggers));
                if (WindowsTriggerKeys.IsReservedShortcut(keyboard.Modifiers, keyboard.VirtualKey))
                    throw new ArgumentException(
                        WindowsTriggerKeys.ReservedShortcutMessage, nameof(triggers));
                break;
            case WindowsModifierTrigger modifier:
                if (!IsStandaloneModifier(modifier.Modifier))
                    throw new ArgumentException(
                        "Standalone modifier triggers must be exactly one of Ctrl, Alt, Shift, or Win.",
                        nameof(triggers));
                break;
            case WindowsMouseTrigger mouse:
                if (mouse.Button is not (WindowsMouseButton.Middle
                    or WindowsMouseButton.XButton1
                    or WindowsMouseButton.XButton2))
                    throw new ArgumentException(
                        "Only mouse buttons 3, 4, and 5 can be used as triggers.", nameof(triggers));
                break;
            default:
                throw new ArgumentException("Unsupported Windows trigger type.", nameof(triggers));
        }
    }

    /// <summary>
    /// A pattern match against single constants, so None and any combination of flags return false.
    /// </summary>
    public static bool IsStandaloneModifier(WindowsTriggerModifiers modifier) =>
        modifier is WindowsTriggerModifiers.Control
            or WindowsTriggerModifiers.Shift
            or WindowsTriggerModifiers.Alt
            or WindowsTriggerModifiers.Windows;
}
