/*
 * Two ways to insert text: direct Unicode input or a clipboard paste.
 */
namespace Rensalor.Windows.Core;

public enum TextInsertionStrategy
{
    DirectUnicode,
    ClipboardPaste
}
