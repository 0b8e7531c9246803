/*
 * Runs RensalorApiClient against the gateway from GatewayFixture and checks two things: what the
 * client returns, and what it sent. The sent requests are read back from the fixture's log, which
 * holds the path, body and client header of each request in order, and from the usage counters in
 * the profile. The tests assert exact counts such as Sent[0], one translation or 11 TTS
 * characters. They therefore rely on each call to gateway.Client giving a fresh request log and an
 * account with no usage. Latency is checked through a WindowsLatencyTracker passed in, whose
 * per-operation counts show how many calls were timed.
 */
using System.Text.Json;
using Rensalor.Windows.Api;
using Rensalor.Windows.Core;
using Rensalor.Windows.Tests.Support;

namespace Rensalor.Windows.Tests.Api;

public class ApiClientTests(GatewayFixture gateway) : IClassFixture<GatewayFixture>
{
    /// <summary>
    /// Shorthand so that every call reads as passing no cancellation.
    /// </summary>
    private static readonly CancellationToken None = CancellationToken.None;

    /// <summary>
    /// Local engine for the router that throws on any call; the first test asks for the cloud route
    /// and expects a Cloud-sourced result, so this engine must never be reached.
    /// </summary>
    private sealed class NoLocalModel : IWindowsLocalTranscriptionEngine
    {
        public Task<string> TranscribeAsync(byte[] wavAudio, string language, CancellationToken cancellationToken) =>
            throw new NotSupportedException();
    }

    /// <summary>
    /// Parses a logged request body and returns its system_prompt string; GetProperty throws when
    /// the field is missing, which fails the test.
    /// </summary>
    private static string SystemPrompt(string body) => JsonDocument.Parse(body).RootElement.GetProperty("system_prompt").GetString()!;

    [Fact]
    public async Task TranscribesThroughTheRouterAndCountsARepeatedUploadOnce()
    {
        var tracker = new WindowsLatencyTracker();
        var (client, _, requests) = gateway.Client(tracker: tracker);
        var wav = SpeechWav.Mono16Khz("what do you do");
        // The chunk id chunk-1 is reused by the second upload below, so the two uploads are the
        // same chunk.
        var request = new WindowsCloudTranscriptionRequest(wav, "en", "Rensalor", TimeSpan.FromSeconds(2.4), "chunk-1");

        var routed = await new WindowsTranscriptionRouter(new NoLocalModel(), client)
            .TranscribeAsync(WindowsTranscriptionRoute.Cloud, false, request, _ => true, None);
        // Same audio, duration and chunk id again, this time sent straight through the client
        // rather than the router.
        var repeated = await client.TranscribeAsync(wav, "en", "Rensalor", TimeSpan.FromSeconds(2.4), "chunk-1", None);

        Assert.Equal(WindowsTranscriptionSource.Cloud, routed.Source);
        Assert.Equal("what do you do", routed.Text);
        Assert.Equal(routed.Text, repeated);
        // The first request is multipart form data, and its dictionary field carries the preferred
        // word Rensalor.
        Assert.Contains("name=\"dictionary\"\r\n\r\nRensalor", requests.Sent[0].Body);
        var profile = await client.GetProfileAsync(None);
        // The expected totals show that the repeated chunk is counted once: four words, and 2.4 s
        // / 60 = 0.04 minutes, where a second count would give eight words and 0.08.
        Assert.Equal(routed.Text.Split(' ').Length, profile.UsageToday.WordsTranscribed);
        Assert.Equal(0.04, profile.UsageCurrentPeriod.Used.MinutesUsed, 3);
        // Both uploads are timed, the repeated one included.
        Assert.Equal(2, tracker.StatsFor(WindowsLatencyOperation.Transcribe)!.Value.Count);
    }

    [Fact]
    public async Task CleansUpWithDictionaryCorrectionsToneAndHintsInThePrompt()
    {
        var tracker = new WindowsLatencyTracker();
        var (client, _, requests) = gateway.Client(tracker: tracker);

        // After the text come the language, preferred words, user context, tone instruction,
        // language hints and one learned correction from rensaler to Rensalor.
        var cleaned = await client.CleanUpAsync(
            "so um the meeting is at noon", "auto", ["Rensalor"], "I work in sales", "Write like a formal e-mail.",
            ["de", "fr"], [new LearnedCorrection("rensaler", "Rensalor", 3)], None);

        Assert.Equal("so um the meeting is at noon", cleaned);
        // Single also asserts that exactly one request was sent.
        var prompt = SystemPrompt(requests.Sent.Single().Body);
        Assert.Contains("Preferred words/spellings: Rensalor", prompt);
        Assert.Contains("rensaler", prompt);
        Assert.Contains("User context: I work in sales", prompt);
        // ReplaceLineEndings lets the check hold whatever newline the client uses, and EndsWith
        // requires the tone instruction to be the last part of the prompt.
        Assert.EndsWith("TONE ADJUSTMENT:\n" + "Write like a formal e-mail.", prompt.ReplaceLineEndings("\n"));
        // The hint de must appear in the prompt as the language name German.
        Assert.Contains("German", prompt);
        Assert.Equal(1, tracker.StatsFor(WindowsLatencyOperation.ChatCleanup)!.Value.Count);
    }

