/*
 * Maps one use-clipboard flag to a text insertion strategy: true selects ClipboardPaste, and
 * false, the default, selects DirectUnicode; the snapshot record derives its strategy through the
 * same mapping.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsClipboardInsertionSnapshot(bool UseClipboard)
{
    public TextInsertionStrategy Strategy => TextInsertionPolicy.Strategy(UseClipboard);
}

public static class TextInsertionPolicy
{
    public const bool DefaultUseClipboard = false;

    public static WindowsClipboardInsertionSnapshot Capture(bool useClipboard)
        => new(useClipboard);

    public static TextInsertionStrategy Strategy(bool useClipboard)
        => useClipboard ? TextInsertionStrategy.ClipboardPaste : TextInsertionStrategy.DirectUnicode;
}
