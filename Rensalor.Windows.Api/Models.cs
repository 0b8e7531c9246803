/*
 * Defines the client-side API models, including a pluggable access-token source, status enums and
 * a user dictionary record whose words and learned corrections are read through two lenient JSON
 * converters. Words may arrive as a JSON array, a JSON-encoded array string or a delimited plain
 * string. Corrections may be an array of objects or that array wrapped in string encoding. Each
 * decoded correction goes through LearnedCorrectionHistory for creation, count clamping and
 * normalization. Writing always emits plain arrays, so a read-then-write round trip converts
 * string forms into array form.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Api;

public interface IAccessTokenProvider
{
    ValueTask<string?> GetAccessTokenAsync(CancellationToken cancellationToken);
    ValueTask<string?> ForceRefreshAccessTokenAsync(CancellationToken cancellationToken);
}

public enum OfflineTranscriptionFailureDisposition
{
    Retryable,
    RateLimited,
    Cancelled,
    NotRetryable
}

public enum MagicLinkStatus
{
    Pending,
    Expired,
    Verified
}

/// <summary>
/// Words is redeclared as an explicit property so that its JSON name and converter apply.
/// Corrections is not a constructor parameter and stays an empty array when the payload omits it.
/// </summary>
public sealed record UserDictionary(
    IReadOnlyList<string> Words,
    [property: JsonPropertyName("user_context")]
    string? UserContext,
    [property: JsonPropertyName("updated_at")]
    DateTimeOffset? UpdatedAt)
{
    [JsonPropertyName("words")]
    [JsonConverter(typeof(DictionaryWordsJsonConverter))]
    public IReadOnlyList<string> Words { get; init; } = Words;

    [JsonPropertyName("corrections")]
    [JsonConverter(typeof(LearnedCorrectionsJsonConverter))]
    public IReadOnlyList<LearnedCorrection> Corrections { get; init; } = Array.Empty<LearnedCorrection>();
}

internal sealed class DictionaryWordsJsonConverter : JsonConverter<IReadOnlyList<string>>
{
    public override IReadOnlyList<string>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Null)
        {
            return Array.Empty<string>();
        }

        if (reader.TokenType == JsonTokenType.StartArray)
        {
            return JsonSerializer.Deserialize<string[]>(ref reader, options) ?? Array.Empty<string>();
        }

        if (reader.TokenType == JsonTokenType.String)
        {
            var rawValue = reader.GetString();
            if (string.IsNullOrWhiteSpace(rawValue))
            {
                return Array.Empty<string>();
            }

            // A string starting with '[' is treated as an encoded array, so "[\"a\",\"b\"]" yields
            // a and b. If that text is malformed, the result is an empty list rather than a
            // fall-through to delimiter splitting.
            if (rawValue.TrimStart().StartsWith("[", StringComparison.Ordinal))
            {
                try
                {
                    return JsonSerializer.Deserialize<string[]>(rawValue, options) ?? Array.Empty<string>();
                }
                catch (JsonException)
                {
                    return Array.Empty<string>();
                }
            }

            // Splits on commas, semicolons and line breaks with trimming, so "alpha, beta;\ngamma"
            // yields alpha, beta and gamma, and blank segments are dropped.
            return rawValue
                .Split([',', ';', '\n', '\r'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(word => word.Length > 0)
                .ToArray();
        }

        // Numbers, booleans and objects abort deserialization of the whole record.
        throw new JsonException("Dictionary words must be a JSON array or string.");
    }

    public override void Write(Utf8JsonWriter writer, IReadOnlyList<string> value, JsonSerializerOptions options)
    {
        // Always writes a plain JSON array, whichever form was read.
        JsonSerializer.Serialize(writer, value, options);
    }
}

internal sealed class LearnedCorrectionsJsonConverter : JsonConverter<IReadOnlyList<LearnedCorrection>>
{
    /// <summary>
    /// Makes the serializer call Read for JSON null, so the property becomes an empty list instead
    /// of null.
    /// </summary>
    public override bool HandleNull => true;

    public override IReadOnlyList<LearnedCorrection>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType is JsonTokenType.None or JsonTokenType.Null)
        {
            return Array.Empty<LearnedCorrection>();
        }

        try
        {
            // ParseValue consumes the entire value, leaving the reader positioned after it even
            // when the content is later discarded. A JsonException here empties the corrections
            // without failing the rest of the dictionary.
            using var document = JsonDocument.ParseValue(ref reader);
            return LearnedCorrectionHistory.Normalize(ReadCorrections(document.RootElement));
        }
        catch (JsonException)
        {
            return Array.Empty<LearnedCorrection>();
        }
    }

    public override void Write(Utf8JsonWriter writer, IReadOnlyList<LearnedCorrection>? value, JsonSerializerOptions options)
    {
        writer.WriteStartArray();
        foreach (var correction in value ?? Array.Empty<LearnedCorrection>())
        {
            writer.WriteStartObject();
            writer.WriteString("original", correction.Original);
            writer.WriteString("corrected", correction.Corrected);
            writer.WriteNumber("count", correction.Count);
            writer.WriteEndObject();
        }
        writer.WriteEndArray();
    }

    private static List<LearnedCorrection> ReadCorrections(JsonElement element, int depth = 0)
    {
        // The depth check limits unwrapping. An array wrapped in up to two string encodings is
        // accepted, but a third layer reaches depth 3 and yields nothing.
        if (depth > 2)
        {
            return new List<LearnedCorrection>();
        }

        if (element.ValueKind == JsonValueKind.String)
        {
            var rawValue = element.GetString();
            if (string.IsNullOrWhiteSpace(rawValue))
            {
                return new List<LearnedCorrection>();
            }

            // `corrections` may arrive as a JSON-encoded string instead of a
            // JSON array. Unwrap one layer and continue parsing as if the
            // array itself had been sent.
            try
            {
                using var nestedDocument = JsonDocument.Parse(rawValue);
                return ReadCorrections(nestedDocument.RootElement, depth + 1);
            }
            catch (JsonException)
            {
                return new List<LearnedCorrection>();
            }
        }

        if (element.ValueKind != JsonValueKind.Array)
        {
            return new List<LearnedCorrection>();
        }

        var decoded = new List<LearnedCorrection>();
        foreach (var item in element.EnumerateArray())
        {
            // Non-object entries are skipped individually, so the remaining valid entries still
            // load.
            if (item.ValueKind != JsonValueKind.Object)
            {
                continue;
            }

            var original = item.TryGetProperty("original", out var originalElement)
                && originalElement.ValueKind == JsonValueKind.String
                ? originalElement.GetString()
                : null;
            var corrected = item.TryGetProperty("corrected", out var correctedElement)
                && correctedElement.ValueKind == JsonValueKind.String
                ? correctedElement.GetString()
                : null;
            // A missing count defaults to 1. Missing or non-string original and corrected values
            // are passed as null, and TryCreate decides whether the entry is kept.
            var count = item.TryGetProperty("count", out var countElement) ? ReadCount(countElement) : 1;

            if (LearnedCorrectionHistory.TryCreate(original, corrected, count, out var correction))
            {
                decoded.Add(correction);
            }
        }

        return decoded;
    }

    private static int ReadCount(JsonElement element)
    {
        // A count sent as a non-number, such as the string "3", falls back to 1.
        if (element.ValueKind != JsonValueKind.Number)
        {
            return 1;
        }

        if (element.TryGetInt64(out var exactCount))
        {
            return LearnedCorrectionHistory.ClampCount(exactCount);
        }

        // Fractional counts are floored before clamping, so 2.7 becomes 2.
        if (element.TryGetDouble(out var doubleCount) && double.IsFinite(doubleCount))
        {
            return LearnedCorrectionHistory.ClampCount((long)Math.Floor(doubleCount));
        }

        return 1;
    }
}
