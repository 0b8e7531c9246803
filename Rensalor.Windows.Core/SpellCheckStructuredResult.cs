/*
 * Turns a spell-check response into a SpellCheckResult. Parse scans the raw content for the first
 * brace-balanced slice that parses as a JSON object, so any text around it is ignored. Decode then
 * requires a string corrected_text and a corrections array whose entries each have string
 * original, corrected and explanation fields. Structural failures, and JSON, format or
 * invalid-operation errors, surface as SpellCheckStructuredParseException.
 */
using System.Text;
using System.Text.Json;

namespace Rensalor.Windows.Core;

public sealed record SpellCheckCorrection(string Original, string Corrected, string Explanation);

public sealed record SpellCheckResult(
    string CorrectedText,
    IReadOnlyList<SpellCheckCorrection> Corrections,
    bool UsedStructuredContent = true)
{
    /// <summary>
    /// Copies the given list into a new collection, so later changes to the caller's list are not
    /// seen; null becomes empty.
    /// </summary>
    public IReadOnlyList<SpellCheckCorrection> Corrections { get; } = Corrections is null ? [] : [.. Corrections];
}

public sealed class SpellCheckStructuredParseException : Exception
{
    public SpellCheckStructuredParseException()
        : this("The spell-check explanation response was not valid JSON.")
    {
    }

    public SpellCheckStructuredParseException(string message)
        : base(message)
    {
    }

    public SpellCheckStructuredParseException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

public static class SpellCheckStructuredParser
{
    public static SpellCheckResult Parse(string content)
    {
        // Content with no parsable object fails before any decoding is attempted.
        if (!TryFindJsonObject(content, out var json))
        {
            throw new SpellCheckStructuredParseException();
        }

        try
        {
            using var document = JsonDocument.Parse(json);
            return Decode(document.RootElement);
        }
        catch (SpellCheckStructuredParseException)
        {
            // Exceptions thrown by Decode pass through unchanged instead of being wrapped a second
            // time.
            throw;
        }
        catch (Exception exception) when (exception is JsonException or InvalidOperationException or FormatException)
        {
            // Only these three exception types are wrapped; any other exception propagates as it
            // is.
            throw new SpellCheckStructuredParseException("The spell-check explanation response was not valid JSON.", exception);
        }
    }

    private static SpellCheckResult Decode(JsonElement root)
    {
        // The root must be an object with a string corrected_text and an array corrections;
        // anything else rejects the whole response.
        if (root.ValueKind != JsonValueKind.Object
            || !TryGetRequiredString(root, "corrected_text", out var correctedText)
            || !root.TryGetProperty("corrections", out var correctionsElement)
            || correctionsElement.ValueKind != JsonValueKind.Array)
        {
            throw new SpellCheckStructuredParseException();
        }

        var corrections = new List<SpellCheckCorrection>();
        foreach (var element in correctionsElement.EnumerateArray())
        {
            // A single malformed entry fails the whole parse rather than being skipped.
            if (element.ValueKind != JsonValueKind.Object
                || !TryGetRequiredString(element, "original", out var original)
                || !TryGetRequiredString(element, "corrected", out var corrected)
                || !TryGetRequiredString(element, "explanation", out var explanation))
            {
                throw new SpellCheckStructuredParseException();
            }

            // Entries that are blank on both sides, or that have a blank explanation, are dropped,
            // so the diff builder never sees them.
            if (string.IsNullOrWhiteSpace(original) && string.IsNullOrWhiteSpace(corrected))
            {
                continue;
            }

            if (string.IsNullOrWhiteSpace(explanation))
            {
                continue;
            }

            corrections.Add(new SpellCheckCorrection(original, corrected, explanation));
        }

        return new SpellCheckResult(correctedText, corrections, UsedStructuredContent: true);
    }

    private static bool TryGetRequiredString(JsonElement objectElement, string name, out string value)
    {
        // A property that is missing, JSON null or of another kind counts as absent; value is then
        // empty and the caller rejects it.
        if (objectElement.TryGetProperty(name, out var element) && element.ValueKind == JsonValueKind.String)
        {
            value = element.GetString() ?? string.Empty;
            return true;
        }

        value = string.Empty;
        return false;
    }

    private static bool TryFindJsonObject(string content, out string json)
    {
        json = string.Empty;
        if (string.IsNullOrWhiteSpace(content))
        {
            return false;
        }

        // Tries each '{' from left to right and resumes at the next character, so a nested object
        // can be returned when its enclosing slice does not parse.
        for (var start = 0; start < content.Length; start++)
        {
            if (content[start] != '{' || !TryReadObjectSlice(content, start, out var end))
            {
                continue;
            }

            // end is exclusive, just past the closing brace.
            var candidate = content[start..end];
            if (LooksLikeJsonObject(candidate))
            {
                json = candidate;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only JsonException is treated as a non-object; any other exception propagates.
    /// </summary>
    private static bool LooksLikeJsonObject(string candidate)
    {
        try
        {
            using var document = JsonDocument.Parse(candidate);
            var root = document.RootElement;
            return root.ValueKind == JsonValueKind.Object;
        }
        catch (JsonException)
        {
            return false;
        }
    }

    /// <summary>
    /// Counts brace depth only outside string literals, and skips the character after a backslash
    /// inside them. end is the index just past the brace that brings depth back to 0, and the
    /// method returns false if the text ends first. For example, in x {"a":"}"} y the slice is
    /// {"a":"}"}.
    /// </summary>
    private static bool TryReadObjectSlice(string text, int start, out int end)
    {
        var depth = 0;
        var inString = false;
        var escaped = false;

        for (var index = start; index < text.Length; index++)
        {
            var character = text[index];

            if (inString)
            {
                if (escaped)
                {
                    escaped = false;
                }
                else if (character == '\\')
                {
                    escaped = true;
                }
                else if (character == '"')
                {
                    inString = false;
                }

                continue;
            }

            switch (character)
            {
                case '"':
                    inString = true;
                    break;
                case '{':
                    depth++;
                    break;
                case '}':
                    depth--;
                    if (depth == 0)
                    {
                        end = index + 1;
                        return true;
                    }

                    if (depth < 0)
                    {
                        end = 0;
                        return false;
                    }
                    break;
            }
        }

        end = 0;
        return false;
    }
}
