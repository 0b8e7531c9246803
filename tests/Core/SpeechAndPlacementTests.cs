/*
 * Covers read-back of dictation and window placement. It checks a rolling buffer of input levels
 * and the voice chosen for automatic speech. It parses a voice profile out of a model reply and
 * checks owner-bound voice references and replay. It also checks window positions within a monitor
 * rectangle, the startup command line and the checkout attribution prompt.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class SpeechAndPlacementTests
{
    [Fact]
    public void SessionWaveformKeepsTheRecentLevelsOfTheRecording()
    {
        var waveform = new WindowsSessionWaveform();
        // A level observed before Begin is refused, so levels from outside a recording are never
        // stored.
        Assert.False(waveform.Observe(-20));
        waveform.Begin(-80);
        // Levels from 0 down to -249 are fed in, and only Capacity of them remain. The first kept
        // reads -50, and the newest is held at -60, the same floor the -80 threshold is raised to.
        for (var i = 0; i < 250; i++) waveform.Observe(-i);
        // NaN is refused instead of being recorded.
        Assert.False(waveform.Observe(float.NaN));
        waveform.End();

        var shown = waveform.Snapshot();
        Assert.Equal(WindowsSessionWaveform.Capacity, shown.Samples.Count);
        Assert.Equal((-50f, -60f, -60f), (shown.Samples[0], shown.Samples[^1], shown.SilenceThresholdDb));
        Assert.False(shown.IsRecording);
    }

    [Fact]
    public void DictationIsSpokenWithTheAnalyzedVoiceAndTheReferenceOfItsOwner()
    {
        var speech = WindowsAutomaticDictationSpeech.Capture(true, "SAGE");
        Assert.True(WindowsAutomaticDictationSpeech.ShouldStart(speech, "Read me"));
        // Continuing is refused because the session number 2 no longer matches 1, the one the
        // speech was started for.
        Assert.False(WindowsAutomaticDictationSpeech.MayContinue(new("owner", 1), 2, "owner", false));

        var analysis = WindowsVoiceAnalysis.Capture(true);
        Assert.True(WindowsVoiceAnalysis.ShouldStart(speech, analysis, alreadyStarted: false, "text"));
        // The JSON is found inside a fenced block with chat text around it. The suggested voice is
        // lower-cased and the instructions are trimmed.
        var profile = WindowsVoiceAnalysis.ParseProfile("Sure! ```json\n{\"gender\":\"male\",\"suggested_voice\":\"ONYX\",\"tts_instructions\":\"  Speak slowly.  \"}\n```");
        Assert.Equal(("male", "onyx", true), (profile.Gender, profile.SuggestedVoice, profile.ParsedJson));
        Assert.Equal(new WindowsDictationSpeechPlan("onyx", "Speak slowly."), WindowsVoiceAnalysis.ResolveSpeech(speech, analysis, profile));
        // A reply that is not JSON leaves the voice of the captured speech setting, here sage.
        Assert.Equal("sage", WindowsVoiceAnalysis.ResolveSpeech(speech, analysis, WindowsVoiceAnalysis.ParseProfile("not json")).Voice);
        Assert.Contains("TARGET language (German)", WindowsVoiceAnalysis.BuildSystemPrompt(WindowsVoiceAnalysis.ResolvePromptLanguage("de", "fr")));
        // A target of same resolves to the speaking language, so fr gives French.
        Assert.Equal("French", WindowsVoiceAnalysis.ResolvePromptLanguage("same", "fr"));

        var reference = WindowsVoiceReference.FromLiveWav(" owner ", [1, 2, 3]);
        // The WAV bytes 1, 2, 3 come back as their Base64 text, but only for the owner after
        // trimming.
        Assert.Equal("AQID", WindowsVoiceReference.CaptureForOwner(reference, "owner"));
        Assert.Null(WindowsVoiceReference.CaptureForOwner(reference, "other"));
        // A buffer of 2,250,001 bytes is refused, so the size limit lies at or below that length.
        Assert.Null(WindowsVoiceReference.FromLiveWav("owner", new byte[2_250_001]));

        var replay = new WindowsSessionSpeechReplayIdentity("owner", 3);
        Assert.True(WindowsSessionSpeechReplay.MayContinue(new(replay, 1), 1, 3, "owner", "owner", 3, false, false));
        // Replay is refused while the account is being deleted, even when owner and session match.
        Assert.False(WindowsSessionSpeechReplay.MayUse(replay, 3, "owner", "owner", 3, false, isDeletingAccount: true));
    }

    [Fact]
    public async Task SlowOrFailedAnalysisIsSkipped()
    {
        // An analysis that outlasts the 20 ms timeout yields null, and so does one that faults, so
        // speech never waits on or fails from the analysis.
        Assert.Null(await WindowsVoiceAnalysis.TryCompleteAsync(Task.Delay(1000).ContinueWith(_ => WindowsVoiceProfile.Default), TimeSpan.FromMilliseconds(20), CancellationToken.None));
        Assert.Null(await WindowsVoiceAnalysis.TryCompleteAsync(Task.FromException<WindowsVoiceProfile>(new HttpRequestException()), TimeSpan.FromSeconds(1), CancellationToken.None));
        var parsed = WindowsVoiceAnalysis.ParseProfile("{\"tone\":\"warm\"}");
        Assert.Equal(parsed, await WindowsVoiceAnalysis.TryCompleteAsync(Task.FromResult(parsed), TimeSpan.FromSeconds(1), CancellationToken.None));
        // An unknown voice name falls back to nova.
        Assert.Equal("nova", WindowsVoiceAnalysis.ParseProfile("{\"suggested_voice\":\"robot\"}").SuggestedVoice);
    }

    [Fact]
    public void WindowsArePlacedNearTheCursorOrTopCentreAndStartInTheBackground()
    {
        var screen = new WindowsPixelRect(0, 0, 1920, 1080);
        // A 200 by 100 window is centred on cursor x (600 - 100 = 500) and placed 20 pixels below
        // it (400 + 20 = 420).
        Assert.Equal(new WindowsPixelPoint(500, 420), WindowsMonitorPlacement.NearCursor(screen, new(600, 400), 200, 100, 20, 8));
        // Near the corner, x is pulled in to keep an 8-pixel margin (1920 - 200 - 8 = 1712). The
        // window then goes above the cursor instead (1050 - 20 - 100 = 930).
        Assert.Equal(new WindowsPixelPoint(1712, 930), WindowsMonitorPlacement.NearCursor(screen, new(1910, 1050), 200, 100, 20, 8));
        // The rectangle is left, top, right, bottom. Its centre (1920 + 3840) / 2 = 2880, minus
        // half the 400 width, gives 2680, and y is the 40 offset.
        Assert.Equal(new WindowsPixelPoint(2680, 40), WindowsMonitorPlacement.TopCenter(new WindowsPixelRect(1920, 0, 3840, 1080), 400, 40));
        // The path is quoted because it contains spaces, and the background switch follows it.
        Assert.Equal("\"C:\\Program Files\\Rensalor\\Rensalor.exe\" --background", WindowsStartupCommand.Format(@"C:\Program Files\Rensalor\Rensalor.exe"));
        Assert.Throws<ArgumentException>(() => WindowsStartupCommand.Format(" "));
    }

    [Fact]
    public async Task CheckoutAsksWhereTheUserHeardOfUsOnceAndStillChecksOutWhenSavingFails()
    {
        // The prompt appears only when no source is stored and the user has not skipped it this
        // session.
        Assert.True(CheckoutAttributionFlow.ShouldPrompt(null, skippedThisSession: false));
        Assert.False(CheckoutAttributionFlow.ShouldPrompt("google", false));
        Assert.False(CheckoutAttributionFlow.ShouldPrompt(null, skippedThisSession: true));

        var steps = new List<string>();
        // The save callback throws, the failure callback runs, and checkout still proceeds
        // afterwards.
        await CheckoutAttributionFlow.ProceedAsync(
            HeardAboutSource.Friend,
            source => { steps.Add("save " + source.ToApiValue()); throw new HttpRequestException(); },
            () => { steps.Add("checkout"); return Task.CompletedTask; },
            () => steps.Add("save failed"));
        // With no source the throwing save is never called, so only checkout runs.
        await CheckoutAttributionFlow.ProceedAsync(null, _ => throw new InvalidOperationException(), () => { steps.Add("checkout"); return Task.CompletedTask; });

        Assert.Equal(["save friend", "save failed", "checkout", "checkout"], steps);
    }
}
