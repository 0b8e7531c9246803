using System.Text.Json;

namespace Rensalor.Windows.Core;

/// <summary>
/// The cross-boundary contract for Voice Analysis and Voice Reference TTS. The resolved <b>speech plan</b> is
/// the only value the TTS path reads, so "does this utterance use a resolved identity?" has exactly one
/// answer — <c>plan.Instructions != null</c> — instead of a flag and a null that must agree. All policy is
/// pure: no recorder, no HTTP, no settings store, no process memory.
/// </summary>
public static class WindowsVoiceAnalysis
{
    /// <summary>A fresh installation may learn each speaker's vocal characteristics.</summary>
    public const bool DefaultEnabled = true;

    /// <summary>Fallback style used when analysis is configured but supplies no instructions.</summary>
    public const string DefaultTtsInstructions = "Speak naturally in a conversational tone.";

    /// <summary>Bound for model-supplied instructions before they are sent to the backend.</summary>
    public const int MaximumInstructionLength = 2000;

    /// <summary>Default analysis may delay T→S without delaying the already completed transcription.</summary>
    public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

    public static WindowsVoiceAnalysisSnapshot Capture(bool enabled) => new(enabled);

    /// <summary>Analysis is part of automatic T→S and has no meaning without speech.</summary>
    public static bool ShowsVoiceAnalysis(bool ttsEnabled) => ttsEnabled;

    /// <summary>The fixed picker is real only when there is no analysis state to report.</summary>
    public static bool ShowsFixedVoicePicker(bool ttsEnabled, bool voiceAnalysisEnabled) =>
        !ttsEnabled || !voiceAnalysisEnabled;

    /// <summary>
    /// Whether analysis may be submitted for work produced with <paramref name="analysis"/>. Missing
    /// settings intentionally keep the documented default because they mean the snapshot was not built by
    /// the production settings path.
    /// </summary>
    public static bool ShouldStart(
        WindowsAutomaticDictationSpeechSnapshot speech,
        WindowsVoiceAnalysisSnapshot analysis,
        bool alreadyStarted,
        string text) =>
        !alreadyStarted && speech.Enabled && analysis.Enabled && !string.IsNullOrWhiteSpace(text);

