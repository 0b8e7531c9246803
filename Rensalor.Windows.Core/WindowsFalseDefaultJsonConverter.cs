/*
 * Reads JSON booleans leniently: true and false map directly, and every other token, including
 * null, numbers and strings, becomes false.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

public sealed class WindowsFalseDefaultJsonConverter : JsonConverter<bool>
{
    /// <summary>
    /// With this set to true, JSON null is passed to Read and becomes false.
    /// </summary>
    public override bool HandleNull => true;

    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return reader.TokenType switch
        {
            JsonTokenType.True => true,
            JsonTokenType.False => false,
            JsonTokenType.StartObject or JsonTokenType.StartArray => SkipUnsupportedValue(ref reader),
            _ => false
        };
    }

    public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options)
    {
        writer.WriteBooleanValue(value);
    }

    private static bool SkipUnsupportedValue(ref Utf8JsonReader reader)
    {
        // Skip moves past the whole object or array, so the reader stays in the right place for
        // the next property.
        reader.Skip();
        return false;
    }
}
