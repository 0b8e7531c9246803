/*
 * Recording cues: one for start and one for stop.
 */
namespace Rensalor.Windows.Core;

public enum WindowsRecordingCueKind
{
    Start,
    Stop
}
