// Stand-in for the app's backend gateway, which can't be had here. It serves the paths, headers and
// JSON that RensalorApiClient sends and reads. Sign-in is a stand-in too: the bearer token is taken
// as the signed-in user's e-mail address. Speech goes to Debian's pocketsphinx and espeak-ng. As no
// package here runs a language model, chat answers echo the user's text, except that the
// spell-check prompt gets that text back as JSON with no corrections and the voice-analysis prompt
// gets one fixed neutral profile. Billing never marks an account paid.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Rensalor.Gateway.Stub;

public static class GatewayStub
{
    private const string SpellCheckPromptStart = "You are a spelling and grammar checker.";
    private const string VoiceAnalysisPromptStart = "You analyze speech transcriptions";
    private const string TranslationPromptStart = "You are a translator.";
    private const string CleanupPromptStart = "You are a speech-to-text post-processor.";
    private static readonly string[] HeardAboutValues = ["reddit", "linkedin", "google", "friend", "other"];

    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        var accounts = new ConcurrentDictionary<string, Account>(StringComparer.OrdinalIgnoreCase);

        Account? SignedIn(HttpContext context)
        {
            var header = context.Request.Headers.Authorization.ToString();
            var email = header.StartsWith("Bearer ", StringComparison.Ordinal) ? header[7..].Trim() : string.Empty;
            return email.Contains('@') ? accounts.GetOrAdd(email, key => new Account(key.ToLowerInvariant())) : null;
        }

        // Every route needs a signed-in account; a repeated Idempotency-Key gets the stored answer.
        void Map(string method, string path, Func<HttpContext, Account, Task<IResult>> handler) =>
            app.MapMethods(path, [method], async context =>
            {
                var account = SignedIn(context);
                if (account is null)
                {
                    await Results.Json(new { error = "Not signed in." }, statusCode: 401).ExecuteAsync(context);
                    return;
                }

                var key = context.Request.Headers["Idempotency-Key"].ToString();
                var replyKey = key.Length > 0 ? $"{method} {path} {key}" : null;
                if (replyKey is not null && account.Replies.TryGetValue(replyKey, out var stored))
                {
                    await stored.ExecuteAsync(context);
                    return;
                }

                var result = await handler(context, account);
                if (replyKey is not null) account.Replies[replyKey] = result;
                await result.ExecuteAsync(context);
            });

        Map("GET", "/me", (_, account) => Task.FromResult(Results.Json(account.Profile(DateTimeOffset.UtcNow))));

        Map("GET", "/me/dictionary", (_, account) => Task.FromResult(Results.Json(new JsonObject
        {
            ["words"] = new JsonArray([.. account.Words.Select(word => JsonValue.Create(word))]),
            ["user_context"] = account.UserContext,
            ["updated_at"] = account.DictionaryUpdatedAt,
            ["corrections"] = account.Corrections.DeepClone(),
        })));

        Map("PUT", "/me/dictionary", async (context, account) =>
        {
            var body = await ReadJson(context);
            account.Words = body["words"]?.AsArray().Select(word => word!.GetValue<string>()).ToList() ?? [];
            account.UserContext = body["user_context"]?.GetValue<string>() ?? string.Empty;
            // A save without corrections keeps the stored ones.
            if (body["corrections"] is JsonArray corrections) account.Corrections = (JsonArray)corrections.DeepClone();
            account.DictionaryUpdatedAt = DateTimeOffset.UtcNow;
            return Results.Json(new { ok = true });
        });

        Map("PUT", "/me/heard-about", async (context, account) =>
        {
            var value = (await ReadJson(context))["heard_about"]?.GetValue<string>();
            if (value is null || !HeardAboutValues.Contains(value)) return Error(400, "Invalid heard_about.");
            account.HeardAbout = value;
            return Results.Json(new { ok = true, heard_about = value });
        });

