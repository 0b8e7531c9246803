/*
 * Microphone setup state: not yet observed, ready to capture, or needing attention.
 */
namespace Rensalor.Windows.Core;

public enum WindowsMicrophoneSetupKind
{
    Unobserved,
    CaptureReady,
    NeedsAttention
}
