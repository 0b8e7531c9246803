/*
 * Talks to the dictation backend over HTTP for the Windows client. It uploads WAV audio for
 * transcription and sends text with generated system prompts to a chat endpoint for cleanup,
 * translation, rewriting, summaries, spell checks, custom actions and voice analysis. It also
 * requests speech synthesis and reads or updates the account profile, dictionary, billing links
 * and usage metrics. Every network call goes through SendAuthorizedAsync, which attaches the
 * bearer token and client-identity header, applies a per-attempt timeout and refreshes the token
 * once on 401; only the AI calls also resend once after a 5xx, network error or timeout. AI calls
 * are timed by MeasureAiAsync, build their body once and reuse a single Idempotency-Key across
 * resends, and most chat replies pass through SanitizeChatOutput. The client identity is the one
 * field that changes after construction, and SetUpdateChannel swaps it as a whole.
 */
using Rensalor.Windows.Core;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Rensalor.Windows.Api;

/// <summary>
/// Serves as the cloud transcription engine and also exposes the account, billing and text-action
/// calls. Per-call data lives in locals and closures rather than fields, so concurrent calls on one
/// instance do not share request bodies, keys or retry flags.
/// </summary>
public sealed class RensalorApiClient : IWindowsCloudTranscriptionEngine
{
    /// <summary>
    /// Applied in the constructor only when the supplied HttpClient has no BaseAddress yet, so a
    /// base address the caller already configured takes precedence. Every request path below is
    /// relative and resolves against whichever base is in effect.
    /// </summary>
    public static readonly Uri ProductionBaseUri = new("https://dictation-gateway.example");

    /// <summary>
    /// Shared by every serialization and deserialization here. Web defaults give camelCase property
    /// names and case-insensitive reading, and the converter handles learned corrections.
    /// Dictionary payload keys are not renamed by this policy, so keys such as user_content go out
    /// exactly as written.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = CreateJsonOptions();
    /// <summary>
    /// The constructor changes this client's base address, timeout and default headers, so those
    /// settings also apply to any other code using the same HttpClient instance.
    /// </summary>
    private readonly HttpClient _httpClient;
    /// <summary>
    /// Supplies the bearer token once at the start of each SendAuthorizedAsync call, and a forced
    /// refresh after the first 401 of that call.
    /// </summary>
    private readonly IAccessTokenProvider _accessTokenProvider;
    // Written from the UI thread, read from API/billing background requests.
    private RensalorClientIdentity _clientIdentity;
    /// <summary>
    /// Optional. When it is null, MeasureAiAsync runs the action without taking any timestamp.
    /// </summary>
    private readonly WindowsLatencyTracker? _latencyTracker;

    public RensalorApiClient(
        HttpClient httpClient,
        IAccessTokenProvider accessTokenProvider,
        RensalorClientIdentity clientIdentity,
        WindowsLatencyTracker? latencyTracker = null)
    {
        _httpClient = httpClient;
        _accessTokenProvider = accessTokenProvider;
        _clientIdentity = clientIdentity;
        _latencyTracker = latencyTracker;
        _httpClient.BaseAddress ??= ProductionBaseUri;
        // Cancellation is owned by per-operation token sources. Keeping this infinite avoids
        // a second hidden timeout while still allowing generous explicit request timeouts.
        _httpClient.Timeout = Timeout.InfiniteTimeSpan;
        // Turns off the Expect: 100-continue handshake so request bodies, including large WAV
        // uploads, are sent immediately instead of waiting for an interim server reply.
        _httpClient.DefaultRequestHeaders.ExpectContinue = false;
    }

    /// <summary>
    /// Replaces the whole identity record with a copy whose Channel holds the persisted form of the
    /// channel. Because the reference is swapped in one write, AddRequestHeaders on a background
    /// thread sees either the old identity or the new one, never a mix. Requests already built keep
    /// the header they were given.
    /// </summary>
    public void SetUpdateChannel(WindowsUpdateChannel channel)
    {
        var current = Volatile.Read(ref _clientIdentity);
        Volatile.Write(
            ref _clientIdentity,
            current with { Channel = WindowsUpdatePolicy.ToPersistedValue(channel) });
    }

    /// <summary>
    /// Runs once for the static field. The converter must be added here, before first use, because
    /// System.Text.Json options become read-only once they have been used for serialization.
    /// </summary>
    private static JsonSerializerOptions CreateJsonOptions()
    {
        var options = new JsonSerializerOptions(JsonSerializerDefaults.Web);
        options.Converters.Add(new LearnedCorrectionsJsonConverter());
        return options;
    }

    /// <summary>
    /// Derives the per-attempt timeout for a transcription upload from the multipart body size. For
    /// example, 1,000,000 bytes gives 30 + 20 = 50 s, raised to the 60 s floor; 3,000,000 bytes
    /// gives 90 s; anything from 7,500,000 bytes up is capped at 180 s. The floor applies to every
    /// body up to 1,500,000 bytes.
    /// </summary>
    public static TimeSpan AdaptiveTranscriptionTimeout(int bodyBytes)
    {
        // Zero is accepted and yields the 60 s floor; only negative sizes throw.
        if (bodyBytes < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(bodyBytes), "Body size must not be negative.");
        }

