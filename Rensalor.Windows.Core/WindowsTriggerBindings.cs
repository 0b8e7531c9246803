/*
 * Data shapes for saving trigger bindings: a mutable DTO per trigger holding modifiers, a key or
 * an optional mouse button, and a legacy single hotkey stored alongside the list.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

public sealed class WindowsTriggerDto
{
    public string Kind { get; set; }

    public bool Control { get; set; }

    public bool Shift { get; set; }

    public bool Alt { get; set; }

    public bool Win { get; set; }

    public string Key { get; set; }

    public int? Button { get; set; }
}

public readonly record struct WindowsTriggerLegacyHotkey(
    bool Control,
    bool Shift,
    bool Alt,
    bool Win,
    string Key);

public sealed record WindowsTriggerPersistence(
    IReadOnlyList<WindowsTriggerDto> Triggers,
    WindowsTriggerLegacyHotkey Legacy);

/// <summary>
/// Pairs a key code and display label with its numeric virtual-key value.
/// </summary>
public sealed record WindowsSelectableKey(string Code, string Label, uint VirtualKey);
