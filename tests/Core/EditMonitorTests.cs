using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class EditMonitorTests
{
    /// <summary>The focused control, as the app hands it in.</summary>
    private sealed class Field(string text) : IInsertedTextSource
    {
        public string? Text { get; set; } = text;
        public string? TryCaptureFullText() => Text;
        public string? TryReadFullText() => Text;
    }

    [Fact]
    public void WatchesTheInsertedTextUntilEditsSettleAndMeasuresAccuracy()
    {
        Assert.True(WindowsEditMonitorGating.ShouldStart(TextInsertionOutcome.Inserted, true, "x", 42, 7));
        var field = new Field("Dear team, please review the rensaler demo today. Thanks");
        var monitor = new WindowsEditMonitorCoordinator();
        Assert.True(monitor.TryCapture("please review the rensaler demo today.", field));

        Assert.Equal(WindowsEditMonitorObserveStatus.Unchanged, monitor.Observe(field).Status);
        field.Text = "Dear team, please review the Rensalor demo today. Thanks";
        Assert.Equal(WindowsEditMonitorObserveStatus.Changing, monitor.Observe(field).Status);
        var settled = monitor.Observe(field);

        Assert.Equal(WindowsEditMonitorObserveStatus.Stabilized, settled.Status);
        Assert.Equal(("rensaler", "Rensalor"), (settled.Corrections[0].Original, settled.Corrections[0].Corrected));
        Assert.Equal(new WindowsAccuracyMetric(6, 6, 1, true), settled.Accuracy);
        Assert.Equal(WindowsEditMonitorObserveStatus.AlreadyReported, monitor.Observe(field).Status);

        var sample = WindowsAccuracySample.Create(settled.Accuracy!.Value, DateTimeOffset.UnixEpoch);
        Assert.Equal(83, sample.AccuracyPercentage);
        var summary = WindowsAccuracyMath.Summary([sample, WindowsAccuracySample.Sanitize(Guid.NewGuid(), DateTimeOffset.UnixEpoch, 4, 4, 0, false)]);
        Assert.Equal((2, 10, 1, 1, 90), (summary.SampleCount, summary.TotalWords, summary.WordsChanged, summary.PerfectSamples, summary.AccuracyPercentage));
    }

    [Fact]
    public void ChangedSurroundingsAndUnreadableFieldsReportNothingToLearn()
    {
        var field = new Field("before INSERTED TEXT HERE after");
        var monitor = new WindowsEditMonitorCoordinator();
        Assert.True(monitor.TryCapture("INSERTED TEXT HERE", field));
        field.Text = "something else entirely";
        Assert.Equal(WindowsEditMonitorObserveStatus.SurroundingsChanged, monitor.Observe(field).Status);
        field.Text = null;
        Assert.Equal(WindowsEditMonitorObserveStatus.Unreadable, monitor.Observe(field).Status);

        field.Text = "before INSERTED TEXT after";
        var final = monitor.ObserveFinal(field);
        Assert.Equal((WindowsEditMonitorObserveStatus.Final, 1), (final.Status, final.Accuracy!.Value.WordsChanged));
        Assert.Empty(final.Corrections);
        Assert.False(new WindowsEditMonitorCoordinator().TryCapture("missing", new Field("not in here")));

        Assert.False(WindowsEditMonitorGating.ShouldStart(TextInsertionOutcome.CopiedToClipboard, true, "x", 42, 7));
        Assert.False(WindowsEditMonitorGating.MayContinue(new("owner", 1), 2, "owner", false));
        Assert.Null(WindowsAccuracyMath.Measure("one two three four five six seven eight nine ten", "one"));
        Assert.Equal([new WindowsAccuracyChartPoint(10, 8), new WindowsAccuracyChartPoint(90, 42)], WindowsAccuracyMath.ChartPoints([100, 0], 100, 50));
    }
}
