/*
 * User record read from JSON, with JsonPropertyName mapping snake_case keys such as referral_code
 * onto its four properties.
 */
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

public sealed record AuthUser(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("referral_code")] string ReferralCode,
    [property: JsonPropertyName("plan")] string Plan);
