/*
 * Chooses one of four tray icons from two flags: recording or idle, each with an update-available
 * variant.
 */
namespace Rensalor.Windows.Core;

public static class WindowsTrayIconComposition
{
    public static WindowsTrayIconKind Select(bool isRecording, bool updateAvailable)
    {
        if (isRecording)
        {
            return updateAvailable
                ? WindowsTrayIconKind.RecordingUpdate
                : WindowsTrayIconKind.Recording;
        }

        return updateAvailable
            ? WindowsTrayIconKind.IdleUpdate
            : WindowsTrayIconKind.Idle;
    }
}
