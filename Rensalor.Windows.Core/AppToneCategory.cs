/*
 * Enumerates application categories; Unknown comes first, so it is the zero default.
 */
namespace Rensalor.Windows.Core;

public enum AppToneCategory
{
    Unknown,
    Browser,
    Email,
    WorkChat,
    Messaging,
    Projects,
    CodeEditor,
    Terminal,
    OfficeDocument,
    AiAssistant
}
