namespace Rensalor.Windows.Core;

/// <summary>
/// Exact ownership token for one replayable session-history row. The owner is
/// qualified by recording generation so clearing and immediately re-adding the
/// same account cannot match work that was queued during the earlier generation.
/// </summary>
public readonly record struct WindowsSessionSpeechReplayIdentity(string OwnerId, long RecordingGeneration);

/// <summary>
/// A captured playback request. It carries no transcript or audio bytes; playback
/// stays pinned to the captured identity and playback generation.
/// </summary>
public readonly record struct WindowsSessionSpeechReplayWork(
    WindowsSessionSpeechReplayIdentity Identity,
    long PlaybackGeneration);

public static class WindowsSessionSpeechReplay
{
    /// <summary>
    /// Replay is allowed only when the captured generation is positive and equals both the current
    /// recording generation and the visible session generation. The owner must also match the
    /// current and visible owners ordinally.
    /// </summary>
    public static bool MayUse(
        WindowsSessionSpeechReplayIdentity identity,
        long currentRecordingGeneration,
        string? currentOwnerId,
        string? visibleSessionOwnerId,
        long visibleSessionGeneration,
        bool isShuttingDown,
        bool isDeletingAccount)
    {
        // Shutdown and account deletion veto replay regardless of whether the identity matches.
        return !isShuttingDown &&
               !isDeletingAccount &&
               identity.RecordingGeneration > 0 &&
               identity.RecordingGeneration == currentRecordingGeneration &&
               identity.RecordingGeneration == visibleSessionGeneration &&
               !string.IsNullOrWhiteSpace(identity.OwnerId) &&
               !string.IsNullOrWhiteSpace(currentOwnerId) &&
               !string.IsNullOrWhiteSpace(visibleSessionOwnerId) &&
               string.Equals(identity.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal) &&
               string.Equals(identity.OwnerId, visibleSessionOwnerId, StringComparison.Ordinal);
    }

    /// <summary>
    /// Adds the playback generation check on top of MayUse, so a newer playback request invalidates
    /// older queued work even for the same row.
    /// </summary>
    public static bool MayContinue(
        WindowsSessionSpeechReplayWork work,
        long currentPlaybackGeneration,
        long currentRecordingGeneration,
        string? currentOwnerId,
        string? visibleSessionOwnerId,
        long visibleSessionGeneration,
        bool isShuttingDown,
        bool isDeletingAccount)
    {
        return work.PlaybackGeneration == currentPlaybackGeneration &&
               MayUse(
                   work.Identity,
                   currentRecordingGeneration,
                   currentOwnerId,
                   visibleSessionOwnerId,
                   visibleSessionGeneration,
                   isShuttingDown,
                   isDeletingAccount);
    }
}
