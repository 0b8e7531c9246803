/*
 * Plan usage limits read from JSON, with snake_case keys mapped onto properties.
 */
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

/// <summary>
/// Only the five nullable members can hold null when their key is absent or null; CustomActionsMax
/// has no such case.
/// </summary>
public sealed record UsageLimits(
    [property: JsonPropertyName("minutes")] double? Minutes,
    [property: JsonPropertyName("actions")] int? Actions,
    [property: JsonPropertyName("translations")] int? Translations,
    [property: JsonPropertyName("tts_chars")] int? TtsChars,
    [property: JsonPropertyName("custom_actions_max")] int CustomActionsMax,
    [property: JsonPropertyName("period")] string Period,
    [property: JsonPropertyName("trial")] bool? Trial);