        // WAV data grows linearly with recorded duration. Floor short clips against connection
        // setup jitter, then add one second for every 50 KB up to the 180-second ceiling.
        var seconds = Math.Min(180, Math.Max(60, 30 + bodyBytes / (double)50_000));
        return TimeSpan.FromSeconds(seconds);
    }

    /// <summary>
    /// Overload for callers without their own key. It uses a fresh GUID in the default hyphenated
    /// 36-character form, which passes ValidateIdempotencyKey. Two calls with identical audio
    /// therefore still carry different keys.
    /// </summary>
    public Task<string> TranscribeAsync(
        byte[] wavAudio,
        string language,
        string dictionary,
        TimeSpan? duration,
        CancellationToken cancellationToken,
        string? provider = null)
        => TranscribeAsync(wavAudio, language, dictionary, duration, Guid.NewGuid().ToString(), cancellationToken, provider);

    /// <summary>
    /// The transcription router's cloud engine: one upload under the request's idempotency key.
    /// </summary>
    public Task<string> TranscribeAsync(
        WindowsCloudTranscriptionRequest request,
        CancellationToken cancellationToken)
    {
        // Null is rejected before any validation or timing. The request's own key is passed
        // through, so resubmitting the same request object sends the same Idempotency-Key.
        ArgumentNullException.ThrowIfNull(request);
        return TranscribeAsync(
            request.WavAudio,
            request.Language,
            request.Dictionary,
            request.Duration,
            request.IdempotencyKey,
            cancellationToken,
            request.Provider);
    }

    public async Task<string> TranscribeAsync(
        byte[] wavAudio,
        string language,
        string dictionary,
        TimeSpan? duration,
        string idempotencyKey,
        CancellationToken cancellationToken,
        string? provider = null)
    {
        // Key validation and provider resolution run before MeasureAiAsync, so a bad key or
        // provider throws without a network call and without a latency record.
        idempotencyKey = ValidateIdempotencyKey(idempotencyKey);
        var resolvedProvider = WindowsAiProviders.RequireRequestValue(provider);
        return await MeasureAiAsync(WindowsLatencyOperation.Transcribe, async () =>
        {
            // The boundary is dashes followed by the first 16 hex digits of a new GUID. The same
            // string has to appear in the body and in the Content-Type header, so it is passed to
            // both builders.
            var boundary = "------------------------" + Guid.NewGuid().ToString("N")[..16];
            // The body is built once, outside the send delegate. Every attempt, whether after a
            // token refresh or a transient retry, therefore uploads identical bytes under the same
            // key, and the body length also sets the adaptive timeout.
            var body = BuildTranscriptionMultipartBody(
                boundary,
                wavAudio,
                language,
                dictionary,
                duration,
                resolvedProvider);
            // The response is disposed when this lambda ends, because SendAuthorizedAsync hands
            // ownership of the response it returns to its caller.
            using var response = await SendAuthorizedAsync(
                () => CreateTranscriptionRequest(boundary, body, idempotencyKey),
                retryTransient: true,
                cancellationToken,
                attemptTimeout: AdaptiveTranscriptionTimeout(body.Length));
            // The body is read before the status check so that FromResponse can include the
            // server's error text.
            var responseBody = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw RensalorApiException.FromResponse(response, responseBody);
            }

            // A success body that is not JSON makes JsonDocument.Parse throw a JsonException,
            // which propagates unwrapped.
            using var document = JsonDocument.Parse(responseBody);
            // Accepts either a "text" or a "transcription" property and prefers "text" when both
            // exist. A JSON null value yields an empty string rather than an error.
            if (document.RootElement.TryGetProperty("text", out var text))
            {
                return text.GetString() ?? string.Empty;
            }

            if (document.RootElement.TryGetProperty("transcription", out var transcription))
            {
                return transcription.GetString() ?? string.Empty;
            }

            // A success status with neither property is still reported as a RensalorApiException,
            // carrying that success status code.
            throw new RensalorApiException((int)response.StatusCode, "Missing transcription text in response.");
        });
    }

    /// <summary>
    /// Fetches the stored dictionary without transient retries. A JSON null body yields an empty
    /// dictionary, and in every case the corrections pass through
    /// LearnedCorrectionHistory.Normalize before the result is returned.
    /// </summary>
    public async Task<UserDictionary> GetDictionaryAsync(CancellationToken cancellationToken)
    {
        using var response = await SendAuthorizedAsync(
            () => new HttpRequestMessage(HttpMethod.Get, "/me/dictionary"),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }

        var dictionary = JsonSerializer.Deserialize<UserDictionary>(body, JsonOptions)
            ?? new UserDictionary([], string.Empty, null);
        return dictionary with
        {
            Corrections = LearnedCorrectionHistory.Normalize(dictionary.Corrections)
        };
    }

    /// <summary>
    /// Sends only words and user_context, so the payload has no corrections property at all, unlike
    /// the next overload. The member user_context keeps its underscore because the camelCase policy
    /// only lowercases the first letter.
    /// </summary>
    public Task SaveDictionaryAsync(
        IReadOnlyList<string> words,
        string userContext,
        CancellationToken cancellationToken)
        => PutDictionaryAsync(new { words, user_context = userContext }, cancellationToken);

    /// <summary>
    /// Normalizes corrections on the client before the PUT, using the same normalization that
    /// GetDictionaryAsync applies when reading them back.
    /// </summary>
    public Task SaveDictionaryAsync(
        IReadOnlyList<string> words,
        string userContext,
        IReadOnlyList<LearnedCorrection> corrections,
        CancellationToken cancellationToken)
        => PutDictionaryAsync(
            new { words, user_context = userContext, corrections = LearnedCorrectionHistory.Normalize(corrections) },
            cancellationToken);

    /// <summary>
    /// Shared PUT for both save overloads, with no resend on 5xx or network errors. A failure
    /// status raises RensalorApiException with the response text; a success body is read but not
    /// used.
    /// </summary>
    private async Task PutDictionaryAsync(object payload, CancellationToken cancellationToken)
    {
        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(HttpMethod.Put, "/me/dictionary", payload),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }
    }

    /// <summary>
    /// Returns the deserialized account profile. A JSON null body counts as a missing profile and
    /// raises RensalorApiException with the success status code.
    /// </summary>
    public async Task<MeResponse> GetProfileAsync(CancellationToken cancellationToken)
    {
        using var response = await SendAuthorizedAsync(
            () => new HttpRequestMessage(HttpMethod.Get, "/me"),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }

        return JsonSerializer.Deserialize<MeResponse>(body, JsonOptions)
            ?? throw new RensalorApiException((int)response.StatusCode, "Missing account profile in response.");
    }

    public async Task<HeardAboutSource> SaveHeardAboutAsync(string heardAbout, CancellationToken cancellationToken)
    {
        // Parsing happens before any network call, so an unknown value throws ArgumentException
        // without contacting the server. The value actually sent is the canonical form from
        // ToApiValue.
        var source = HeardAboutSources.Parse(heardAbout)
            ?? throw new ArgumentException("Invalid heard_about.", nameof(heardAbout));

        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(
                HttpMethod.Put,
                "/me/heard-about",
                new HeardAboutRequest(HeardAboutSources.ToApiValue(source))),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }

        var payload = JsonSerializer.Deserialize<HeardAboutWireResponse>(body, JsonOptions)
            ?? throw new RensalorApiException((int)response.StatusCode, "Missing heard_about in response.");
        // The server's echo is parsed again, so the returned value reflects the reply rather than
        // the input. A null body or an unrecognized echo raises RensalorApiException.
        return HeardAboutSources.Parse(payload.HeardAbout)
            ?? throw new RensalorApiException((int)response.StatusCode, "Invalid heard_about in response.");
    }

    /// <summary>
    /// Requests a monthly-plan checkout. The checkout URL must parse as an absolute https URI or
    /// the call throws; TransactionId and Plan are passed through unchanged.
    /// </summary>
    public async Task<CheckoutResponse> CreateMonthlyCheckoutAsync(CancellationToken cancellationToken)
    {
        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(HttpMethod.Post, "/paddle/checkout", new { plan = "monthly" }),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }

        var payload = JsonSerializer.Deserialize<CheckoutWireResponse>(body, JsonOptions)
            ?? throw new RensalorApiException((int)response.StatusCode, "Missing checkout details in response.");
        return new CheckoutResponse(
            ParseHttpsUri(payload.CheckoutUrl, "checkout URL", response.StatusCode),
            payload.TransactionId,
            payload.Plan);
    }

    /// <summary>
    /// Sends an empty JSON object as the POST body. Each portal URL is optional: a blank value
    /// becomes null, but a non-blank value that is not absolute https throws.
    /// </summary>
    public async Task<PortalResponse> GetBillingPortalAsync(CancellationToken cancellationToken)
    {
        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(HttpMethod.Post, "/paddle/portal", new Dictionary<string, object?>()),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }

        var payload = JsonSerializer.Deserialize<PortalWireResponse>(body, JsonOptions)
            ?? throw new RensalorApiException((int)response.StatusCode, "Missing billing portal details in response.");
        return new PortalResponse(
            ParseOptionalHttpsUri(payload.UpdateUrl, "billing update URL", response.StatusCode),
            ParseOptionalHttpsUri(payload.CancelUrl, "billing cancellation URL", response.StatusCode));
    }

    public async Task DeleteAccountAsync(string email, string? password, CancellationToken cancellationToken)
    {
        // The email is trimmed and lowercased with invariant culture, so surrounding spaces and
        // letter case never differ from what the server compares. The fixed confirmation field is
        // always present.
        var payload = new Dictionary<string, object?>
        {
            ["email"] = email.Trim().ToLowerInvariant(),
            ["confirmation"] = "DELETE",
        };
        // The password is added only when non-empty, so a whitespace-only password is still sent
        // as given.
        if (!string.IsNullOrEmpty(password))
        {
            payload["password"] = password;
        }
        // No transient retry, so a dropped connection or 5xx surfaces to the caller instead of
        // causing a second DELETE.
        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(HttpMethod.Delete, "/me", payload),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }
    }

    public async Task TrackAccuracyAsync(WindowsAccuracyMetric metric, CancellationToken cancellationToken)
    {
        // The snake_case keys are written exactly as given, because dictionary keys are not
        // renamed by JsonOptions. The call is not retried, so a transient failure throws to the
        // caller.
        var payload = new Dictionary<string, object?>
        {
            ["original_words"] = metric.OriginalWords,
            ["edited_words"] = metric.EditedWords,
            ["words_changed"] = metric.WordsChanged,
            ["accepted"] = metric.Accepted,
        };
        using var response = await SendAuthorizedAsync(
            () => CreateJsonRequest(HttpMethod.Post, "/usage/track-accuracy", payload),
            retryTransient: false,
            cancellationToken);
        var body = await response.Content.ReadAsStringAsync(cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            throw RensalorApiException.FromResponse(response, body);
        }
    }

    /// <summary>
    /// Shortest cleanup overload. It forwards with no app tone, and the chain below then adds no
    /// language hints and no learned corrections.
    /// </summary>
    public Task<string> CleanUpAsync(
        string rawText,
        string language,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => CleanUpAsync(rawText, language, preferredWords, userContext, appTone: null, cancellationToken, provider);

    /// <summary>
    /// Adds the app tone and forwards with null language hints.
    /// </summary>
    public Task<string> CleanUpAsync(
        string rawText,
        string language,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? appTone,
        CancellationToken cancellationToken,
        string? provider = null)
        => CleanUpAsync(
            rawText, language, preferredWords, userContext, appTone,
            languageHints: null, cancellationToken, provider);

    /// <summary>
    /// Passes an empty learned-corrections array to the full overload, which hands it to
    /// AppendLearnedCorrections.
    /// </summary>
    public Task<string> CleanUpAsync(
        string rawText,
        string language,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? appTone,
        IReadOnlyList<string>? languageHints,
        CancellationToken cancellationToken,
        string? provider = null)
        => CleanUpAsync(
            rawText, language, preferredWords, userContext, appTone, languageHints,
            Array.Empty<LearnedCorrection>(), cancellationToken, provider);

    public async Task<string> CleanUpAsync(
        string rawText,
        string language,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? appTone,
        IReadOnlyList<string>? languageHints,
        IReadOnlyList<LearnedCorrection> learnedCorrections,
        CancellationToken cancellationToken,
        string? provider = null)
    {
        // Blank or whitespace-only text returns an empty string without resolving the provider,
        // sending a request or recording latency.
        if (string.IsNullOrWhiteSpace(rawText))
        {
            return string.Empty;
        }

        // Resolved outside the measured block, so an invalid provider throws before timing starts.
        var resolvedProvider = WindowsAiProviders.RequireRequestValue(provider);
        return await MeasureAiAsync(WindowsLatencyOperation.ChatCleanup, async () =>
        {
            // Built once per call and captured by the send delegate, so every attempt serializes
            // the same system prompt and user text.
            var payload = new Dictionary<string, object?>
            {
                ["provider"] = resolvedProvider,
                ["system_prompt"] = BuildCleanUpSystemPrompt(
                    language,
                    preferredWords,
                    userContext,
                    appTone,
                    languageHints,
                    learnedCorrections),
                ["user_content"] = rawText,
            };

            // Reuse one key across auth refreshes and transient retries. Each attempt is sent
            // by a fresh HTTP message; only the semantic operation identity remains stable.
            var idempotencyKey = Guid.NewGuid().ToString();
            using var response = await SendAuthorizedAsync(
                () => CreateJsonRequest(HttpMethod.Post, "/ai/chat", payload, idempotencyKey),
                retryTransient: true,
                cancellationToken);
            var body = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw RensalorApiException.FromResponse(response, body);
            }

            // Unlike ReadChatContentAsync, this path does not check that "content" is a string. A
            // non-string value makes GetString throw instead of raising RensalorApiException.
            using var document = JsonDocument.Parse(body);
            // Only a "content" property is accepted, and its text goes through SanitizeChatOutput
            // before it is returned.
            if (document.RootElement.TryGetProperty("content", out var content))
            {
                return SanitizeChatOutput(content.GetString() ?? string.Empty);
            }

            throw new RensalorApiException((int)response.StatusCode, "Missing cleanup text in response.");
        });
    }

    /// <summary>
    /// Forwards with no source language, which makes BuildTranslationSystemPrompt use the plain
    /// "translate to" wording.
    /// </summary>
    public Task<string> TranslateAsync(
        string text,
        string targetLanguage,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => TranslateAsync(
            text, targetLanguage, preferredWords, userContext, sourceLanguage: null,
            languageHints: null, cancellationToken, provider);

    /// <summary>Source-aware translation: "auto" detects the source language.</summary>
    public async Task<string> TranslateAsync(
        string text,
        string targetLanguage,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? sourceLanguage,
        IReadOnlyList<string>? languageHints,
        CancellationToken cancellationToken,
        string? provider = null)
    {
        // Blank text returns an empty string with no request and no latency record.
        if (string.IsNullOrWhiteSpace(text))
        {
            return string.Empty;
        }

        var resolvedProvider = WindowsAiProviders.RequireRequestValue(provider);
        return await MeasureAiAsync(WindowsLatencyOperation.ChatTranslate, async () =>
        {
            // The language direction and preferences travel in the system prompt; the text to
            // translate goes unaltered in user_content.
            var payload = new Dictionary<string, object?>
            {
                ["provider"] = resolvedProvider,
                ["system_prompt"] = BuildTranslationSystemPrompt(
                    targetLanguage, preferredWords, userContext, sourceLanguage, languageHints),
                ["user_content"] = text,
            };

            // See CleanUpAsync: stable identity across transport attempts; auth rebuilds message.
            var idempotencyKey = Guid.NewGuid().ToString();
            using var response = await SendAuthorizedAsync(
                () => CreateJsonRequest(HttpMethod.Post, "/ai/chat", payload, idempotencyKey),
                retryTransient: true,
                cancellationToken);
            var body = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw RensalorApiException.FromResponse(response, body);
            }

            using var document = JsonDocument.Parse(body);
            if (document.RootElement.TryGetProperty("content", out var content))
            {
                return SanitizeChatOutput(content.GetString() ?? string.Empty);
            }

            throw new RensalorApiException((int)response.StatusCode, "Missing translation text in response.");
        });
    }

    /// <summary>
    /// The rewrite prompt, including the tone instruction, is built before TextActionAsync runs, so
    /// blank text still builds a prompt but sends nothing.
    /// </summary>
    public Task<string> RewriteAsync(
        string text,
        string tone,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => TextActionAsync(text, BuildRewriteSystemPrompt(tone, preferredWords, userContext), cancellationToken, provider);

    /// <summary>
    /// Uses a fixed prompt with no user context, preferred words or language setting.
    /// </summary>
    public Task<string> SummarizeAsync(string text, CancellationToken cancellationToken, string? provider = null)
        => TextActionAsync(text, BuildSummarizeSystemPrompt(), cancellationToken, provider);

    /// <summary>
    /// Forwards with an empty learned-corrections list.
    /// </summary>
    public Task<string> SpellCheckAsync(
        string text,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => SpellCheckAsync(text, preferredWords, userContext, Array.Empty<LearnedCorrection>(), cancellationToken, provider);

    /// <summary>
    /// Plain-text spell check. This is also the fallback that SpellCheckWithExplanationsAsync uses
    /// when the structured reply cannot be parsed.
    /// </summary>
    public Task<string> SpellCheckAsync(
        string text,
        IReadOnlyList<string> preferredWords,
        string userContext,
        IReadOnlyList<LearnedCorrection> learnedCorrections,
        CancellationToken cancellationToken,
        string? provider = null)
        => TextActionAsync(
            text,
            BuildSpellCheckSystemPrompt(preferredWords, userContext, learnedCorrections),
            cancellationToken,
            provider);

    /// <summary>
    /// Forwards with an empty learned-corrections list.
    /// </summary>
    public Task<SpellCheckResult> SpellCheckWithExplanationsAsync(
        string text,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => SpellCheckWithExplanationsAsync(
            text,
            preferredWords,
            userContext,
            Array.Empty<LearnedCorrection>(),
            cancellationToken,
            provider);

    /// <summary>
    /// Request structured corrections; fall back to the prose-only path only when
    /// the reply cannot be parsed. Cancellation and transport errors always propagate.
    /// </summary>
    public async Task<SpellCheckResult> SpellCheckWithExplanationsAsync(
        string text,
        IReadOnlyList<string> preferredWords,
        string userContext,
        IReadOnlyList<LearnedCorrection> learnedCorrections,
        CancellationToken cancellationToken,
        string? provider = null)
    {
        // Blank input returns an empty result with no corrections and no request.
        if (string.IsNullOrWhiteSpace(text))
        {
            return new SpellCheckResult(string.Empty, []);
        }

        try
        {
            // The reply is not passed through SanitizeChatOutput here; the parser receives it
            // exactly as returned. Only SpellCheckStructuredParseException leads to the fallback,
            // and any other exception type propagates.
            var content = await ReadChatContentAsync(
                text,
                BuildSpellCheckExplanationsSystemPrompt(preferredWords, userContext, learnedCorrections),
                cancellationToken,
                WindowsLatencyOperation.Chat,
                provider);
            return SpellCheckStructuredParser.Parse(content);
        }
        catch (SpellCheckStructuredParseException)
        {
            // If the caller cancelled while the first reply was being parsed, this stops here
            // instead of starting a second request.
            cancellationToken.ThrowIfCancellationRequested();
            // The fallback is a separate chat request with its own new Idempotency-Key and its own
            // latency record, so a parse failure costs two round trips.
            var corrected = await SpellCheckAsync(
                text,
                preferredWords,
                userContext,
                learnedCorrections,
                cancellationToken,
                provider);
            // The fallback result has no corrections, and UsedStructuredContent is false, so the
            // caller can tell it apart from a real "no errors" result.
            return new SpellCheckResult(corrected, [], UsedStructuredContent: false);
        }
    }

    /// <summary>
    /// The custom instruction is trimmed and embedded in the system prompt, while the selected text
    /// goes as user content.
    /// </summary>
    public Task<string> RunCustomActionAsync(
        string text,
        string prompt,
        IReadOnlyList<string> preferredWords,
        string userContext,
        CancellationToken cancellationToken,
        string? provider = null)
        => TextActionAsync(text, BuildCustomActionSystemPrompt(prompt, preferredWords, userContext), cancellationToken, provider);

    public async Task<byte[]> SynthesizeSpeechAsync(
        string text,
        string voice,
        CancellationToken cancellationToken,
        string? refAudioBase64 = null,
        string? instructions = null)
    {
        // Blank text returns an empty byte array without any request.
        if (string.IsNullOrWhiteSpace(text))
        {
            return [];
        }

        return await MeasureAiAsync(WindowsLatencyOperation.Tts, async () =>
        {
            // The desktop client names its TTS provider explicitly.
            var payload = new Dictionary<string, object?>
            {
                ["provider"] = "mistral",
                ["text"] = text,
                ["voice"] = string.IsNullOrWhiteSpace(voice) ? "nova" : voice,
            };
            // Optional fields are added only when present. Instructions are added only when
            // InstructionOrNull returns a value, and the reference audio only when IsTransmittable
            // accepts it; otherwise those keys are absent from the payload.
            var preparedInstructions = WindowsVoiceAnalysis.InstructionOrNull(instructions);
            if (preparedInstructions is not null)
            {
                payload["instructions"] = preparedInstructions;
            }
            if (WindowsVoiceReference.IsTransmittable(refAudioBase64))
            {
                payload["ref_audio"] = refAudioBase64;
            }

            // One logical synthesis may span auth refresh and guarded transport retry.
            var idempotencyKey = Guid.NewGuid().ToString();
            using var response = await SendAuthorizedAsync(
                () => CreateJsonRequest(HttpMethod.Post, "/ai/tts", payload, idempotencyKey),
                retryTransient: true,
                cancellationToken);
            // The error body is read as text only on failure. On success the whole body is
            // returned as raw audio bytes.
            if (!response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync(cancellationToken);
                throw RensalorApiException.FromResponse(response, body);
            }

            return await response.Content.ReadAsByteArrayAsync(cancellationToken);
        });
    }

    /// <summary>
    /// Blank transcription returns the default profile without a request. Otherwise the
    /// transcription is wrapped by BuildUserContent, and the unsanitized reply goes to
    /// ParseProfile.
    /// </summary>
    public async Task<WindowsVoiceProfile> AnalyzeVoiceAsync(
        string transcription,
        string language,
        CancellationToken cancellationToken,
        string? provider = null)
    {
        if (string.IsNullOrWhiteSpace(transcription))
        {
            return WindowsVoiceProfile.Default;
        }

        var content = await ReadChatContentAsync(
            WindowsVoiceAnalysis.BuildUserContent(transcription),
            WindowsVoiceAnalysis.BuildSystemPrompt(language),
            cancellationToken,
            WindowsLatencyOperation.ChatVoiceAnalysis,
            provider);
        return WindowsVoiceAnalysis.ParseProfile(content);
    }

    /// <summary>
    /// Shared path for rewrite, summarize, plain spell check and custom actions. It records under
    /// the default Chat operation and sanitizes the reply.
    /// </summary>
    private async Task<string> TextActionAsync(string text, string systemPrompt, CancellationToken cancellationToken, string? provider = null)
    {
        return SanitizeChatOutput(await ReadChatContentAsync(text, systemPrompt, cancellationToken, provider: provider));
    }

    /// <summary>
    /// Sends one system prompt plus user text to the chat endpoint and returns the reply's
    /// "content" string unsanitized. Unlike the cleanup and translation paths, it requires
    /// "content" to be a JSON string; a missing, null or non-string value raises
    /// RensalorApiException.
    /// </summary>
    private async Task<string> ReadChatContentAsync(
        string text,
        string systemPrompt,
        CancellationToken cancellationToken,
        WindowsLatencyOperation operation = WindowsLatencyOperation.Chat,
        string? provider = null)
    {
        // Blank text returns empty before the provider is resolved, so TextActionAsync callers
        // never send blank input.
        if (string.IsNullOrWhiteSpace(text))
        {
            return string.Empty;
        }

        var resolvedProvider = WindowsAiProviders.RequireRequestValue(provider);
        return await MeasureAiAsync(operation, async () =>
        {
            var payload = new Dictionary<string, object?>
            {
                ["provider"] = resolvedProvider,
                ["system_prompt"] = systemPrompt,
                ["user_content"] = text,
            };

            // Stable across transport attempts; auth rebuilds the same body + key on refresh.
            var idempotencyKey = Guid.NewGuid().ToString();
            using var response = await SendAuthorizedAsync(
                () => CreateJsonRequest(HttpMethod.Post, "/ai/chat", payload, idempotencyKey),
                retryTransient: true,
                cancellationToken);
            var body = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw RensalorApiException.FromResponse(response, body);
            }

            using var document = JsonDocument.Parse(body);
            if (document.RootElement.TryGetProperty("content", out var content) && content.ValueKind == JsonValueKind.String)
            {
                return content.GetString() ?? string.Empty;
            }

            throw new RensalorApiException((int)response.StatusCode, "Missing action text in response.");
        });
    }

    /// <summary>
    /// Times the whole action, including token retrieval, every send attempt and body reading. Only
    /// successful completions are recorded, because an exception from the action skips Record.
    /// </summary>
    private async Task<T> MeasureAiAsync<T>(
        WindowsLatencyOperation operation,
        Func<Task<T>> action)
    {
        if (_latencyTracker is null)
        {
            return await action();
        }

        var started = Stopwatch.GetTimestamp();
        var result = await action();
        _latencyTracker.Record(operation, Stopwatch.GetElapsedTime(started));
        return result;
    }

    /// <summary>
    /// A fresh HttpRequestMessage is built by createRequest for each attempt, because a request
    /// message cannot be sent twice. Resends are bounded: at most one after a 401 with a refreshed
    /// token and at most one after a transient failure, so at most three sends in total. The
    /// returned response belongs to the caller, and every response dropped for a retry is disposed
    /// here.
    /// </summary>
    private async Task<HttpResponseMessage> SendAuthorizedAsync(
        Func<HttpRequestMessage> createRequest,
        bool retryTransient,
        CancellationToken cancellationToken,
        TimeSpan? attemptTimeout = null)
    {
        // The default per-attempt timeout is 60 seconds. Each attempt gets the full timeout again,
        // so a call that retries can take roughly twice as long overall.
        var timeout = attemptTimeout ?? TimeSpan.FromSeconds(60);
        if (timeout <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(attemptTimeout), "Attempt timeout must be positive.");
        }
        // Fetched once with the caller's token rather than a per-attempt one, so token retrieval
        // is not bounded by the attempt timeout.
        var accessToken = await _accessTokenProvider.GetAccessTokenAsync(cancellationToken);
        var retriedUnauthorized = false;
        var retriedTransient = false;

        while (true)
        {
            using var request = createRequest();
            // Headers are applied on every attempt, so a refreshed token and the current client
            // identity are both picked up.
            AddRequestHeaders(request, accessToken);
            // Catch per-request timeout without treating caller cancellation as retryable.
            using var attemptCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            // The timeout cancels only attemptCts and leaves the caller's token untouched; the
            // catch filters below rely on this to tell a timeout from caller cancellation.
            attemptCts.CancelAfter(timeout);

            try
            {
                var response = await _httpClient.SendAsync(request, attemptCts.Token);

                // This branch runs at most once per call. The refresh uses the caller's token and
                // runs before the transient check below.
                if (response.StatusCode == HttpStatusCode.Unauthorized && !retriedUnauthorized)
                {
                    retriedUnauthorized = true;
                    string? refreshedToken;
                    try
                    {
                        refreshedToken = await _accessTokenProvider.ForceRefreshAccessTokenAsync(cancellationToken);
                    }
                    catch
                    {
                        // The 401 response will not be returned, so it is disposed before the
                        // refresh exception propagates.
                        response.Dispose();
                        throw;
                    }

                    // With a blank refreshed token there is no resend. Control falls through, and
                    // since 401 is below 500 the 401 response is returned, and every caller here
                    // then raises RensalorApiException.
                    if (!string.IsNullOrWhiteSpace(refreshedToken))
                    {
                        response.Dispose();
                        accessToken = refreshedToken!;
                        continue;
                    }
                }

                // Any status of 500 or above counts as transient, but only when the caller opted
                // in. The retry flag is shared with network errors and timeouts, so a 5xx after an
                // earlier timeout retry is returned as-is.
                if ((int)response.StatusCode >= 500 && retryTransient && !retriedTransient)
                {
                    retriedTransient = true;
                    response.Dispose();
                    continue;
                }

                return response;
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
            {
                throw; // caller cancellation is intentional
            }
            catch (HttpRequestException) when (retryTransient && !retriedTransient)
            {
                retriedTransient = true;
                continue;
            }
            catch (TaskCanceledException) when (retryTransient && !retriedTransient)
            {
                // Per-attempt timeout (cancellationToken not cancelled): retry once like 5xx.
                retriedTransient = true;
                continue;
            }
            catch (OperationCanceledException) when (retryTransient && !retriedTransient)
            {
                retriedTransient = true;
                continue;
            }
        }
    }

    /// <summary>
    /// A blank token leaves the request without an Authorization header instead of sending an empty
    /// bearer value. The identity header is added without validation, and its value is read with
    /// Volatile to pair with the write in SetUpdateChannel.
    /// </summary>
    private void AddRequestHeaders(HttpRequestMessage request, string accessToken)
    {
        if (!string.IsNullOrWhiteSpace(accessToken))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        request.Headers.TryAddWithoutValidation("X-Rensalor-Client", Volatile.Read(ref _clientIdentity).ToHeaderValue());
    }

    /// <summary>
    /// Serializes the payload when the request is built, so a payload captured by a send delegate
    /// is serialized again on each attempt. The key header is added only for a non-blank key, and
    /// the non-AI calls here pass none.
    /// </summary>
    private static HttpRequestMessage CreateJsonRequest(
        HttpMethod method,
        string path,
        object payload,
        string? idempotencyKey = null)
    {
        var request = new HttpRequestMessage(method, path)
        {
            Content = JsonContent.Create(payload, options: JsonOptions)
        };
        if (!string.IsNullOrWhiteSpace(idempotencyKey))
        {
            request.Headers.TryAddWithoutValidation("Idempotency-Key", idempotencyKey);
        }
        return request;
    }

    /// <summary>
    /// Wraps the prebuilt multipart bytes. Content-Type is set by hand because the boundary in the
    /// header must match the one written into the body; the key header is always added because the
    /// key was validated earlier.
    /// </summary>
    private static HttpRequestMessage CreateTranscriptionRequest(
        string boundary,
        byte[] body,
        string idempotencyKey)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, "/ai/transcribe");
        request.Headers.TryAddWithoutValidation("Idempotency-Key", idempotencyKey);
        var content = new ByteArrayContent(body);
        content.Headers.TryAddWithoutValidation(
            "Content-Type",
            "multipart/form-data; boundary=" + boundary);
        request.Content = content;
        return request;
    }

    /// <summary>
    /// Accepts only absolute URIs with the https scheme. Null, relative and http values throw
    /// RensalorApiException, which names the field and carries the response's success status code.
    /// </summary>
    private static Uri ParseHttpsUri(string? value, string fieldName, HttpStatusCode statusCode)
    {
        if (Uri.TryCreate(value, UriKind.Absolute, out var result) &&
            string.Equals(result.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            return result;
        }
        throw new RensalorApiException((int)statusCode, $"Invalid {fieldName} in response.");
    }

    /// <summary>
    /// Blank means absent and returns null; any other value must pass the https check.
    /// </summary>
    private static Uri? ParseOptionalHttpsUri(string? value, string fieldName, HttpStatusCode statusCode)
        => string.IsNullOrWhiteSpace(value) ? null : ParseHttpsUri(value, fieldName, statusCode);

    /// <summary>Reject only unsafe/malformed keys.</summary>
    private static string ValidateIdempotencyKey(string idempotencyKey)
    {
        // Null throws ArgumentNullException, and empty or whitespace throws ArgumentException.
        ArgumentException.ThrowIfNullOrWhiteSpace(idempotencyKey);
        // The \A and \z anchors reject a trailing newline, which $ would allow. A 36-character
        // hyphenated GUID passes; a 129-character key, or one containing a space or slash, fails.
        if (idempotencyKey.Length > 128 ||
            !Regex.IsMatch(idempotencyKey, @"\A[A-Za-z0-9._:-]+\z", RegexOptions.CultureInvariant))
        {
            throw new ArgumentException(
                "Idempotency key must contain 1-128 ASCII letters, digits, dots, underscores, colons, or hyphens.",
                nameof(idempotencyKey));
        }
        return idempotencyKey;
    }

    /// <summary>
    /// Writes the multipart body by hand in a fixed order: provider, then the optional duration,
    /// language and dictionary fields, then the audio part named "file", then the closing boundary
    /// with a trailing "--". Blank language or dictionary values are left out entirely rather than
    /// sent empty.
    /// </summary>
    private static byte[] BuildTranscriptionMultipartBody(
        string boundary,
        byte[] wavAudio,
        string language,
        string dictionary,
        TimeSpan? duration,
        string provider)
    {
        using var stream = new MemoryStream();
        WriteField(stream, boundary, "provider", provider);
        if (duration is { } inferenceDuration)
        {
            // Seconds use invariant culture and at most three decimals, so 12.3456 s becomes
            // "12.346" and 2.5 s becomes "2.5" whatever the user's locale decimal separator.
            WriteField(stream, boundary, "duration", inferenceDuration.TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture));
        }
        if (!string.IsNullOrWhiteSpace(language))
        {
            WriteField(stream, boundary, "language", language);
        }
        if (!string.IsNullOrWhiteSpace(dictionary))
        {
            WriteField(stream, boundary, "dictionary", dictionary);
        }

        WriteAscii(stream, "--" + boundary + "\r\n");
        WriteAscii(stream, "Content-Disposition: form-data; name=\"file\"; filename=\"chunk.wav\"\r\n");
        WriteAscii(stream, "Content-Type: audio/wav\r\n\r\n");
        // The audio bytes are copied raw with no encoding. The CRLF before the closing boundary
        // belongs to the multipart framing, not to the audio.
        stream.Write(wavAudio);
        WriteAscii(stream, "\r\n--" + boundary + "--\r\n");

        // ToArray returns a copy of the buffer, so the array stays valid after the stream is
        // disposed.
        return stream.ToArray();
    }

    /// <summary>
    /// Part headers are written as ASCII and the value as UTF-8, so non-ASCII language names or
    /// dictionary words are preserved. The field name is inserted without quoting or escaping, and
    /// the callers pass only fixed ASCII names.
    /// </summary>
    private static void WriteField(Stream stream, string boundary, string name, string value)
    {
        WriteAscii(stream, "--" + boundary + "\r\n");
        WriteAscii(stream, "Content-Disposition: form-data; name=\"" + name + "\"\r\n\r\n");
        WriteUtf8(stream, value);
        WriteAscii(stream, "\r\n");
    }

    private static void WriteAscii(Stream stream, string value)
    {
        // Encoding.ASCII replaces any non-ASCII character with '?', so only boundary and fixed
        // header text are written through this helper.
        var bytes = Encoding.ASCII.GetBytes(value);
        stream.Write(bytes);
    }

    private static void WriteUtf8(Stream stream, string value)
    {
        var bytes = Encoding.UTF8.GetBytes(value);
        stream.Write(bytes);
    }

    /// <summary>
    /// Builds the cleanup prompt in a fixed order: base rules, language line, optional
    /// spoken-language hint, user context, preferred words, learned corrections, then tone. The raw
    /// literal has no trailing newline, so each optional part starts with its own AppendLine.
    /// </summary>
    private static string BuildCleanUpSystemPrompt(
        string language,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? appTone,
        IReadOnlyList<string>? languageHints,
        IReadOnlyList<LearnedCorrection> learnedCorrections)
    {
        var prompt = new StringBuilder("""
            You are a speech-to-text post-processor. Clean up the user's dictated text.

            Rules:
            - Output only the cleaned text. No preamble, no explanation.
            - Preserve the same language, meaning, tone, and intent.
            - Fix spelling, grammar, punctuation, capitalization, and repeated words.
            - Remove filler words and false starts.
            - Do not answer questions, summarize, translate, or invent content.
            - Do not use em-dashes.
            """);
        prompt.AppendLine();
        prompt.Append("- Language: ");
        prompt.Append(LanguageInstruction(language));
        // The hint line is added only for the auto-speaking language setting, and only when
        // SpokenLanguageHintInstruction returns non-empty text.
        if (WindowsLanguages.IsAutoSpeakingLanguage(language))
        {
            var hint = WindowsLanguages.SpokenLanguageHintInstruction(languageHints);
            if (hint.Length > 0)
            {
                prompt.AppendLine();
                prompt.Append("- ");
                prompt.Append(hint);
            }
        }

        if (!string.IsNullOrWhiteSpace(userContext))
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append("User context: ");
            prompt.Append(userContext.Trim());
        }

        // Count checks the unfiltered list, so a list holding only blank entries still writes the
        // label with nothing after it; blank entries are left out of the joined text.
        if (preferredWords.Count > 0)
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append("Preferred words/spellings: ");
            prompt.AppendJoin(", ", preferredWords.Where(word => !string.IsNullOrWhiteSpace(word)));
        }

        AppendLearnedCorrections(prompt, learnedCorrections);

        if (!string.IsNullOrWhiteSpace(appTone))
        {
            var tonePrompt = appTone.Trim();
            // The tone is trimmed and then cut to MaximumInstructionLength characters, so at most
            // that many tone characters reach the prompt.
            if (tonePrompt.Length > WindowsAppToneProfiles.MaximumInstructionLength)
            {
                tonePrompt = tonePrompt[..WindowsAppToneProfiles.MaximumInstructionLength];
            }
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.AppendLine("TONE ADJUSTMENT:");
            prompt.Append(tonePrompt);
        }

        return prompt.ToString();
    }

    private static string BuildTranslationSystemPrompt(
        string targetLanguage,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string? sourceLanguage,
        IReadOnlyList<string>? languageHints)
    {
        var prompt = new StringBuilder("You are a translator. ");
        // There are three wordings. "auto" in any case asks the model to detect the source and may
        // add a hint sentence; any other non-blank source names both languages; null or blank
        // names only the target.
        if (string.Equals(sourceLanguage, "auto", StringComparison.OrdinalIgnoreCase))
        {
            prompt.Append("Detect the source language and translate the user's text to ")
                .Append(LanguageName(targetLanguage))
                .Append('.');
            var hintSentence = WindowsLanguages.SourceLanguageHintSentence(languageHints);
            if (hintSentence.Length > 0)
            {
                prompt.Append(' ').Append(hintSentence);
            }
        }
        else if (!string.IsNullOrWhiteSpace(sourceLanguage))
        {
            prompt.Append("Translate the user's text from ")
                .Append(LanguageName(sourceLanguage))
                .Append(" to ")
                .Append(LanguageName(targetLanguage))
                .Append('.');
        }
        else
        {
            prompt.Append("Translate the user's text to ")
                .Append(LanguageName(targetLanguage))
                .Append('.');
        }

        // The two leading blank lines in this literal put a blank line between the opening
        // sentence and the rules.
        prompt.Append("""


            Rules:
            - Output only the translated text. No preamble, no explanation.
            - Preserve formatting, punctuation, tone, and meaning.
            - Do not summarize or add content.
            - Do not use em-dashes.
            """);

        if (!string.IsNullOrWhiteSpace(userContext))
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append("User context: ");
            prompt.Append(userContext.Trim());
        }

        // This prompt labels the words as terms to keep, unlike the spelling-oriented label used
        // by the cleanup and edit prompts.
        if (preferredWords.Count > 0)
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append("Preferred terms to preserve when appropriate: ");
            prompt.AppendJoin(", ", preferredWords.Where(word => !string.IsNullOrWhiteSpace(word)));
        }

        return prompt.ToString();
    }

    private static string BuildRewriteSystemPrompt(string tone, IReadOnlyList<string> preferredWords, string userContext)
    {
        // Built with AppendLine, so the rules already end in a newline before
        // AppendContextAndWords adds its sections; the tone line comes from ToneInstruction.
        var prompt = new StringBuilder();
        prompt.AppendLine("You are a professional text editor. Rewrite the user's selected text.");
        prompt.AppendLine();
        prompt.AppendLine("Rules:");
        prompt.AppendLine("- Output only the rewritten text. No preamble, no explanation.");
        prompt.AppendLine("- Keep the same language and meaning.");
        prompt.AppendLine("- Improve clarity, flow, grammar, and punctuation.");
        prompt.Append("- ");
        prompt.AppendLine(ToneInstruction(tone));
        prompt.AppendLine("- Do not summarize or add facts.");
        prompt.AppendLine("- Do not use em-dashes.");
        AppendContextAndWords(prompt, preferredWords, userContext, "Preferred words/spellings: ");

        return prompt.ToString();
    }

    private static string BuildSummarizeSystemPrompt()
        => """
            Summarize the user's selected text.

            Rules:
            - Output only the summary. No preamble, no explanation.
            - Keep the same language as the input.
            - Use concise bullet points when there is more than one idea.
            - Preserve names, numbers, dates, and decisions.
            - Do not use em-dashes.
            """;

    private static string BuildSpellCheckSystemPrompt(
        IReadOnlyList<string> preferredWords,
        string userContext,
        IReadOnlyList<LearnedCorrection> learnedCorrections)
    {
        // Uses the same optional context and preferred-word sections as the other edit prompts,
        // followed by learned corrections.
        var prompt = new StringBuilder("""
            Correct the user's selected text.

            Rules:
            - Output only the corrected text. No preamble, no explanation.
            - Keep the same language and meaning.
            - Fix spelling, grammar, punctuation, and capitalization.
            - Do not rewrite style beyond necessary corrections.
            - Do not use em-dashes.
            """);
        AppendContextAndWords(prompt, preferredWords, userContext, "Preferred words/spellings: ");
        AppendLearnedCorrections(prompt, learnedCorrections);
        return prompt.ToString();
    }

    /// <summary>
    /// One language-preserving corrected text plus tooltip-ready explanations.
    /// </summary>
    private static string BuildSpellCheckExplanationsSystemPrompt(
        IReadOnlyList<string> preferredWords,
        string userContext,
        IReadOnlyList<LearnedCorrection> learnedCorrections)
    {
        // The reply shape requested here goes straight to SpellCheckStructuredParser. A reply it
        // cannot parse sends the call down the plain-text fallback, so wording changes here affect
        // how often that second request happens.
        var prompt = new StringBuilder("""
            You are a spelling and grammar checker. Fix ONLY spelling mistakes, typos, and grammar errors in the given text.

            RULES:
            - Return ONLY valid JSON. No preamble, no markdown, no code fence, no notes.
            - Use exactly these top-level keys: "corrected_text" and "corrections".
            - "corrected_text" must contain the full corrected text.
            - "corrections" must contain one item per correction in reading order.
            - Each correction item must have exactly: "original", "corrected", and "explanation".
            - "original" and "corrected" should be the smallest text spans needed to identify that correction.
            - "explanation" must be one concise tooltip sentence in the input language that explains the spelling, grammar, punctuation, capitalization, or agreement rule.
            - If the text has no errors, return {"corrected_text":"<original text>","corrections":[]}.
            - Keep the corrected text and explanations in the input language. Do NOT translate.
            - Fix spelling mistakes and typos
            - Fix grammar errors (agreement, conjugation, tense)
            - Fix punctuation and capitalization errors
            - Do NOT rewrite, rephrase, or change the style
            - Do NOT add or remove content
            - Do NOT change word choices unless they are actual spelling errors
            - Preserve the original formatting (line breaks, bullet points, paragraphs)
            - Do NOT use em-dashes (—). Use commas, parentheses, or periods instead.
            """);
        AppendContextAndWords(prompt, preferredWords, userContext, "Preferred words/spellings: ");
        AppendLearnedCorrections(prompt, learnedCorrections);
        return prompt.ToString();
    }

    private static string BuildCustomActionSystemPrompt(
        string customPrompt,
        IReadOnlyList<string> preferredWords,
        string userContext)
    {
        // The user's instruction is trimmed and placed verbatim between the opening line and the
        // fixed rules, so the model reads it as part of the system prompt.
        var prompt = new StringBuilder();
        prompt.AppendLine("You are an AI assistant. Follow the user's custom instruction exactly.");
        prompt.AppendLine();
        prompt.AppendLine(customPrompt.Trim());
        prompt.AppendLine();
        prompt.AppendLine("Rules:");
        prompt.AppendLine("- Output only the result. No preamble, no explanation.");
        prompt.AppendLine("- Keep the same language unless the custom instruction asks otherwise.");
        prompt.AppendLine("- Preserve formatting unless the custom instruction asks otherwise.");
        prompt.AppendLine("- Do not use em-dashes.");
        AppendContextAndWords(prompt, preferredWords, userContext, "Preferred words/spellings: ");
        return prompt.ToString();
    }

    /// <summary>
    /// Shared tail for the rewrite, spell-check, explanation and custom-action prompts, with the
    /// preferred-words label passed in. Each section starts after two line breaks, matching the
    /// logic written out inline in the cleanup and translation builders.
    /// </summary>
    private static void AppendContextAndWords(
        StringBuilder prompt,
        IReadOnlyList<string> preferredWords,
        string userContext,
        string preferredWordsLabel)
    {
        if (!string.IsNullOrWhiteSpace(userContext))
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append("User context: ");
            prompt.Append(userContext.Trim());
        }

        if (preferredWords.Count > 0)
        {
            prompt.AppendLine();
            prompt.AppendLine();
            prompt.Append(preferredWordsLabel);
            prompt.AppendJoin(", ", preferredWords.Where(word => !string.IsNullOrWhiteSpace(word)));
        }
    }

    private static void AppendLearnedCorrections(
        StringBuilder prompt,
        IReadOnlyList<LearnedCorrection> learnedCorrections)
    {
        // BuildPromptSection decides all of the formatting, including any leading separator. An
        // empty result adds nothing to the prompt.
        var section = LearnedCorrectionHistory.BuildPromptSection(learnedCorrections);
        if (section.Length == 0)
        {
            return;
        }
        prompt.Append(section);
    }

    /// <summary>
    /// "auto" in any case asks the model to mirror the input language; any other code is turned
    /// into a display name.
    /// </summary>
    private static string LanguageInstruction(string language)
        => string.Equals(language, "auto", StringComparison.OrdinalIgnoreCase)
            ? "auto-detect and keep the output in the same language as the input."
            : "keep the output in " + LanguageName(language) + ".";

    /// <summary>
    /// Maps "auto" to a descriptive phrase so the prompt never contains that literal code. Other
    /// codes go through WindowsLanguages.DisplayName.
    /// </summary>
    private static string LanguageName(string code)
        => string.Equals(code, "auto", StringComparison.OrdinalIgnoreCase)
            ? "the detected language"
            : WindowsLanguages.DisplayName(code);

    /// <summary>
    /// Matching is exact and case-sensitive, so "Formal", an empty tone or any unknown value falls
    /// to the default clarity instruction.
    /// </summary>
    private static string ToneInstruction(string tone)
        => tone switch
        {
            "formal" => "Make the text more formal and professional. Use polished business language and avoid contractions.",
            "casual" => "Make the text more casual and conversational, with relaxed natural phrasing.",
            "concise" => "Make the text as short and concise as possible without losing the essential message.",
            "friendly" => "Make the text warm, friendly, and approachable while keeping the message professional.",
            "assertive" => "Make the text more direct and assertive. Remove hedging and passive phrasing where possible.",
            "madMax" => "Rewrite with over-the-top, adrenaline-fueled intensity while preserving the message.",
            _ => "Improve clarity and readability. Make the writing more concise where possible without losing meaning.",
        };

    /// <summary>
    /// Post-processes chat replies in a fixed order: strip a code fence, drop a leading assistant
    /// preamble, replace em-dashes, collapse runs of spaces, and remove one pair of wrapping
    /// quotes.
    /// </summary>
    private static string SanitizeChatOutput(string text)
    {
        var result = text.Trim();
        // For example, "```text\nHello\n```" loses everything up to the first newline and then the
        // closing fence, leaving "Hello". A fence with no newline keeps its opening backticks.
        if (result.StartsWith("```", StringComparison.Ordinal))
        {
            var firstLineBreak = result.IndexOf('\n');
            if (firstLineBreak >= 0)
            {
                result = result[(firstLineBreak + 1)..];
            }
            if (result.EndsWith("```", StringComparison.Ordinal))
            {
                result = result[..^3];
            }
            result = result.Trim();
        }

        // Without the Multiline option, ^ matches only the start of the whole text, and the colon
        // must be on the first line. So "Sure, here is the text: Hello" becomes "Hello", while an
        // opener line without a colon is left alone.
        result = Regex.Replace(
            result,
            @"^(sure|of course|here(?:'s| is)|voici|bien sûr|certainement|d'accord)\b[^\n:]*:\s*",
            string.Empty,
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        // Each em-dash together with its surrounding whitespace becomes " - ", so "a—b" and "a —
        // b" both become "a - b".
        result = Regex.Replace(result, @"\s*—\s*", " - ", RegexOptions.CultureInvariant);
        // Collapses only runs of spaces; tabs and line breaks are kept, so paragraph and list
        // layout survive.
        result = Regex.Replace(result, @" {2,}", " ", RegexOptions.CultureInvariant).Trim();

        // Removes one matching pair of straight double, straight single, curly double or guillemet
        // quotes when they are the first and last characters, so "\"Hello\"" becomes "Hello". Only
        // those two positions are checked.
        if (result.Length >= 2)
        {
            var first = result[0];
            var last = result[^1];
            if ((first == '"' && last == '"') || (first == '\'' && last == '\'') || (first == '“' && last == '”') || (first == '«' && last == '»'))
            {
                result = result[1..^1].Trim();
            }
        }

        return result;
    }
}
