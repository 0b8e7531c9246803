/*
 * When a coach check runs (launch or after recording) and which prompt kind.
 */
namespace Rensalor.Windows.Core;

public enum WindowsCoachCheckKind
{
    Launch,
    AfterRecording
}

public enum WindowsCoachPromptKind
{
    Standard,
    TtsDiscovery
}
