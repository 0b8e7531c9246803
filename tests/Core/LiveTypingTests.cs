using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class LiveTypingTests
{
    private static readonly WindowsLiveTypingWork Work = new("owner", 3);

    private static WindowsLiveTypingCoordinator Started(bool useClipboard = false)
    {
        var coordinator = new WindowsLiveTypingCoordinator();
        coordinator.Start(new WindowsLiveTypingSessionIdentity(" owner ", 3, 77, 9, useClipboard));
        return coordinator;
    }

    [Fact]
    public void PartialTranscriptsAreTypedAndReplacedThenTheFinalTextCompletesTheSession()
    {
        var live = Started();
        Assert.Equal(WindowsLiveTypingDecisionKind.ArmDebounce, live.ObserveUpdate(" hello wor ", Work).Kind);
        var first = live.DebounceElapsed(Work);
        Assert.Equal(new WindowsLiveTypingReplacementPlan("hello wor", 0, false), first.Plan);

        // An update while the first insert is in flight waits for it, then replaces what was typed.
        Assert.Equal(WindowsLiveTypingDecisionKind.None, live.ObserveUpdate("hello world", Work).Kind);
        var second = live.ReplacementCompleted(TextInsertionOutcome.Inserted, "hello wor");
        Assert.Equal(new WindowsLiveTypingReplacementPlan("hello world", 9, false), second.Plan);
        Assert.Equal(WindowsLiveTypingDecisionKind.None, live.ReplacementCompleted(TextInsertionOutcome.Inserted, "hello world").Kind);

        var final = live.Flush("Hello, world.", Work);
        Assert.Equal(new WindowsLiveTypingReplacementPlan("Hello, world.", 11, false), final.Plan);
        Assert.Equal(WindowsLiveTypingDecision.Complete(TextInsertionOutcome.Inserted), live.ReplacementCompleted(TextInsertionOutcome.Inserted, "Hello, world."));
        Assert.Equal(13, live.TypedTextElementCount);

        // A final equal to the text typed before an in-flight partial replaces that partial.
        live = Started();
        live.ObserveUpdate("hello", Work);
        live.DebounceElapsed(Work);
        live.ReplacementCompleted(TextInsertionOutcome.Inserted, "hello");
        live.ObserveUpdate("hello there", Work);
        live.DebounceElapsed(Work);
        Assert.Equal(WindowsLiveTypingDecisionKind.WaitForInFlight, live.Flush("hello", Work).Kind);
        Assert.Equal(new WindowsLiveTypingReplacementPlan("hello", 11, false), live.ReplacementCompleted(TextInsertionOutcome.Inserted, "hello there").Plan);

        var snapshot = WindowsFinalizedLiveTranscript.Next(null, " Hello, world. ");
        Assert.True(WindowsDictationTest.TrySelectFinalizedText("owner", "owner ", snapshot, out var text));
        Assert.Equal("Hello, world.", text);
        Assert.True(WindowsFinalizedLiveTranscript.IsNewerThanBaseline(WindowsFinalizedLiveTranscript.Next(snapshot, "again"), snapshot));
        Assert.False(WindowsDictationTest.CaptureLiveTyping(WindowsLiveTyping.Capture(true), useTestSurface: true).Enabled);
    }

    [Fact]
    public void FailedInsertMakesTheSessionUnsafeAndTheFinalTextIsOnlyCopied()
    {
        var live = Started();
        live.ObserveUpdate("draft", Work);
        live.DebounceElapsed(Work);
        Assert.Equal(WindowsLiveTypingDecisionKind.None, live.ReplacementCompleted(TextInsertionOutcome.PermissionDenied, "draft").Kind);
        Assert.True(live.IsUnsafe);
        Assert.Equal(WindowsLiveTypingDecisionKind.None, live.ObserveUpdate("draft two", Work).Kind);

        var final = live.Flush("final text", Work);
        Assert.Equal(WindowsLiveTypingDecision.CopyOnly("final text", TextInsertionOutcome.PermissionDenied), final);
        Assert.Equal(WindowsLiveTypingDecisionKind.CompleteSession, live.CopyFinished(TextInsertionOutcome.CopiedToClipboard).Kind);
    }

    [Fact]
    public void NothingTypedHandsOverToNormalInsertionAndForeignWorkIsIgnored()
    {
        var live = Started();
        Assert.Equal(WindowsLiveTypingDecisionKind.None, live.ObserveUpdate("text", new WindowsLiveTypingWork("owner", 4)).Kind);
        Assert.Equal(WindowsLiveTypingDecision.DelegateToNormalInsertion, live.Flush("final", Work));
        Assert.Equal(WindowsLiveTypingDecision.Complete(), Started().Flush("final", new WindowsLiveTypingWork("intruder", 3)));

        var abandoned = Started();
        abandoned.Abandon();
        Assert.Equal(WindowsLiveTypingDecision.Complete(), abandoned.Flush("final", Work));

        Assert.False(WindowsLocalPrivacyFeatureGate.IsAvailable(WindowsUpdateChannel.Stable, true));
        Assert.Equal(new WindowsLocalPrivacyFeatureSettings(true, true, true), WindowsLocalPrivacyFeatureGate.ResolvedSettings(WindowsUpdateChannel.Beta, true, false, true));
    }
}
