/*
 * Names the selectable AI providers: Mistral or OpenAI.
 */
namespace Rensalor.Windows.Core;

public enum WindowsAiProviderKind
{
    Mistral,
    OpenAi
}
