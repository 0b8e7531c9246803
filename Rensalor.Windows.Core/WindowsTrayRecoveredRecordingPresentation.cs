/*
 * Holds the identifiers and text the tray shows for a recovered recording.
 */
namespace Rensalor.Windows.Core;

public sealed record WindowsTrayRecoveredRecordingPresentation(
    string OwnerId,
    string RecoveryId,
    string DisplayText,
    string Context);