    [Fact]
    public async Task TranslatesAndRunsTextActionsCountedInTheProfile()
    {
        var tracker = new WindowsLatencyTracker();
        var (client, _, requests) = gateway.Client(tracker: tracker);

        // Each of the five calls must return its input unchanged; for SpellCheckAsync that means
        // reading corrected_text out of the JSON the gateway returns for the spell-check prompt.
        Assert.Equal("Good morning", await client.TranslateAsync("Good morning", "de", [], "", "auto", null, None));
        Assert.Equal("Make it short.", await client.RewriteAsync("Make it short.", "concise", [], "", None));
        Assert.Equal("Long text.", await client.SummarizeAsync("Long text.", None));
        Assert.Equal("Speling.", await client.SpellCheckAsync("Speling.", [], "", None));
        Assert.Equal("Draft", await client.RunCustomActionAsync("Draft", "Rewrite as an e-mail.", [], "", None));

        Assert.Contains("translate the user's text to German", SystemPrompt(requests.Sent[0].Body));
        Assert.Contains("as short and concise as possible", SystemPrompt(requests.Sent[1].Body));
        // Sent[4] is the fifth call, the custom action, whose instruction goes into the system
        // prompt.
        Assert.Contains("Rewrite as an e-mail.", SystemPrompt(requests.Sent[4].Body));
        var used = (await client.GetProfileAsync(None)).UsageToday;
        // Only the translation counts as a translation; rewrite, summary, spell check and custom
        // action count one action each, giving (1, 4).
        Assert.Equal((1, 4), (used.TranslationsUsed, used.ActionsUsed));
        Assert.Equal(4, tracker.StatsFor(WindowsLatencyOperation.Chat)!.Value.Count);
    }

    [Fact]
    public async Task SpellCheckWithExplanationsFallsBackToThePlainCheckWhenTheReplyIsNotJson()
    {
        var (client, _, requests) = gateway.Client();
        var structured = await client.SpellCheckWithExplanationsAsync("Their is a typo.", [], "", None);
        // With the gateway's JSON reply the structured path is used and the text comes back
        // unchanged.
        Assert.Equal(("Their is a typo.", true), (structured.CorrectedText, structured.UsedStructuredContent));

        // From here on, any reply holding corrected_text is replaced by a content string that is
        // not JSON, so the structured parse has to fail.
        requests.RewriteReply = (_, reply) => reply.Contains("corrected_text") ? "{\"content\":\"no json at all\"}" : reply;
        var fallback = await client.SpellCheckWithExplanationsAsync("Their is a typo.", [], "", None);

        Assert.False(fallback.UsedStructuredContent);
        Assert.Equal("Their is a typo.", fallback.CorrectedText);
        Assert.Empty(fallback.Corrections);
        // Three requests in all: the first structured call, then the second structured call and
        // the plain check it falls back to.
        Assert.Equal(3, requests.Sent.Count);
    }

