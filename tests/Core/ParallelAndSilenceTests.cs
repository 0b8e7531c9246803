/*
 * Checks two separate pieces of code. The first is parallel post-processing: whether a pass result
 * may still be applied, the final-result choice, and which preview text is picked. The second is
 * the output-silence coordinator, which keeps the first volume baseline across nested Begin calls
 * and lets only the newest generation restore it. Each test builds its own objects, so no state is
 * shared.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class ParallelAndSilenceTests
{
    [Fact]
    public void ParallelPassAppliesOnlyToTheCurrentPassAndFinalTextFallsBack()
    {
        var snapshot = WindowsParallelMode.Capture(true);
        var work = new WindowsParallelPostProcessWork("owner", 4, 2);
        var output = new WindowsParallelPostProcessOutput("hello world", "Hello, world.");
        var request = new WindowsParallelPassRequest(2, new WindowsParallelPostProcessPlan(WindowsParallelPostProcessKind.Process, "hello world"), CancellationToken.None);

        Assert.True(snapshot.Enabled);
        Assert.Equal(WindowsParallelPostProcessKind.Process, request.Plan.Kind);
        // The call passes because 4 and version 2 match the work, and the owner matches once its
        // spaces are trimmed. A version of 3, or an abandoned pass, is refused.
        Assert.True(WindowsParallelMode.MayApply(work, 4, request.Version, " owner ", isAbandoned: false));
        Assert.False(WindowsParallelMode.MayApply(work, 4, 3, "owner", false));
        Assert.False(WindowsParallelMode.MayApply(work, 4, 2, "owner", isAbandoned: true));

        // UseIncremental carries the output, FallbackStandard carries none, and a null output
        // throws.
        Assert.Equal(output, WindowsParallelFinalResult.UseIncremental(output).Output);
        Assert.Null(WindowsParallelFinalResult.FallbackStandard().Output);
        // Processed text is preferred. When it is blank, the raw text is used, trimmed. An
        // abandoned pass selects nothing.
        Assert.True(WindowsParallelPreview.TrySelect(output.ProcessedText, output.RawText, false, out var preview));
        Assert.Equal("Hello, world.", preview);
        Assert.True(WindowsParallelPreview.TrySelect("  ", " raw ", false, out var raw));
        Assert.Equal("raw", raw);
        Assert.False(WindowsParallelPreview.TrySelect("x", "y", abandoned: true, out _));
        Assert.Throws<ArgumentNullException>(() => WindowsParallelFinalResult.UseIncremental(null!));
    }

    [Fact]
    public void OutputSilenceKeepsTheFirstBaselineAndOnlyTheNewestGenerationRestores()
    {
        var coordinator = new WindowsOutputSilenceCoordinator();
        var first = coordinator.Begin();
        Assert.Equal(WindowsOutputSilenceBeginKind.CaptureAndLower, first.Kind);
        // The first Begin records speakers at 0.7 as the baseline.
        coordinator.RecordPossiblyLowered(first.Generation, new("speakers", 0.7f));

        // A nested Begin reports the endpoint to keep at zero. Its own recording of 0 does not
        // replace the 0.7 baseline.
        var nested = coordinator.Begin();
        Assert.True(nested.TryGetReassertZeroEndpoint(out var endpoint));
        Assert.Equal("speakers", endpoint);
        coordinator.RecordPossiblyLowered(nested.Generation, new("speakers", 0f));

        // The older generation's restore is rejected. The newest generation gets the original 0.7
        // baseline.
        Assert.Equal(WindowsOutputSilenceRestoreKind.Rejected, coordinator.PlanRestore(first.Generation).Kind);
        var restore = coordinator.PlanRestore(nested.Generation);
        Assert.Equal(new WindowsOutputSilenceBaseline("speakers", 0.7f), restore.Plan);
        // A failed restore leaves the restore pending, and a successful one turns later plans into
        // NoOp.
        coordinator.CompleteRestore(nested.Generation, succeeded: false);
        Assert.Equal(WindowsOutputSilenceRestoreKind.Restore, coordinator.PlanRestore(nested.Generation).Kind);
        coordinator.CompleteRestore(nested.Generation, succeeded: true);
        Assert.Equal(WindowsOutputSilenceRestoreKind.NoOp, coordinator.PlanRestore(nested.Generation).Kind);

        var quiet = coordinator.Begin();
        // A baseline of 0.0005 counts as silent, so there is nothing to restore.
        coordinator.RecordPossiblyLowered(quiet.Generation, new("speakers", 0.0005f));
        Assert.Equal(WindowsOutputSilenceRestoreKind.NoOp, coordinator.PlanRestore(quiet.Generation).Kind);
        Assert.True(WindowsOutputSilenceCoordinator.ShouldSkipLower(muted: true, 0.5f));
        // A difference of 0.005 still matches, but NaN does not.
        Assert.True(WindowsOutputSilenceCoordinator.VolumeMatches(0.495f, 0.5f));
        Assert.False(WindowsOutputSilenceCoordinator.VolumeMatches(float.NaN, 0.5f));
    }
}
