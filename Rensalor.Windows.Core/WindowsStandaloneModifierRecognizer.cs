/*
 * Turns a stream of key and mouse events into standalone modifier taps: a configured modifier that
 * is pressed and released on its own returns its trigger. Held virtual keys are kept in a set, and
 * HeldModifiers folds them into modifier flags on each query. Each configured trigger owns an
 * Entry whose gesture state records the press and any chord use. Presses of other modifiers,
 * presses of non-modifier keys and mouse activity mark held entries as used. A release reports a
 * tap only when no key of that modifier is still down.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Passive per-event recognizer for standalone modifier triggers. It understands
/// left/right and generic Win32 keycodes because low-level keyboard hooks report
/// the distinct left/right keycode, while WM_KEYDOWN/WM_KEYUP can report the
/// generic code. Callers may supply either representation to either observer.
/// </summary>
public sealed class WindowsStandaloneModifierRecognizer
{
    private readonly Entry[] _entries;
    private readonly HashSet<uint> _heldModifierKeys = [];

    public WindowsStandaloneModifierRecognizer(IEnumerable<WindowsModifierTrigger> triggers)
    {
        ArgumentNullException.ThrowIfNull(triggers);
        // Rejects null triggers, non-standalone modifiers and repeated modifiers, so each modifier
        // has at most one Entry; FindEntry relies on this by returning the first match.
        var entries = new List<Entry>(4);
        var modifiers = new HashSet<WindowsTriggerModifiers>();
        foreach (var trigger in triggers)
        {
            if (trigger is null)
            {
                throw new ArgumentException(
                    "Triggers cannot contain null entries.",
                    nameof(triggers));
            }
            if (!WindowsTriggerSet.IsStandaloneModifier(trigger.Modifier) ||
                !modifiers.Add(trigger.Modifier))
            {
                throw new ArgumentException(
                    $"Duplicate or unsupported standalone modifier '{trigger.DisplayLabel}'.",
                    nameof(triggers));
            }
            entries.Add(new Entry(trigger));
        }
        _entries = [.. entries];
    }

    /// <summary>Returns the released SingleKey trigger, if an emission threshold fired.</summary>
    public WindowsModifierTrigger? HandleKey(uint virtualKey, bool isDown)
    {
        // Modifier keys go through the hold bookkeeping. A non-modifier press poisons every held
        // configured modifier, and a non-modifier release is ignored.
        if (TryMapModifier(virtualKey, out var modifier))
        {
            return HandleMappedModifier(virtualKey, modifier, isDown);
        }

        if (isDown)
        {
            MarkHeldUsed();
        }
        return null;
    }

    /// <summary>
    /// Marks every held modifier as poisoned by a mouse action or wheel movement.
    /// </summary>
    public void HandleMouseOrScroll()
    {
        MarkHeldUsed();
    }

    private WindowsModifierTrigger? HandleMappedModifier(
        uint virtualKey,
        WindowsTriggerModifiers modifier,
        bool isDown)
    {
        if (isDown)
        {
            // Left and right codes stay distinct in the set, so holding both Shift keys makes two
            // entries and releasing one of them still leaves Shift held.
            _heldModifierKeys.Add(virtualKey);
            // For example, pressing Shift while Control is held gives held = Control | Shift;
            // removing Shift leaves Control, so hasOther is true.
            var hasOther = (HeldModifiers() & ~modifier) != WindowsTriggerModifiers.None;
            NotifyDown(modifier, hasOther);
            if (hasOther)
            {
                // The new press forms a chord with modifiers that are already down, so their
                // entries are poisoned as well.
                NotifyOtherHeldDown(modifier);
            }
            return null;
        }

        if (!_heldModifierKeys.Remove(virtualKey))
        {
            // The release may use the other representation than the press (generic or
            // side-specific), so one held key of the same modifier is released in its place.
            foreach (var key in _heldModifierKeys)
            {
                if (TryMapModifier(key, out var held) && held == modifier)
                {
                    _heldModifierKeys.Remove(key);
                    break;
                }
            }
        }
        var remaining = HeldModifiers();
        // A left/right pair may send either side's keyup. The release threshold is
        // reached only when no physical key matching this modifier remains down.
        if ((remaining & modifier) != WindowsTriggerModifiers.None)
        {
            return null;
        }

        // A null entry means this modifier has no configured trigger, so there is nothing to emit.
        var entry = FindEntry(modifier);
        if (entry is null)
        {
            return null;
        }
        // The release path of the gesture state does not read hasOtherRemaining. It returns true
        // only after a recorded press that was never marked as used.
        var hasOtherRemaining = (remaining & ~modifier) != WindowsTriggerModifiers.None;
        return entry.State.FlagsChanged(false, hasOtherRemaining)
            ? entry.Trigger
            : null;
    }

    private void NotifyDown(WindowsTriggerModifiers modifier, bool hasOtherModifiers)
    {
        var entry = FindEntry(modifier);
        // Modifiers that are held but not configured have no entry and are only tracked through
        // the key set.
        entry?.State.FlagsChanged(true, hasOtherModifiers);
    }

    private void NotifyOtherHeldDown(WindowsTriggerModifiers except)
    {
        var held = HeldModifiers();
        var entries = _entries;
        foreach (var entry in entries)
        {
            if (entry.Trigger.Modifier != except &&
                (held & entry.Trigger.Modifier) != WindowsTriggerModifiers.None)
            {
                entry.State.FlagsChanged(true, true);
            }
        }
    }

    private void MarkHeldUsed()
    {
        var held = HeldModifiers();
        // With nothing held, no entry can be poisoned, so the scan is skipped.
        if (held == WindowsTriggerModifiers.None)
        {
            return;
        }
        var entries = _entries;
        foreach (var entry in entries)
        {
            if ((held & entry.Trigger.Modifier) != WindowsTriggerModifiers.None)
            {
                entry.State.MarkUsed();
            }
        }
    }

    /// <summary>
    /// Recomputed from the key set on every call, so the result always reflects the latest press
    /// and release.
    /// </summary>
    private WindowsTriggerModifiers HeldModifiers()
    {
        var modifiers = WindowsTriggerModifiers.None;
        foreach (var key in _heldModifierKeys)
        {
            if (TryMapModifier(key, out var modifier))
            {
                modifiers |= modifier;
            }
        }
        return modifiers;
    }

    private Entry? FindEntry(WindowsTriggerModifiers modifier)
    {
        foreach (var entry in _entries)
        {
            if (entry.Trigger.Modifier == modifier)
            {
                return entry;
            }
        }
        return null;
    }

    /// <summary>
    /// The generic code and both side-specific codes of a modifier map to the same flag, so either
    /// representation counts as that modifier.
    /// </summary>
    private static bool TryMapModifier(uint virtualKey, out WindowsTriggerModifiers modifier)
    {
        switch (virtualKey)
        {
            case 0x10 or 0xA0 or 0xA1:
                modifier = WindowsTriggerModifiers.Shift;
                return true;
            case 0x11 or 0xA2 or 0xA3:
                modifier = WindowsTriggerModifiers.Control;
                return true;
            case 0x12 or 0xA4 or 0xA5:
                modifier = WindowsTriggerModifiers.Alt;
                return true;
            case >= 0x5B and <= 0x5C:
                modifier = WindowsTriggerModifiers.Windows;
                return true;
            default:
                modifier = WindowsTriggerModifiers.None;
                return false;
        }
    }

    private sealed class Entry(WindowsModifierTrigger trigger)
    {
        public WindowsModifierTrigger Trigger { get; } = trigger;
        /// <summary>
        /// This is a mutable struct stored as a field, so calls through entry.State change the
        /// stored value in place rather than a copy.
        /// </summary>
        public WindowsStandaloneModifierGestureState State = new();
    }
}
