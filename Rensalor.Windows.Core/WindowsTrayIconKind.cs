/*
 * Tray icon variants: idle or recording, each with an Update form.
 */
namespace Rensalor.Windows.Core;

public enum WindowsTrayIconKind
{
    Idle,
    Recording,
    IdleUpdate,
    RecordingUpdate
}
