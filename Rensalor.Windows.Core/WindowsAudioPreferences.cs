using System.Text.Json;
using System.Text.Json.Serialization;
using Rensalor.Windows.Core.Audio;

namespace Rensalor.Windows.Core;

/// <summary>
/// The mutable Recording/Transcriber audio preference record, serialized separately. The wire
/// encoding/decoding is explicit, null-tolerant and normalizing.
/// </summary>
public class WindowsAudioPreferenceState
{
    [JsonConverter(typeof(WindowsSilenceThresholdDbJsonConverter))]
    public float SilenceThresholdDb { get; set; } = WindowsAudioPreferences.DefaultSilenceThresholdDb;

    [JsonConverter(typeof(WindowsSilenceGapMsJsonConverter))]
    public int SilenceGapMs { get; set; } = WindowsAudioPreferences.DefaultSilenceGapMs;

    [JsonConverter(typeof(WindowsMinPostProcessSecondsJsonConverter))]
    public int MinPostProcessSeconds { get; set; } = WindowsMinPostProcess.DefaultSeconds;

    /// <summary>
    /// The default voice must stay in the Voices catalog, or normalization would produce an id the
    /// picker cannot display.
    /// </summary>
    [JsonConverter(typeof(WindowsTtsVoiceJsonConverter))]
    public string SelectedTtsVoice { get; set; } = WindowsAudioPreferences.DefaultTtsVoice;
}

/// <summary>
/// Decodes the silence threshold and clamps it through
/// <see cref="WindowsAudioPreferences.NormalizeSilenceThresholdDb(double)"/> on read and write. Wrong type,
/// nonfinite, or null token → default.
/// </summary>
public sealed class WindowsSilenceThresholdDbJsonConverter : JsonConverter<float>
{
    /// <summary>
    /// HandleNull makes the serializer pass JSON null to Read instead of assigning default(float),
    /// so null yields -55 rather than 0.
    /// </summary>
    public override bool HandleNull => true;

    public override float Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        WindowsAudioPreferenceJson.ReadNumber(
            ref reader,
            value => WindowsAudioPreferences.NormalizeSilenceThresholdDb(value),
            WindowsAudioPreferences.DefaultSilenceThresholdDb);

    public override void Write(
        Utf8JsonWriter writer,
        float value,
        JsonSerializerOptions options) =>
        writer.WriteNumberValue(WindowsAudioPreferences.NormalizeSilenceThresholdDb(value));
}

/// <summary>Decodes and clamps the silence gap (300–2000, steps 100).</summary>
public sealed class WindowsSilenceGapMsJsonConverter : JsonConverter<int>
{
    public override bool HandleNull => true;

    public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        WindowsAudioPreferenceJson.ReadNumber(
            ref reader,
            WindowsAudioPreferences.NormalizeSilenceGapMs,
            WindowsAudioPreferences.DefaultSilenceGapMs);

    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options) =>
        writer.WriteNumberValue(WindowsAudioPreferences.NormalizeSilenceGapMs(value));
}

/// <summary>
/// Decodes and clamps the minimum post-process duration. Wrong type, nonfinite, or null token → default.
/// </summary>
public sealed class WindowsMinPostProcessSecondsJsonConverter : JsonConverter<int>
{
    public override bool HandleNull => true;

    /// <summary>Falls back to the same default as the property initializer.</summary>
    public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        WindowsAudioPreferenceJson.ReadNumber(ref reader, WindowsMinPostProcess.NormalizeSeconds, WindowsMinPostProcess.DefaultSeconds);

    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options) =>
        writer.WriteNumberValue(WindowsMinPostProcess.NormalizeSeconds(value));
}

/// <summary>
/// Decodes and canonicalizes the selected TTS voice id against the voice catalog. Wrong type or null
/// token → default.
/// </summary>
public sealed class WindowsTtsVoiceJsonConverter : JsonConverter<string>
{
    public override bool HandleNull => true;

    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        WindowsAudioPreferenceJson.ReadVoice(ref reader);

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) =>
        writer.WriteStringValue(WindowsAudioPreferences.NormalizeTtsVoice(value));
}

internal static class WindowsAudioPreferenceJson
{
    public static T ReadNumber<T>(ref Utf8JsonReader reader, Func<double, T> normalize, T fallback)
    {
        if (reader.TokenType == JsonTokenType.Number)
        {
            try
            {
                // TryGetDouble fails on values beyond the double range, which then take the
                // fallback instead of being clamped.
                if (reader.TryGetDouble(out var value) && double.IsFinite(value))
                {
                    return normalize(value);
                }
            }
            catch (Exception exception) when (
                exception is JsonException or InvalidOperationException or FormatException or OverflowException)
            {
                // Malformed numbers fall back to the default.
            }

            return fallback;
        }

        // Containers are skipped whole so the reader ends on their closing token as the serializer
        // requires; scalars of the wrong type need no skip.
        SkipUnsupportedValue(ref reader);
        return fallback;
    }

    public static string ReadVoice(ref Utf8JsonReader reader)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            // The catalog is the canonical identity. Unknown ids normalize to the default.
            return WindowsAudioPreferences.NormalizeTtsVoice(reader.GetString());
        }

        SkipUnsupportedValue(ref reader);
        return WindowsAudioPreferences.DefaultTtsVoice;
    }

    private static void SkipUnsupportedValue(ref Utf8JsonReader reader)
    {
        if (reader.TokenType is JsonTokenType.StartObject or JsonTokenType.StartArray)
        {
            reader.Skip();
        }
    }
}

