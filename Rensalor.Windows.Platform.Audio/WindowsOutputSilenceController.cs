using NAudio.CoreAudioApi;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Platform.Audio;

/// <summary>
/// Silences the default output endpoint while the microphone records, so playing media does not
/// leak into the dictation, and restores the volume it had before when the lease is disposed.
/// </summary>
public static class WindowsOutputSilenceController
{
    private static readonly object Gate = new();
    private static readonly WindowsOutputSilenceCoordinator Coordinator = new();

    /// <summary>
    /// Returns null when the output could not be reached or there was nothing to lower; never
    /// throws.
    /// </summary>
    public static IAsyncDisposable? TryAcquire()
    {
        try
        {
            lock (Gate)
            {
                var decision = Coordinator.Begin();
                using var enumerator = new MMDeviceEnumerator();
                if (decision.TryGetReassertZeroEndpoint(out var endpointId))
                {
                    // A nested recording keeps the first baseline and only lowers the endpoint again.
                    enumerator.GetDevice(endpointId).AudioEndpointVolume.MasterVolumeLevelScalar = 0f;
                    return new Lease(decision.Generation);
                }

                var device = enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                var volume = device.AudioEndpointVolume;
                var scalar = volume.MasterVolumeLevelScalar;
                if (WindowsOutputSilenceCoordinator.ShouldSkipLower(volume.Mute, scalar))
                    return null;

                Coordinator.RecordPossiblyLowered(decision.Generation, new WindowsOutputSilenceBaseline(device.ID, scalar));
                volume.MasterVolumeLevelScalar = 0f;
                return new Lease(decision.Generation);
            }
        }
        catch
        {
            return null;
        }
    }

    private static void Restore(long generation)
    {
        lock (Gate)
        {
            var decision = Coordinator.PlanRestore(generation);
            if (decision.Kind != WindowsOutputSilenceRestoreKind.Restore || decision.Plan is not { } plan)
                return;

            var succeeded = false;
            try
            {
                using var enumerator = new MMDeviceEnumerator();
                var volume = enumerator.GetDevice(plan.EndpointId).AudioEndpointVolume;
                volume.MasterVolumeLevelScalar = plan.Scalar;
                succeeded = WindowsOutputSilenceCoordinator.VolumeMatches(volume.MasterVolumeLevelScalar, plan.Scalar);
            }
            finally
            {
                Coordinator.CompleteRestore(generation, succeeded);
            }
        }
    }

    private sealed class Lease(long generation) : IAsyncDisposable
    {
        private int _disposed;

        public ValueTask DisposeAsync()
        {
            if (Interlocked.Exchange(ref _disposed, 1) == 0)
                Restore(generation);
            return ValueTask.CompletedTask;
        }
    }
}