        Map("DELETE", "/me", async (context, account) =>
        {
            var body = await ReadJson(context);
            if (!string.Equals(body["email"]?.GetValue<string>(), account.Email, StringComparison.Ordinal) ||
                body["confirmation"]?.GetValue<string>() != "DELETE")
            {
                return Error(400, "E-mail and DELETE confirmation are required.");
            }

            accounts.TryRemove(account.Email, out _);
            return Results.Json(new { ok = true });
        });

        Map("POST", "/usage/track-accuracy", (_, _) => Task.FromResult(Results.Json(new { ok = true })));

        Map("POST", "/ai/transcribe", async (context, account) =>
        {
            var form = await context.Request.ReadFormAsync();
            if (form.Files["file"] is not { } file) return Error(400, "Missing audio file.");
            // pocketsphinx reads a WAV header only from a file whose name ends in .wav.
            var wav = Path.Combine(Path.GetTempPath(), $"upload-{Guid.NewGuid():N}.wav");
            try
            {
                await using (var stream = File.Create(wav)) await file.CopyToAsync(stream);
                var text = string.Join(' ', (await RunAsync("pocketsphinx_continuous", ["-infile", wav, "-logfn", "/dev/null"]))
                    .Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
                var seconds = double.TryParse(form["duration"], CultureInfo.InvariantCulture, out var duration) ? duration : 0;
                account.Record(DateTimeOffset.UtcNow, words: CountWords(text), minutes: seconds / 60);
                return Results.Json(new { text });
            }
            finally
            {
                File.Delete(wav);
            }
        });

        Map("POST", "/ai/tts", async (context, account) =>
        {
            var text = (await ReadJson(context))["text"]?.GetValue<string>();
            if (string.IsNullOrWhiteSpace(text)) return Error(400, "Missing text.");
            var wav = Path.GetTempFileName();
            try
            {
                await RunAsync("espeak-ng", ["-w", wav, "--", text]);
                account.Record(DateTimeOffset.UtcNow, ttsChars: text.Length);
                return Results.File(await File.ReadAllBytesAsync(wav), "audio/wav");
            }
            finally
            {
                File.Delete(wav);
            }
        });

        Map("POST", "/ai/chat", async (context, account) =>
        {
            var body = await ReadJson(context);
            var prompt = body["system_prompt"]?.GetValue<string>() ?? string.Empty;
            var content = body["user_content"]?.GetValue<string>() ?? string.Empty;
            var now = DateTimeOffset.UtcNow;
            if (prompt.StartsWith(SpellCheckPromptStart, StringComparison.Ordinal))
            {
                account.Record(now, actions: 1);
                content = new JsonObject { ["corrected_text"] = content, ["corrections"] = new JsonArray() }.ToJsonString();
            }
            else if (prompt.StartsWith(VoiceAnalysisPromptStart, StringComparison.Ordinal))
            {
                content = NeutralVoiceProfile.ToJsonString();
            }
            else if (prompt.StartsWith(TranslationPromptStart, StringComparison.Ordinal))
            {
                account.Record(now, translations: 1);
            }
            else if (!prompt.StartsWith(CleanupPromptStart, StringComparison.Ordinal))
            {
                account.Record(now, actions: 1);
            }

            return Results.Json(new { content });
        });

        Map("POST", "/paddle/checkout", async (context, account) =>
        {
            var plan = (await ReadJson(context))["plan"]?.GetValue<string>() ?? "monthly";
            var transactionId = "txn_" + Guid.NewGuid().ToString("N");
            return Results.Json(new
            {
                checkout_url = $"https://checkout.billing.invalid/{transactionId}",
                transaction_id = transactionId,
                plan,
            });
        });

        // An unpaid account has no subscription to update or cancel.
        Map("POST", "/paddle/portal", (_, _) => Task.FromResult(Results.Json(new { update_url = (string?)null, cancel_url = (string?)null })));

        return app;
    }

