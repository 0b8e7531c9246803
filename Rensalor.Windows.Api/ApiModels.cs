/*
 * Immutable records for the account response (user identity, subscription state, today's usage
 * counters, and the current period with its usage and limits), each mapped from snake_case JSON
 * names by System.Text.Json through the property-targeted attributes.
 */
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

/// <summary>
/// Counters are whole numbers except minutes, which is a double so fractional values such as 2.5
/// survive; a JSON number outside int range makes deserialization throw.
/// </summary>
public sealed record UsageCounters(
    [property: JsonPropertyName("words_transcribed")] int WordsTranscribed,
    [property: JsonPropertyName("minutes_used")] double MinutesUsed,
    [property: JsonPropertyName("actions_used")] int ActionsUsed,
    [property: JsonPropertyName("translations_used")] int TranslationsUsed,
    [property: JsonPropertyName("tts_chars_used")] int TtsCharsUsed);

public sealed record UsagePeriod(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("start")] DateTimeOffset Start,
    [property: JsonPropertyName("end")] DateTimeOffset End);

public sealed record UsageCurrentPeriod(
    [property: JsonPropertyName("period")] UsagePeriod Period,
    [property: JsonPropertyName("used")] UsageCounters Used,
    [property: JsonPropertyName("limits")] UsageLimits Limits);

/// <summary>
/// ProUntil and CurrentPeriodEnd are nullable, so a JSON null yields null instead of a
/// deserialization failure.
/// </summary>
public sealed record MeSubscription(
    [property: JsonPropertyName("plan")] string Plan,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("pro_until")] DateTimeOffset? ProUntil,
    [property: JsonPropertyName("current_period_end")] DateTimeOffset? CurrentPeriodEnd);

public sealed record MeUser(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("referral_code")] string? ReferralCode,
    [property: JsonPropertyName("heard_about")] string? HeardAbout,
    [property: JsonPropertyName("created_at")] DateTimeOffset? CreatedAt);

/// <summary>
/// Limits appear both here and inside UsageCurrentPeriod, and each is read from its own JSON
/// property.
/// </summary>
public sealed record MeResponse(
    [property: JsonPropertyName("user")] MeUser User,
    [property: JsonPropertyName("subscription")] MeSubscription Subscription,
    [property: JsonPropertyName("usage_today")] UsageCounters UsageToday,
    [property: JsonPropertyName("usage_current_period")] UsageCurrentPeriod UsageCurrentPeriod,
    [property: JsonPropertyName("limits")] UsageLimits Limits);
