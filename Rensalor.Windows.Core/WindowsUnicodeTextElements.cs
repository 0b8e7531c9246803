/*
 * Counts and extracts user-perceived characters (text elements) rather than UTF-16 code units, so
 * a surrogate pair or a letter with a combining accent counts as one.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public static class WindowsUnicodeTextElements
{
    public static int Count(string text)
    {
        ArgumentNullException.ThrowIfNull(text);
        return text.Length == 0 ? 0 : new StringInfo(text).LengthInTextElements;
    }

    public static string First(string text)
    {
        ArgumentNullException.ThrowIfNull(text);
        if (text.Length == 0) return string.Empty;

        TextElementEnumerator enumerator = StringInfo.GetTextElementEnumerator(text);
        return enumerator.MoveNext() ? enumerator.GetTextElement() : string.Empty;
    }
}
