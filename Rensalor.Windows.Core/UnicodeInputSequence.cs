/*
 * Converts text into a key-down and key-up event pair for each UTF-16 code unit, flagged as
 * Unicode input, with the virtual key left at zero and the code unit carried in the scan code.
 */
using System;

namespace Rensalor.Windows.Core;

public readonly record struct UnicodeKeyEvent(
    ushort VirtualKey,
    ushort ScanCode,
    uint Flags);

public static class UnicodeInputSequence
{
    public const uint KeyEventFKeyUp = 0x0002;
    public const uint KeyEventFUnicode = 0x0004;

    public static UnicodeKeyEvent[] FromText(string text)
    {
        ArgumentNullException.ThrowIfNull(text);

        // Checked multiplication throws rather than wrapping for very long text.
        var events = new UnicodeKeyEvent[checked(text.Length * 2)];
        var index = 0;
        for (var utf16Index = 0; utf16Index < text.Length; utf16Index++)
        {
            var codeUnit = (ushort)text[utf16Index];
            events[index++] = new UnicodeKeyEvent(0, codeUnit, KeyEventFUnicode);
            events[index++] = new UnicodeKeyEvent(0, codeUnit, KeyEventFUnicode | KeyEventFKeyUp);
        }
        return events;
    }
}