    [Fact]
    public async Task SynthesizesSpeechAndAnalyzesTheVoice()
    {
        var (client, _, _) = gateway.Client();

        var audio = await client.SynthesizeSpeechAsync("Hello there", "nova", None);
        var profile = await client.AnalyzeVoiceAsync("I think we should ship it today.", "en", None);

        // The bytes must start a RIFF (WAV) file and hold more than a header's worth of audio.
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(audio, 0, 4));
        Assert.True(audio.Length > 1000);
        Assert.True(profile.ParsedJson);
        // nova is the suggested_voice in the gateway's fixed voice profile, and ParsedJson shows
        // the reply was read as JSON.
        Assert.Equal("nova", profile.SuggestedVoice);
        // 11 is the length of "Hello there"; the voice analysis adds no TTS characters.
        Assert.Equal(11, (await client.GetProfileAsync(None)).UsageToday.TtsCharsUsed);
    }

    [Fact]
    public async Task DictionaryIsSavedAndReadBackAndASaveWithoutCorrectionsKeepsThem()
    {
        var (client, _, _) = gateway.Client();

        await client.SaveDictionaryAsync(["Rensalor", "Kubernetes"], "Engineer", [new LearnedCorrection("cooper", "Kubernetes", 2)], None);
        // This overload passes no corrections. The gateway keeps stored corrections only when the
        // body has no corrections array, so the client must leave that field out rather than send
        // an empty list.
        await client.SaveDictionaryAsync(["Rensalor"], "Manager", None);
        var dictionary = await client.GetDictionaryAsync(None);

        // The second save replaces the words and the user context, while the correction from the
        // first save remains.
        Assert.Equal(["Rensalor"], dictionary.Words);
        Assert.Equal("Manager", dictionary.UserContext);
        var correction = Assert.Single(dictionary.Corrections);
        Assert.Equal(("cooper", "Kubernetes"), (correction.Original, correction.Corrected));
        Assert.NotNull(dictionary.UpdatedAt);
    }

    [Fact]
    public async Task HeardAboutIsStoredAndABadValueSendsNothing()
    {
        var (client, _, requests) = gateway.Client();

        // An unknown source is rejected inside the client, before any request is sent.
        await Assert.ThrowsAsync<ArgumentException>(() => client.SaveHeardAboutAsync("television", None));
        Assert.Empty(requests.Sent);
        // Surrounding spaces and capitals are accepted and parsed to LinkedIn; the gateway takes
        // only lower-case values, so the stored value reads linkedin.
        Assert.Equal(HeardAboutSource.LinkedIn, await client.SaveHeardAboutAsync(" LinkedIn ", None));
        Assert.Equal("linkedin", (await client.GetProfileAsync(None)).User.HeardAbout);
    }

    [Fact]
    public async Task CheckoutGivesALinkButTheAccountStaysUnpaid()
    {
        var (client, _, _) = gateway.Client();

        var checkout = await client.CreateMonthlyCheckoutAsync(None);
        var portal = await client.GetBillingPortalAsync(None);

        Assert.Equal(("https", "monthly"), (checkout.CheckoutUrl.Scheme, checkout.Plan));
        Assert.StartsWith("txn_", checkout.TransactionId);
        Assert.Equal(new PortalResponse(null!, null!), portal);
        Assert.Equal("free", (await client.GetProfileAsync(None)).Subscription.Plan);
    }

    [Fact]
    public async Task DeletingTheAccountRemovesItsDataAndNeedsTheAccountsEmail()
    {
        var (client, tokens, _) = gateway.Client();
        await client.SaveDictionaryAsync(["Rensalor"], "context", None);

        // A different address gets a 400 from the gateway, surfaced as a RensalorApiException that
        // carries the status.
        var wrong = await Assert.ThrowsAsync<RensalorApiException>(() => client.DeleteAccountAsync("someone@else.com", null, None));
        Assert.Equal(400, wrong.StatusCode);
        // The padded, upper-cased address still succeeds; the gateway compares ordinally against
        // the lower-cased account address, so the client has to trim and lower-case it first.
        await client.DeleteAccountAsync("  " + tokens.Email.ToUpperInvariant(), "secret", None);

        // The same token signs in again after the deletion, which makes a new empty account, so
        // the dictionary has no words.
        Assert.Empty((await client.GetDictionaryAsync(None)).Words);
    }

    [Fact]
    public async Task TracksAccuracyAfterRefreshingTheTokenOnceAndFailuresCarryStatusAndBody()
    {
        // The first token has no @, so the gateway answers 401; the client is expected to refresh
        // once and send the request again.
        var (client, tokens, requests) = gateway.Client(firstToken: "expired-token");
        await client.TrackAccuracyAsync(new WindowsAccuracyMetric(7, 6, 2, false), None);
        Assert.Equal(1, tokens.Refreshes);
        // Two requests: the refused one and the retry with the refreshed token.
        Assert.Equal(2, requests.Sent.Count);
        Assert.Equal("/usage/track-accuracy", requests.Sent[1].Path);
        // The metric's four values are sent as snake_case fields in constructor order.
        Assert.Equal("""{"original_words":7,"edited_words":6,"words_changed":2,"accepted":false}""", requests.Sent[1].Body);

        // A separate client whose token source yields no usable token, so the gateway refuses the
        // request with 401.
        var refused = new RensalorApiClient(
            new HttpClient { BaseAddress = gateway.BaseAddress },
            new GatewayFixture.Tokens(null, ""),
            new RensalorClientIdentity("windows", "10.0", "1.0.0", "100", "device-1", "stable"));
        var error = await Assert.ThrowsAsync<RensalorApiException>(() => refused.GetProfileAsync(None));
        Assert.Equal(401, error.StatusCode);
        // The exception carries the gateway's error text as Message and the raw JSON as
        // ResponseBody.
        Assert.Equal("Not signed in.", error.Message);
        Assert.Contains("Not signed in.", error.ResponseBody);
    }

    [Fact]
    public async Task BlankInputSendsNothingAndTheUpdateChannelRidesInTheClientHeader()
    {
        var (client, _, requests) = gateway.Client();

        // Blank or whitespace input returns an empty or default result without calling the
        // gateway.
        Assert.Equal(string.Empty, await client.CleanUpAsync("  ", "en", [], "", None));
        Assert.Equal(string.Empty, await client.TranslateAsync("", "de", [], "", None));
        Assert.Empty(await client.SynthesizeSpeechAsync(" ", "nova", None));
        Assert.Equal(WindowsVoiceProfile.Default, await client.AnalyzeVoiceAsync("", "en", None));
        Assert.Empty(requests.Sent);

        await client.GetProfileAsync(None);
        client.SetUpdateChannel(WindowsUpdateChannel.Beta);
        await client.GetProfileAsync(None);
        // The client header is platform/OS version, app version/build, device id and update
        // channel, taken from RensalorClientIdentity; after SetUpdateChannel only the last part
        // changes, from stable to beta.
        Assert.Equal("windows/10.0 1.0.0/100 device-1 stable", requests.Sent[0].Client);
        Assert.Equal("windows/10.0 1.0.0/100 device-1 beta", requests.Sent[1].Client);
    }
}
