using System.Globalization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class CorrectionLearningTests
{
    private static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");

    [Fact]
    public void EditsBecomeLearnedCorrectionsAndDictionaryWords()
    {
        var learned = CorrectionLearner.Corrections(
            "please send the rensaler demo to jon before friday",
            "please send the Rensalor demo to John before friday");
        Assert.Equal([("rensaler", "Rensalor"), ("jon", "John")], learned.Select(item => (item.Original, item.Corrected)));

        var guard = new WindowsDictionaryWorkGuard();
        var pending = new WindowsAutoLearnPending();
        pending.Enqueue("owner", guard.CurrentGeneration, learned);
        Assert.True(pending.TryTake("owner", guard.CurrentGeneration, out var taken));
        Assert.True(guard.TryStart("owner", out var work));
        Assert.False(guard.TryStart("owner", out _));

        var state = new WindowsDictionaryState();
        state.ApplyRemote(["Kubernetes"], "Sales", [new LearnedCorrection("jon", "John", 2)]);
        var corrections = LearnedCorrectionHistory.Adding(taken, state.CaptureCorrections());
        var words = WindowsDictionaryWords.Promote(state.CaptureWords(), taken, out var added);
        Assert.True(guard.IsCurrent(work, " owner "));
        Assert.True(state.TryApplyLearned("owner", "owner", words, corrections));
        Assert.True(guard.TryComplete(work));

        Assert.Equal(["Kubernetes", "Rensalor", "John"], state.Words);
        Assert.Equal(3, state.Corrections.Single(item => item.Original == "jon").Count);
        Assert.Equal("2 words added: Rensalor, John", WindowsAutoLearn.BalloonMessage(added, English));
        Assert.Equal("Kubernetes\nRensalor", WindowsDictionaryWordDraft.MergeLearnedTerms("Kubernetes\n", ["kubernetes", "Rensalor"]));
        Assert.Equal(["rensaler"], WindowsLearnedCorrectionSearch.Filter(state.Corrections, "RENS").Select(item => item.Original));
        Assert.Equal(WindowsUiStringKey.NoMatchingCorrections, WindowsLearnedCorrectionSearch.EmptyCopyKey(state.Corrections.Count));
    }

    [Fact]
    public void RewritesPathsAndInsertionsAreNotLearned()
    {
        Assert.Empty(CorrectionLearner.Corrections("the cat sat on the mat", "a dog ran in a park"));
        Assert.Empty(CorrectionLearner.Corrections("open c:/temp now", "open d:/temp now"));
        Assert.Empty(CorrectionLearner.Corrections("call me later", "call me much later"));
        Assert.Empty(CorrectionLearner.Corrections("same text", "same text"));
    }

    [Fact]
    public void StaleOwnersAndGenerationsAreRefused()
    {
        var guard = new WindowsDictionaryWorkGuard();
        var pending = new WindowsAutoLearnPending();
        pending.Enqueue("owner", guard.CurrentGeneration, [new LearnedCorrection("a", "b", 1)]);
        var next = guard.Invalidate();
        Assert.False(pending.TryTake("owner", next, out _));

        Assert.True(guard.TryStart("owner", out var work));
        Assert.False(guard.IsCurrent(work, "someone-else"));
        guard.Invalidate();
        Assert.False(guard.IsCurrent(work, "owner"));
        Assert.False(guard.TryComplete(work));
        Assert.False(new WindowsDictionaryState().TryApplyCorrections("owner", "other", []));
    }

    [Fact]
    public void HistoryMergesCountsKeepsTheNewestAndEscapesThePrompt()
    {
        var many = Enumerable.Range(0, 120).Select(i => new LearnedCorrection($"w{i}", $"W{i}", 1));
        var kept = LearnedCorrectionHistory.Adding(many, []);
        Assert.Equal(LearnedCorrectionHistory.Limit, kept.Count);
        Assert.Equal("w20", kept[0].Original);

        var section = LearnedCorrectionHistory.BuildPromptSection([new LearnedCorrection("say \"hi\"", "line\nbreak", 1)]);
        Assert.EndsWith("- \"say \\\"hi\\\"\" -> \"line break\"", section);
        Assert.Empty(LearnedCorrectionHistory.Normalize([new LearnedCorrection(" ", "x", 1), new LearnedCorrection("same", "same", 1)]));

        Assert.True(WindowsAutoLearnPutRetry.ShouldRetry(new HttpRequestException(), 0, false));
        Assert.False(WindowsAutoLearnPutRetry.ShouldRetry(new HttpRequestException(), 2, false));
        Assert.False(WindowsAutoLearnPutRetry.ShouldRetry(new InvalidOperationException(), 0, false));
        Assert.Equal(TimeSpan.FromSeconds(2), WindowsAutoLearnPutRetry.DelayBeforeRetry(1));
    }
}
