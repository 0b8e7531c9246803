namespace Rensalor.Windows.Core;

/// <summary>
/// Languages with local UI translations today. More languages can be added by
/// adding a PascalCase value, a resource codec, and a translated resource entry.
/// </summary>
public enum WindowsUiLanguage
{
    /// <summary>
    /// Order and names may be used by resource lookup, so append new languages instead of
    /// reordering.
    /// </summary>
    English,
    French,
    German,
    Spanish,
    Italian,
    Dutch
}
