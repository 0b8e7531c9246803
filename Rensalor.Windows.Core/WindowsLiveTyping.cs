/*
 * Immutable value records that describe the live typing setting, pending work, the target session
 * and a single text-replacement step.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsLiveTypingSnapshot(bool Enabled);

public readonly record struct WindowsLiveTypingWork(
    string OwnerId,
    long RecordingGeneration);

public readonly record struct WindowsLiveTypingSessionIdentity(
    string OwnerId,
    long RecordingGeneration,
    nint TargetWindow,
    int TargetProcessId,
    bool UseClipboard);

public readonly record struct WindowsLiveTypingReplacementPlan(
    string Text,
    int SelectBackCount,
    bool UseClipboard)
{
    /// <summary>
    /// A count of zero or below means nothing is selected back, so the text is inserted fresh.
    /// </summary>
    public bool IsFirstInsert => SelectBackCount <= 0;
}
