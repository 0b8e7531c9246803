/*
 * Covers the configurable recording triggers. A chosen set is saved as DTOs plus a legacy hotkey
 * record and read back, and invalid stored data falls back to a known set. It also checks
 * validation in the trigger set, and a recognizer that fires a lone modifier only when it is
 * released with no other key or mouse use in between.
 */
using System.Text.Json;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TriggerTests
{
    private static readonly WindowsTriggerLegacyHotkey Legacy = WindowsTriggerConfiguration.DefaultLegacy;

    [Fact]
    public void TriggersArePersistedAndReadBackFromSettings()
    {
        WindowsTrigger[] chosen =
        [
            new WindowsKeyboardTrigger(WindowsTriggerModifiers.Alt, 0x4B),
            new WindowsModifierTrigger(WindowsTriggerModifiers.Control),
            new WindowsMouseTrigger(WindowsMouseButton.XButton1),
        ];

        // Persist returns both the DTO list and a legacy hotkey built from the keyboard trigger,
        // here Alt with K.
        var persisted = WindowsTriggerConfiguration.Persist(chosen, Legacy);
        var json = JsonSerializer.Serialize(persisted.Triggers);
        // A JSON round trip of the DTO list reproduces the chosen triggers in their original
        // order.
        var read = WindowsTriggerConfiguration.Resolve(JsonSerializer.Deserialize<List<WindowsTriggerDto?>>(json), persisted.Legacy);

        Assert.Equal(chosen, read);
        Assert.Equal(new WindowsTriggerLegacyHotkey(false, false, true, false, "K"), persisted.Legacy);
        Assert.Equal("Alt+K, Ctrl, Mouse 4", WindowsTriggerConfiguration.FormatLabels(read));
    }

    [Fact]
    public void InvalidSettingsFallBackToTheLegacyHotkeyOrTheDefault()
    {
        var bad = new List<WindowsTriggerDto?> { new() { Kind = "keyboard", Control = true, Key = "C" } };
        // One invalid entry such as Ctrl+C makes the whole stored list fall back to the default
        // triggers.
        Assert.Equal(WindowsTriggerConfiguration.DefaultTriggers, WindowsTriggerConfiguration.Resolve(bad, Legacy));
        Assert.Equal([new WindowsKeyboardTrigger(WindowsTriggerModifiers.Windows, 0x70)],
            WindowsTriggerConfiguration.Resolve(null, new WindowsTriggerLegacyHotkey(false, false, false, true, "f1")));
        // An empty stored list with this legacy hotkey gives the defaults as well.
        Assert.Equal(WindowsTriggerConfiguration.DefaultTriggers, WindowsTriggerConfiguration.Resolve([], new WindowsTriggerLegacyHotkey(true, false, false, false, "F12")));

        // Normalize refuses Shift with a letter, an unknown mouse button and a duplicated modifier
        // trigger, yet accepts Shift with key 0x75.
        Assert.Throws<ArgumentException>(() => WindowsTriggerSet.Normalize([new WindowsKeyboardTrigger(WindowsTriggerModifiers.Shift, 0x41)]));
        Assert.Throws<ArgumentException>(() => WindowsTriggerSet.Normalize([new WindowsMouseTrigger((WindowsMouseButton)1)]));
        Assert.Throws<ArgumentException>(() => WindowsTriggerSet.Normalize([new WindowsModifierTrigger(WindowsTriggerModifiers.Alt), new WindowsModifierTrigger(WindowsTriggerModifiers.Alt)]));
        // An empty set cannot be persisted.
        Assert.Throws<ArgumentException>(() => WindowsTriggerConfiguration.Persist([], Legacy));
        Assert.NotNull(WindowsTriggerSet.Normalize([new WindowsKeyboardTrigger(WindowsTriggerModifiers.Shift, 0x75)]));
    }

    [Fact]
    public void LoneModifierFiresOnReleaseOnlyWhenNothingElseWasPressed()
    {
        // The recognizer watches only single-modifier triggers, and its constructor refuses a
        // combined modifier set.
        var recognizer = new WindowsStandaloneModifierRecognizer([new WindowsModifierTrigger(WindowsTriggerModifiers.Control)]);
        // A real key-down for 0xA2 is read as a press, but the same event flagged as injected is
        // not read at all.
        Assert.True(WindowsTriggerHookEvent.TryReadKeyboard(WindowsTriggerHookEvent.KeyDown, 0xA2, 0, out var down));
        Assert.Null(recognizer.HandleKey(0xA2, down));
        Assert.Equal(new WindowsModifierTrigger(WindowsTriggerModifiers.Control), recognizer.HandleKey(0xA2, false));

        // Ctrl+C is a chord, and a click while Ctrl is held uses it too.
        recognizer.HandleKey(0xA2, true);
        recognizer.HandleKey(0x43, true);
        recognizer.HandleKey(0x43, false);
        // Pressing 0x43 while Ctrl is held makes a chord, so the release fires nothing.
        Assert.Null(recognizer.HandleKey(0xA2, false));
        recognizer.HandleKey(0x11, true);
        // Mouse or scroll use while Ctrl is held also cancels the trigger.
        recognizer.HandleMouseOrScroll();
        Assert.Null(recognizer.HandleKey(0x11, false));
        recognizer.HandleKey(0xA2, true);
        recognizer.HandleKey(0xA0, true);
        // Pressing 0xA0 while Ctrl is held spoils both releases, and neither fires.
        Assert.Null(recognizer.HandleKey(0xA0, false));
        Assert.Null(recognizer.HandleKey(0xA2, false));
        // A side-specific press may be released under the generic code.
        recognizer.HandleKey(0xA3, true);
        Assert.Equal(new WindowsModifierTrigger(WindowsTriggerModifiers.Control), recognizer.HandleKey(0x11, false));

        Assert.False(WindowsTriggerHookEvent.TryReadKeyboard(WindowsTriggerHookEvent.KeyDown, 0xA2, WindowsTriggerHookEvent.Injected, out _));
        Assert.False(WindowsTriggerHookEvent.IsMouseUsage(0x0202));
        Assert.Throws<ArgumentException>(() => new WindowsStandaloneModifierRecognizer([new WindowsModifierTrigger(WindowsTriggerModifiers.Control | WindowsTriggerModifiers.Alt)]));
    }
}
