namespace Rensalor.Windows.Core;

/// <summary>
/// Windows modifier combinations intentionally use bit-order labels instead of
/// reusing <see cref="TriggerType"/> names that are shared with iOS.
/// </summary>
[Flags]
public enum WindowsTriggerModifiers : uint
{
    /// <summary>
    /// These are flag bits, so combinations such as Control | Shift are single values. Adding a
    /// modifier needs the next free bit, 1 &lt;&lt; 4.
    /// </summary>
    None = 0,
    Alt = 1 << 0,
    Control = 1 << 1,
    Shift = 1 << 2,
    Windows = 1 << 3
}