    private static readonly JsonObject NeutralVoiceProfile = new()
    {
        ["gender"] = "unknown",
        ["tone"] = "neutral",
        ["emotional_range"] = "calm",
        ["intonation"] = "moderate",
        ["impressions"] = "conversational",
        ["speech_speed"] = "normal",
        ["suggested_voice"] = "nova",
        ["tts_instructions"] = "Speak naturally in a conversational tone.",
    };

    private static IResult Error(int status, string message) => Results.Json(new { error = message }, statusCode: status);

    private static async Task<JsonObject> ReadJson(HttpContext context) =>
        await JsonNode.ParseAsync(context.Request.Body) as JsonObject ?? [];

    private static int CountWords(string text) => text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries).Length;

    private static async Task<string> RunAsync(string program, string[] arguments)
    {
        var start = new ProcessStartInfo(program) { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var argument in arguments) start.ArgumentList.Add(argument);
        using var process = Process.Start(start)!;
        var output = process.StandardOutput.ReadToEndAsync();
        await process.StandardError.ReadToEndAsync();
        await process.WaitForExitAsync();
        if (process.ExitCode != 0) throw new InvalidOperationException($"{program} failed with exit code {process.ExitCode}.");
        return await output;
    }

    private sealed class Account(string email)
    {
        private readonly List<(DateTimeOffset At, int Words, double Minutes, int Actions, int Translations, int TtsChars)> _usage = [];

        public string Email { get; } = email;
        public string Id { get; } = Guid.NewGuid().ToString();
        public DateTimeOffset CreatedAt { get; } = DateTimeOffset.UtcNow;
        public string Plan => "free";
        public string? HeardAbout { get; set; }
        public List<string> Words { get; set; } = [];
        public string UserContext { get; set; } = string.Empty;
        public JsonArray Corrections { get; set; } = [];
        public DateTimeOffset? DictionaryUpdatedAt { get; set; }
        public ConcurrentDictionary<string, IResult> Replies { get; } = new();

        public void Record(DateTimeOffset at, int words = 0, double minutes = 0, int actions = 0, int translations = 0, int ttsChars = 0)
        {
            lock (_usage) _usage.Add((at, words, minutes, actions, translations, ttsChars));
        }

        public JsonObject Profile(DateTimeOffset now)
        {
            var today = new DateTimeOffset(now.UtcDateTime.Date, TimeSpan.Zero);
            var weekStart = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            var limits = new JsonObject
            {
                ["minutes"] = 60,
                ["actions"] = 50,
                ["translations"] = 50,
                ["tts_chars"] = 10_000,
                ["custom_actions_max"] = 3,
                ["period"] = "week",
                ["trial"] = false,
            };
            return new JsonObject
            {
                ["user"] = new JsonObject
                {
                    ["id"] = Id,
                    ["email"] = Email,
                    ["referral_code"] = Id[..8],
                    ["heard_about"] = HeardAbout,
                    ["created_at"] = CreatedAt,
                },
                ["subscription"] = new JsonObject { ["plan"] = Plan, ["status"] = "active", ["pro_until"] = null, ["current_period_end"] = null },
                ["usage_today"] = Used(today),
                ["usage_current_period"] = new JsonObject
                {
                    ["period"] = new JsonObject { ["kind"] = "week", ["start"] = weekStart, ["end"] = weekStart.AddDays(7) },
                    ["used"] = Used(weekStart),
                    ["limits"] = limits.DeepClone(),
                },
                ["limits"] = limits,
            };
        }

        private JsonObject Used(DateTimeOffset since)
        {
            lock (_usage)
            {
                var entries = _usage.Where(entry => entry.At >= since).ToList();
                return new JsonObject
                {
                    ["words_transcribed"] = entries.Sum(entry => entry.Words),
                    ["minutes_used"] = entries.Sum(entry => entry.Minutes),
                    ["actions_used"] = entries.Sum(entry => entry.Actions),
                    ["translations_used"] = entries.Sum(entry => entry.Translations),
                    ["tts_chars_used"] = entries.Sum(entry => entry.TtsChars),
                };
            }
        }
    }
}
