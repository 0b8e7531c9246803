using System.Collections.Generic;

namespace Rensalor.Windows.Core;

public static partial class WindowsUiStrings
{
    private static readonly Dictionary<WindowsUiStringKey, string> English;
    private static readonly Dictionary<WindowsUiStringKey, string> French;
    private static readonly Dictionary<WindowsUiStringKey, string> German;
    private static readonly Dictionary<WindowsUiStringKey, string> Spanish;
    private static readonly Dictionary<WindowsUiStringKey, string> Italian;
    private static readonly Dictionary<WindowsUiStringKey, string> Dutch;
    /// <summary>
    /// Guards every read and write of _processLanguage, so threads see one consistent language for
    /// the process.
    /// </summary>
    private static readonly object ProcessLanguageGate = new();
    /// <summary>
    /// Null until a language is set for the running process.
    /// </summary>
    private static WindowsUiLanguage? _processLanguage;
}
