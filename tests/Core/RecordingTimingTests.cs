/*
 * Drives a recording-timing tracker through one whole dictation session on a hand-set clock, then
 * checks how the snapshot is projected into panel cards, lanes and chunks in English and French.
 * RecordSession moves the fake clock between tracker calls, so each phase has a known duration
 * that the assertions can recompute.
 */
using System.Globalization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class RecordingTimingTests
{
    /// <summary>
    /// Timestamps are plain milliseconds set by the test. At 1000 ticks per second, a timestamp of
    /// 1500 reads as 1.5 seconds after zero.
    /// </summary>
    private sealed class ManualClock : TimeProvider
    {
        public long Milliseconds { get; set; }
        public override long TimestampFrequency => 1000;
        public override long GetTimestamp() => Milliseconds;
    }

    private static readonly WindowsRecordingTimingIdentity Identity = new("owner", 1, "session");

    /// <summary>
    /// The timeline traced here starts the session at 0. Chunk 0 is emitted at 1000 ms and
    /// transcribed until 1500 ms (500 ms). Recording ends at 2000 ms, and cleanup runs from 2000 to
    /// 2600 ms (600 ms) and fails. The session completes at 3000 ms.
    /// </summary>
    private static WindowsRecordingTimingSnapshot RecordSession()
    {
        var clock = new ManualClock();
        var tracker = new WindowsRecordingTimingTracker(clock);
        Assert.True(tracker.TryBeginSession(Identity));
        clock.Milliseconds = 1000;
        Assert.True(tracker.TryObserveChunkEmitted(Identity, 0, TimeSpan.FromSeconds(1)));
        Assert.True(tracker.TryBeginTranscription(Identity, 0));
        clock.Milliseconds = 1500;
        Assert.True(tracker.TryCompleteTranscription(Identity, 0, WindowsRecordingTimingOutcome.Succeeded));
        clock.Milliseconds = 2000;
        Assert.True(tracker.TryMarkRecordingEnd(Identity));
        Assert.True(tracker.TrySetMode(Identity, TranscriptProcessingMode.Clean));
        Assert.True(tracker.TrySetWordCount(Identity, 12));
        Assert.True(tracker.TryBeginFinalCleanup(Identity));
        clock.Milliseconds = 2600;
        Assert.True(tracker.TryCompleteFinalCleanup(Identity, WindowsRecordingTimingOutcome.Failed));
        clock.Milliseconds = 3000;
        Assert.True(tracker.TryCompleteSession(Identity, WindowsRecordingTimingStatus.Succeeded));
        // A completed session refuses a second completion, so the projection still reports
        // Succeeded.
        Assert.False(tracker.TryCompleteSession(Identity, WindowsRecordingTimingStatus.Failed));
        return tracker.Snapshot();
    }

    [Fact]
    public void TrackedSessionIsProjectedForThePanelInTwoLanguages()
    {
        var snapshot = RecordSession();
        var english = WindowsRecordingTimingPresentation.Project(snapshot, 40, CultureInfo.GetCultureInfo("en-US"));
        var french = WindowsRecordingTimingPresentation.Project(snapshot, 40, CultureInfo.GetCultureInfo("fr-FR"));

        Assert.True(english.HasData);
        // The span runs from session start to completion, 0 to 3000 ms on the fake clock.
        Assert.Equal(TimeSpan.FromSeconds(3), english.TimelineSpan);
        Assert.Equal(["Session", "Speaking", "Words"], english.Cards.Take(3).Select(card => card.LabelText));
        Assert.Equal("Succeeded · Mode: Clean", english.Cards[0].ValueText);
        // Speaking lasts from session start to recording end, 2000 ms, and French shows it with a
        // decimal comma.
        Assert.Equal(["Parole", "2,0s"], new[] { french.Cards[1].LabelText, french.Cards[1].ValueText });
        var cleanup = english.Cards.Single(card => card.LabelKey == WindowsUiStringKey.TimingCleanup);
        Assert.Equal(("600ms", WindowsRecordingTimingVisualState.Failed), (cleanup.ValueText, cleanup.State));
        Assert.Equal("Nettoyage : 600ms (Échec)", french.Cards.Single(card => card.LabelKey == WindowsUiStringKey.TimingCleanup).AccessibleText);
        Assert.Equal(["Speaking", "Transcription", "Final cleanup"], english.Lanes.Select(lane => lane.LabelText));
        var chunk = Assert.Single(english.Chunks);
        // Chunk offsets count from session start: transcription began at 1000 ms and ended at 1500
        // ms.
        Assert.Equal(("+1.0s", "+1.5s", "500ms", "C0: 500ms (Succeeded)"), (chunk.StartOffsetText, chunk.EndOffsetText, chunk.DurationText, chunk.AccessibleText));
    }
}
