/*
 * Normalizes AI provider identifiers among persisted JSON strings, request values and
 * WindowsAiProviderKind, treating anything not recognized as OpenAI as Mistral. Parse is the
 * lenient entry point used by Capture, the snapshot and the JSON converter, which normalizes on
 * both read and write; RequireRequestValue is the strict path that rejects unknown names.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

public readonly record struct WindowsAiProviderSnapshot(WindowsAiProviderKind Kind)
{
    public static WindowsAiProviderSnapshot Default { get; } =
        new(WindowsAiProviderKind.Mistral);

    public bool IsOpenAi => Kind == WindowsAiProviderKind.OpenAi;

    public string RequestValue => WindowsAiProviders.ToRequestValue(Kind);
}

public readonly record struct WindowsAiProviderOption(string Id, string DisplayLabel);

public sealed class WindowsAiProviderJsonConverter : JsonConverter<string?>
{
    /// <summary>
    /// With HandleNull set, a JSON null reaches Read and yields Mistral, and Write normalizes a
    /// null value to "mistral".
    /// </summary>
    public override bool HandleNull => true;

    public override string? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            return WindowsAiProviders.ToPersistedValue(
                WindowsAiProviders.Parse(reader.GetString()));
        }
        // Objects and arrays are skipped whole so the reader ends past the value; these, numbers
        // and booleans all fall back to Mistral.
        if (reader.TokenType is JsonTokenType.StartObject or JsonTokenType.StartArray)
        {
            reader.Skip();
        }
        return WindowsAiProviders.Mistral;
    }

    public override void Write(
        Utf8JsonWriter writer,
        string? value,
        JsonSerializerOptions options)
    {
        writer.WriteStringValue(
            WindowsAiProviders.ToPersistedValue(WindowsAiProviders.Parse(value)));
    }
}

public static class WindowsAiProviders
{
    public const string Mistral = "mistral";
    public const string OpenAi = "openai";

    public static WindowsAiProviderKind Parse(string? persistedValue)
    {
        // Trimmed and lowercased, so " OpenAI " selects OpenAI while any other text, blank or null
        // gives Mistral.
        return persistedValue?.Trim().ToLowerInvariant() == OpenAi
            ? WindowsAiProviderKind.OpenAi
            : WindowsAiProviderKind.Mistral;
    }

    public static string ToRequestValue(WindowsAiProviderKind kind)
    {
        return kind == WindowsAiProviderKind.OpenAi ? OpenAi : Mistral;
    }

    public static string ToPersistedValue(WindowsAiProviderKind kind)
    {
        return ToRequestValue(kind);
    }

    public static WindowsAiProviderSnapshot Capture(string? persistedValue)
    {
        return new(Parse(persistedValue));
    }

    /// <summary>
    /// Consent is needed only when switching into OpenAI, not when it is already selected.
    /// </summary>
    public static bool RequiresOpenAiConsent(
        WindowsAiProviderKind current,
        WindowsAiProviderKind next)
    {
        return next == WindowsAiProviderKind.OpenAi &&
            current != WindowsAiProviderKind.OpenAi;
    }

    public static WindowsUiStringKey ProcessingHintKey(WindowsAiProviderKind kind)
    {
        return kind == WindowsAiProviderKind.OpenAi
            ? WindowsUiStringKey.OpenAIProcessingHint
            : WindowsUiStringKey.MistralProcessingHint;
    }

    /// <summary>
    /// Unlike Parse, blank input defaults to Mistral but an unrecognized name throws; "Mistral "
    /// returns "mistral".
    /// </summary>
    public static string RequireRequestValue(string? provider)
    {
        if (string.IsNullOrWhiteSpace(provider))
        {
            return Mistral;
        }
        var normalized = provider.Trim().ToLowerInvariant();
        if (normalized == OpenAi || normalized == Mistral)
        {
            return normalized;
        }
        throw new ArgumentException(
            $"Unsupported AI provider '{provider}'.",
            nameof(provider));
    }

    /// <summary>
    /// Only the Mistral label is localized; the OpenAI label is fixed text.
    /// </summary>
    public static IReadOnlyList<WindowsAiProviderOption> Options(
        CultureInfo? culture = null)
    {
        return
        [
            new WindowsAiProviderOption(
                Mistral,
                WindowsUiStrings.Get(WindowsUiStringKey.MistralEuProvider, culture)),
            new WindowsAiProviderOption(OpenAi, "OpenAI"),
        ];
    }
}