/// <summary>
/// A TTS voice choice for the playback picker: a voice identifier the text-to-speech model
/// understands, plus a label/description pair the selector displays.
/// </summary>
public sealed record WindowsTtsVoice(string Id, string Name, string Description)
{
    /// <summary>Display label: "name — description".</summary>
    public string DisplayLabel => $"{Name} — {Description}";
}

/// <summary>
/// Immutable voice-detection values captured for one recording session.
/// </summary>
public readonly record struct WindowsVoiceDetectionSnapshot(float SilenceThresholdDb, int SilenceGapMs)
{
    /// <summary>The adaptive VAD's options, tunables overridden from this snapshot.</summary>
    public AdaptiveVoiceActivityOptions ToVoiceActivityOptions() => new()
    {
        SilenceThresholdDb = SilenceThresholdDb,
        SilenceDurationSeconds = SilenceGapMs / 1000.0,
    };
}

/// <summary>
/// The recording voice-detection values and playback voice preference, with their bounds,
/// defaults and normalization.
/// </summary>
public static class WindowsAudioPreferences
{
    public const float DefaultSilenceThresholdDb = -55f;
    public const float MinimumSilenceThresholdDb = -60f;
    public const float MaximumSilenceThresholdDb = -20f;
    public const int DefaultSilenceGapMs = 700;
    public const int MinimumSilenceGapMs = 300;
    public const int MaximumSilenceGapMs = 2000;
    public const int SilenceGapStepMs = 100;
    public const string DefaultTtsVoice = "nova";

    public static float NormalizeSilenceThresholdDb(double? value) => value is { } numeric
        ? NormalizeSilenceThresholdDb(numeric)
        : DefaultSilenceThresholdDb;

    public static float NormalizeSilenceThresholdDb(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return DefaultSilenceThresholdDb;
        }

        // Whole dB steps within −60…−20.
        return (float)Math.Round(
            Math.Clamp(value, MinimumSilenceThresholdDb, MaximumSilenceThresholdDb),
            MidpointRounding.AwayFromZero);
    }

    public static int NormalizeSilenceGapMs(double? value) => value is { } numeric
        ? NormalizeSilenceGapMs(numeric)
        : DefaultSilenceGapMs;

    public static int NormalizeSilenceGapMs(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return DefaultSilenceGapMs;
        }

        // Steps are counted from the 300 ms floor, not from zero: 749 gives (749-300)/100 = 4.49,
        // so 4 steps and 700; 750 gives 4.5, rounded away to 5 steps and 800.
        var steps = (int)Math.Round(
            (Math.Clamp(value, MinimumSilenceGapMs, MaximumSilenceGapMs) - MinimumSilenceGapMs)
            / SilenceGapStepMs,
            MidpointRounding.AwayFromZero);
        // The clamp before rounding keeps the result in 300..2000 on exact 100 ms boundaries.
        return MinimumSilenceGapMs + (steps * SilenceGapStepMs);
    }

    public static string NormalizeTtsVoice(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)
            || !CanonicalVoiceIds.TryGetValue(value.Trim(), out var voice))
        {
            return DefaultTtsVoice;
        }

        return voice;
    }

    public static WindowsVoiceDetectionSnapshot CaptureDetection(
        double silenceThresholdDb,
        double silenceGapMs) => new(
        NormalizeSilenceThresholdDb(silenceThresholdDb),
        NormalizeSilenceGapMs(silenceGapMs));

    public static string CaptureTtsVoice(string? value) => NormalizeTtsVoice(value);

    public static string VoiceDisplayLabel(string? value)
    {
        var normalized = NormalizeTtsVoice(value);
        foreach (var voice in Voices)
        {
            if (string.Equals(voice.Id, normalized, StringComparison.Ordinal))
            {
                return voice.DisplayLabel;
            }
        }

        // Unreachable while the default voice is in the catalog, since normalization only returns
        // catalog ids or the default.
        return Voices[0].DisplayLabel;
    }

    /// <summary>Reset Defaults: exactly −55 dBFS / 700 ms.</summary>
    public static WindowsVoiceDetectionSnapshot RecommendedDetection { get; } = new(
        DefaultSilenceThresholdDb,
        DefaultSilenceGapMs);

    /// <summary>
    /// The playback voice picker's catalog.
    /// </summary>
    public static IReadOnlyList<WindowsTtsVoice> Voices { get; } =
    [
        new("nova", "Nova", "warm, friendly"),
        new("shimmer", "Shimmer", "light, expressive"),
        new("coral", "Coral", "clear, articulate"),
        new("sage", "Sage", "calm, measured"),
        new("ballad", "Ballad", "melodic, flowing"),
        new("marin", "Marin", "natural"),
        new("echo", "Echo", "deeper"),
        new("onyx", "Onyx", "deep, rich"),
        new("ash", "Ash", "soft, gentle"),
        new("fable", "Fable", "expressive"),
        new("cedar", "Cedar", "natural"),
    ];

    /// <summary>
    /// Key and value are both the catalog id, so a lookup with any casing returns the canonical
    /// lowercase spelling.
    /// </summary>
    private static readonly Dictionary<string, string> CanonicalVoiceIds = Voices.ToDictionary(
        static voice => voice.Id,
        static voice => voice.Id,
        StringComparer.OrdinalIgnoreCase);
}
