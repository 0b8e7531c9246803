namespace Rensalor.Windows.Core;

public readonly record struct WindowsOutputSilenceBaseline(string EndpointId, float Scalar);

public readonly record struct WindowsOutputSilenceBeginDecision(
    long Generation,
    WindowsOutputSilenceBeginKind Kind,
    WindowsOutputSilenceBaseline? RetainedBaseline)
{
    /// <summary>
    /// When a retained baseline names an endpoint, the caller receives it to lower that endpoint
    /// again.
    /// </summary>
    public bool TryGetReassertZeroEndpoint(out string endpointId)
    {
        if (Kind == WindowsOutputSilenceBeginKind.RetainBaseline
            && RetainedBaseline is { } baseline
            && !string.IsNullOrWhiteSpace(baseline.EndpointId))
        {
            endpointId = baseline.EndpointId;
            return true;
        }

        endpointId = string.Empty;
        return false;
    }
}

public readonly record struct WindowsOutputSilenceRestoreDecision(
    long Generation,
    WindowsOutputSilenceRestoreKind Kind,
    WindowsOutputSilenceBaseline? Plan)
{
    public static WindowsOutputSilenceRestoreDecision Rejected(long generation) =>
        new(generation, WindowsOutputSilenceRestoreKind.Rejected, null);

    public static WindowsOutputSilenceRestoreDecision NoOp(long generation) =>
        new(generation, WindowsOutputSilenceRestoreKind.NoOp, null);

    public static WindowsOutputSilenceRestoreDecision Restore(
        long generation,
        WindowsOutputSilenceBaseline plan) =>
        new(generation, WindowsOutputSilenceRestoreKind.Restore, plan);
}

/// <summary>
/// State machine for system/output muting during Windows dictation. Keeps the
/// first observation made before a generation lowers the device.
/// Restore is generation checked and idempotent.
/// </summary>
public sealed class WindowsOutputSilenceCoordinator
{
    public const float SilenceEpsilon = 0.001f;
    public const float RestoreVerifyTolerance = 0.01f;

    private long _generation;
    private WindowsOutputSilenceBaseline? _baseline;

    public long CurrentGeneration => _generation;

    /// <summary>
    /// Lowering is skipped when the output is muted, its level is not finite or is at most 0.001,
    /// as there is nothing worth saving.
    /// </summary>
    public static bool ShouldSkipLower(bool muted, float scalar) =>
        muted || !float.IsFinite(scalar) || scalar <= SilenceEpsilon;

    /// <summary>
    /// Matches within 0.01: a read-back of 0.495 counts as a restore to 0.5; NaN or infinity never
    /// matches.
    /// </summary>
    public static bool VolumeMatches(float actual, float expected) =>
        float.IsFinite(actual)
        && float.IsFinite(expected)
        && Math.Abs(actual - expected) <= RestoreVerifyTolerance;

    /// <summary>
    /// Opens a new mute generation. A nested generation retains the original
    /// pre-mute baseline already recorded; the first generation has no baseline
    /// until the muter observes the endpoint before lowering it.
    /// </summary>
    public WindowsOutputSilenceBeginDecision Begin()
    {
        // The generation rises before the baseline is checked, which makes every earlier
        // generation stale for record and restore.
        _generation++;
        return _baseline is { } baseline
            ? new WindowsOutputSilenceBeginDecision(
                _generation,
                WindowsOutputSilenceBeginKind.RetainBaseline,
                baseline)
            : new WindowsOutputSilenceBeginDecision(
                _generation,
                WindowsOutputSilenceBeginKind.CaptureAndLower,
                null);
    }

    /// <summary>
    /// Records a pre-mute observation made before this generation may lower the
    /// endpoint. Ignored for a stale generation or once a baseline already exists.
    /// </summary>
    public void RecordPossiblyLowered(long generation, WindowsOutputSilenceBaseline baseline)
    {
        // A baseline is kept only by the first observation after it is cleared, so a nested
        // generation never replaces the original volume with an already lowered one.
        if (generation != _generation || _baseline is not null)
        {
            return;
        }
        // A blank endpoint, a non-finite value or a near-silent level (at most 0.001) is never
        // kept, since restoring to it would leave the output silent.
        if (string.IsNullOrWhiteSpace(baseline.EndpointId)
            || !float.IsFinite(baseline.Scalar)
            || baseline.Scalar <= SilenceEpsilon)
        {
            return;
        }

        _baseline = new WindowsOutputSilenceBaseline(
            baseline.EndpointId,
            baseline.Scalar);
    }

    public WindowsOutputSilenceRestoreDecision PlanRestore(long generation)
    {
        // Only the newest generation may restore; an older session that finishes late cannot
        // unmute while a newer one is active.
        if (generation != _generation)
        {
            return WindowsOutputSilenceRestoreDecision.Rejected(generation);
        }

        return _baseline is { } baseline
            ? WindowsOutputSilenceRestoreDecision.Restore(generation, baseline)
            : WindowsOutputSilenceRestoreDecision.NoOp(generation);
    }

    public void CompleteRestore(long generation, bool succeeded)
    {
        // A failed restore keeps the baseline, so a later generation retains it and can try again.
        if (generation != _generation || !succeeded)
        {
            return;
        }

        // Clearing here makes a repeated restore for the same generation a no-op.
        _baseline = null;
    }
}