    /// <summary>
    /// A local recording/transcription span may finish work only while its owning conversation and
    /// training generation have not changed and the app is not closing.
    /// </summary>
    public static bool MayContinue(
        WindowsVoiceAnalysisWork work,
        long currentRecordingGeneration,
        string currentOwnerId,
        bool isShuttingDown) =>
        !isShuttingDown &&
        work.RecordingGeneration == currentRecordingGeneration &&
        !string.IsNullOrWhiteSpace(work.OwnerId) &&
        !string.IsNullOrWhiteSpace(currentOwnerId) &&
        string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);

    /// <summary>
    /// Whether completed work may publish a profile into the current training generation for its owner.
    /// Unlike <see cref="MayContinue" />, this does not require the app itself to still be alive.
    /// </summary>
    public static bool MatchesWork(
        WindowsVoiceAnalysisWork work,
        string ownerId,
        long recordingGeneration) =>
        work.RecordingGeneration == recordingGeneration &&
        !string.IsNullOrWhiteSpace(work.OwnerId) &&
        !string.IsNullOrWhiteSpace(ownerId) &&
        string.Equals(work.OwnerId, ownerId.Trim(), StringComparison.Ordinal);

    /// <summary>
    /// Applies the captured fallback rule together with the sticky resolved profile. When analysis is
    /// disabled for the utterance, or the profile has not finished parsing successfully, both the voice and
    /// instructions come from the normal speech settings. Once a resolved profile exists, no ordinary field
    /// override is admitted: supported voice substitution and bounded style instructions fail closed together.
    /// </summary>
    public static WindowsDictationSpeechPlan ResolveSpeech(
        WindowsAutomaticDictationSpeechSnapshot speech,
        WindowsVoiceAnalysisSnapshot analysis,
        WindowsVoiceProfile? profile)
    {
        // A profile counts only after a successful parse; an unparsed fallback profile must not
        // override the user's configured voice.
        if (!analysis.Enabled || profile is not { ParsedJson: true } resolved)
        {
            // Null instructions mark this as a plain utterance with no resolved identity.
            return new WindowsDictationSpeechPlan(speech.Voice, null);
        }

        // Once a profile is resolved the configured voice is never used, even if the suggested
        // voice normalizes to a default.
        return new WindowsDictationSpeechPlan(
            WindowsAudioPreferences.NormalizeTtsVoice(resolved.SuggestedVoice),
            InstructionOrNull(resolved.TtsInstructions));
    }

    /// <summary>
    /// Human-readable language context for the analysis prompt. The configured output language is the
    /// language of the returned style instructions, then the resolved speaking language of the transcription,
    /// then neutral wording when both preferences are automatic or invalid.
    /// </summary>
    public static string ResolvePromptLanguage(string? outputLanguage, string? speakingLanguage)
    {
        // Output language wins over speaking language; "auto" or "same" falls through to the next
        // choice.
        if (TryPromptLanguage(outputLanguage, out var output))
        {
            return output;
        }

        // Neutral wording keeps the prompt grammatical when neither preference names a language.
        return TryPromptLanguage(speakingLanguage, out var speaking) ? speaking : "the transcription language";
    }

    /// <summary>Windows mirror of the Mac analysis instruction contract, with a runtime instruction language.</summary>
    public static string BuildSystemPrompt(string? language)
    {
        // A blank language still yields a usable target phrase rather than empty parentheses in
        // the prompt.
        var target = string.IsNullOrWhiteSpace(language) ? "the transcription language" : language.Trim();
        // The raw string uses double-dollar interpolation so single braces in the JSON template
        // stay literal and only {{target}} is substituted.
        return $$"""
            You analyze speech transcriptions to determine the speaker's vocal characteristics.
            Based on the transcription text, infer the likely vocal qualities and gender of the speaker.

            CRITICAL: First determine the speaker's gender from linguistic cues (pronouns, gendered words, speech patterns, context). Then select a voice that matches that gender.

            Respond in EXACTLY this JSON format, nothing else:
            {
                "gender": "<male/female>",
                "tone": "<warm/cold/authoritative/friendly/professional/casual/enthusiastic/serious>",
                "emotional_range": "<calm/excited/passionate/neutral/anxious/cheerful/somber/energetic>",
                "intonation": "<flat/varied/rising/melodic/monotone/expressive/dynamic>",
                "impressions": "<conversational/formal/storytelling/instructional/persuasive/intimate/broadcasting>",
                "speech_speed": "<very_slow/slow/normal/fast/very_fast>",
                "suggested_voice": "<see voice list below>",
                "tts_instructions": "<A natural language instruction for the TTS model describing how to speak>"
            }

            Voice selection — you MUST pick a voice matching the detected gender:

            MALE voices only (use when gender is "male"):
            - echo: deeper male voice — good for authoritative/serious
            - onyx: deep, rich male — good for storytelling/broadcasting
            - ash: soft, gentle male — good for intimate/calm
            - fable: expressive, dynamic male — good for passionate/varied
            - cedar: natural, high quality male — good for any style

            FEMALE voices only (use when gender is "female"):
            - nova: warm, friendly female — good default for conversational
            - shimmer: light, expressive female — good for cheerful/energetic
            - coral: clear, articulate female — good for formal/precise
            - sage: calm, measured female — good for instructional/professional
            - ballad: melodic, flowing female — good for expressive content
            - marin: natural, high quality female — good for any style

            The TTS instructions should describe the speaking style in the TARGET language ({{target}}).
            Make the instructions specific and natural-sounding, matching the detected characteristics.
            """;
    }

    public static string BuildUserContent(string transcription) =>
        "Analyze this transcription and infer the speaker's vocal style:\n\n" + transcription;

    /// <summary>Extracts the first complete JSON object from possible model prose/fences and validates voice.</summary>
    public static WindowsVoiceProfile ParseProfile(string? json)
    {
        // Null is treated as empty so the fallback profile always carries a non-null raw response.
        var raw = json ?? string.Empty;
        // Every failure path returns this copy, which keeps ParsedJson false and so stays out of
        // sticky state.
        var fallback = WindowsVoiceProfile.Default with { AnalysisRaw = raw };
        if (string.IsNullOrWhiteSpace(raw) ||
            !TryExtractJsonObject(raw, out var candidate))
        {
            return fallback;
        }

        // Both JsonException and ArgumentException are treated as a malformed response rather than
        // surfaced to the caller.
        try
        {
            using var doc = JsonDocument.Parse(candidate);
            // Only an object root can supply fields; a bare value between braces is not treated as
            // a profile.
            if (doc.RootElement.ValueKind != JsonValueKind.Object)
            {
                return fallback;
            }

            var root = doc.RootElement;
            // Missing, non-string or blank fields fall back individually, so a partial object
            // still counts as parsed.
            var gender = ReadString(root, "gender") ?? fallback.Gender;
            var tone = ReadString(root, "tone") ?? fallback.Tone;
            var emotional = ReadString(root, "emotional_range") ?? fallback.EmotionalRange;
            var intonation = ReadString(root, "intonation") ?? fallback.Intonation;
            var impressions = ReadString(root, "impressions") ?? fallback.Impressions;
            var speed = ReadString(root, "speech_speed") ?? fallback.SpeechSpeed;
            // The voice is normalized, not defaulted from the fallback, so an unsupported name
            // cannot reach the backend.
            var voice = WindowsAudioPreferences.NormalizeTtsVoice(ReadString(root, "suggested_voice"));
            // Instructions over the length bound become the default style; blank ones fall back to
            // the profile default.
            var instructions = NormalizeInstructions(ReadString(root, "tts_instructions")) ?? fallback.TtsInstructions;

            // The final true marks the profile as parsed even when every field came from defaults.
            return new WindowsVoiceProfile(
                gender,
                tone,
                emotional,
                intonation,
                impressions,
                speed,
                voice,
                instructions,
                raw,
                true);
        }
        catch (JsonException)
        {
            return fallback;
        }
        catch (ArgumentException)
        {
            return fallback;
        }
    }

    /// <summary>
    /// Race a submitted analysis against the dictation timeout. A timeout or failure returns <c>null</c>,
    /// so the caller continues with plain dictation; a malformed model response yields the same fallback
    /// profile without entering sticky state.
    /// </summary>
    public static async Task<WindowsVoiceProfile?> TryCompleteAsync(
        Task<WindowsVoiceProfile> analysis,
        TimeSpan timeout,
        CancellationToken cancellationToken)
    {
        // A null task is treated like a failed analysis so callers need no separate check.
        if (analysis == null)
        {
            return null;
        }

        try
        {
            // The delay shares the cancellation token, so cancellation ends the race as a null
            // result instead of waiting out the timeout.
            var delay = Task.Delay(timeout, cancellationToken);
            var completed = await Task.WhenAny(analysis, delay).ConfigureAwait(false);
            // On timeout the analysis task keeps running and is abandoned; its result is never
            // applied to this utterance.
            if (completed != analysis)
            {
                return null;
            }

            // Awaiting the finished task rethrows its failure, which the catches below turn into
            // null.
            var profile = await analysis.ConfigureAwait(false);
            // An unparsed fallback profile is reported as null so it never becomes sticky.
            return profile.ParsedJson ? profile : (WindowsVoiceProfile?)null;
        }
        catch (OperationCanceledException)
        {
            return null;
        }
        catch (Exception)
        {
            // Any analysis failure degrades to plain dictation instead of failing the
            // transcription.
            return null;
        }
    }

    /// <summary>The exact instruction value bound into a speech plan after fallback/bounding rules apply.</summary>
    public static string? InstructionOrNull(string? instructions) =>
        NormalizeInstructions(instructions);

    private static bool TryPromptLanguage(string? code, out string name)
    {
        name = string.Empty;
        if (string.IsNullOrWhiteSpace(code))
        {
            return false;
        }

        var normalized = code.Trim();
        // These are setting sentinels rather than languages, so they must not be named in the
        // prompt.
        if (normalized.Equals("auto", StringComparison.OrdinalIgnoreCase) ||
            normalized.Equals("same", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // The display name is checked again because a lookup may echo the sentinel or return
        // nothing.
        var display = WindowsLanguages.DisplayName(normalized);
        if (string.IsNullOrWhiteSpace(display) ||
            display.Equals("auto", StringComparison.OrdinalIgnoreCase) ||
            display.Equals("same", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        name = display;
        return true;
    }

    /// <summary>
    /// Find the first <c>{</c> and last <c>}</c>. This also handles model responses enclosed in Markdown
    /// fences because neither fence contains braces.
    /// </summary>
    private static bool TryExtractJsonObject(string raw, out string json)
    {
        // Using the last closing brace keeps nested objects whole; text after a second object
        // would be included and fail to parse.
        var start = raw.IndexOf('{');
        var end = raw.LastIndexOf('}');
        if (start < 0 || end <= start)
        {
            json = string.Empty;
            return false;
        }

        json = raw[start..(end + 1)];
        return true;
    }

    /// <summary>
    /// Empty and whitespace-only strings read as absent so defaults apply.
    /// </summary>
    private static string? ReadString(JsonElement root, string name) =>
        root.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()?.Trim() is { Length: > 0 } text ? text : null
            : null;

    private static string? NormalizeInstructions(string? instructions)
    {
        if (string.IsNullOrWhiteSpace(instructions))
        {
            return null;
        }

        var trimmed = instructions.Trim();
        // Oversized text is replaced, not truncated, so a cut-off instruction is never sent.
        return trimmed.Length <= MaximumInstructionLength ? trimmed : DefaultTtsInstructions;
    }
}
