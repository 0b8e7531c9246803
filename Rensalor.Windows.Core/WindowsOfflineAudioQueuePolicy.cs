namespace Rensalor.Windows.Core;

/// <summary>
/// Decides whether failed audio is kept for a later bounded retry.
/// </summary>
public static class WindowsOfflineAudioQueuePolicy
{
    public static bool ShouldEnqueue(
        WindowsTranscriptionRoute route,
        bool usedEmergencyLocalFallback)
    {
        // The durable provenance decides queue eligibility. Settings may
        // change after the recording has finished, while this bounded retry is
        // still waiting for a cloud-capable session.
        if (usedEmergencyLocalFallback)
        {
            return false;
        }

        // Local-only recordings are never queued, since a retry would not reach a cloud session.
        return route != WindowsTranscriptionRoute.LocalOnly;
    }
}
