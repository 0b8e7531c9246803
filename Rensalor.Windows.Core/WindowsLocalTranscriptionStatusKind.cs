/*
 * Local transcription status: unsupported, idle, preparing, ready, or failed.
 */
namespace Rensalor.Windows.Core;

public enum WindowsLocalTranscriptionStatusKind
{
    Unsupported,
    Idle,
    Preparing,
    Ready,
    Failed
}
