/*
 * Picks the localized upgrade footer for a usage-limit response. FooterFromResponseBody parses the
 * body as JSON and returns the trial footer when "trial" is true or "period" is "day". Every other
 * outcome falls back to the weekly footer, including an empty body, malformed or non-object JSON,
 * and a field of the wrong type. The two helpers accept a missing or null property with a null
 * value and fail only on a wrong JSON type.
 */
using System.Globalization;
using System.Text.Json;

namespace Rensalor.Windows.Core;

public static class UsageLimitPromptCopy
{
    public static string WeeklyFooter(CultureInfo? culture = null) =>
        WindowsUiStrings.Get(WindowsUiStringKey.UpgradeFooterWeekly, culture);

    public static string TrialFooter(CultureInfo? culture = null) =>
        WindowsUiStrings.Get(WindowsUiStringKey.UpgradeFooterTrial, culture);

    public static string FooterFromResponseBody(
        string? responseBody,
        CultureInfo? culture = null)
    {
        if (string.IsNullOrWhiteSpace(responseBody))
        {
            return WeeklyFooter(culture);
        }

        try
        {
            using var document = JsonDocument.Parse(responseBody);
            if (document.RootElement.ValueKind != JsonValueKind.Object)
            {
                return WeeklyFooter(culture);
            }

            var root = document.RootElement;
            if (!TryReadOptionalBoolean(root, "trial", out var trial) ||
                !TryReadOptionalString(root, "period", out var period))
            {
                return WeeklyFooter(culture);
            }

            // Either condition is enough, so {"trial": false, "period": "day"} still gives the
            // trial footer. The period check is ordinal and case-sensitive, so "Day" gives the
            // weekly footer.
            return trial == true || period == "day"
                ? TrialFooter(culture)
                : WeeklyFooter(culture);
        }
        catch (JsonException)
        {
            return WeeklyFooter(culture);
        }
    }

    private static bool TryReadOptionalBoolean(JsonElement root, string propertyName, out bool? value)
    {
        value = null;
        if (!root.TryGetProperty(propertyName, out var property) || property.ValueKind == JsonValueKind.Null)
        {
            return true;
        }

        if (property.ValueKind == JsonValueKind.True)
        {
            value = true;
            return true;
        }

        if (property.ValueKind == JsonValueKind.False)
        {
            value = false;
            return true;
        }

        // A string such as "true" or a number lands here, and the caller then uses the weekly
        // footer.
        return false;
    }

    private static bool TryReadOptionalString(JsonElement root, string propertyName, out string? value)
    {
        value = null;
        if (!root.TryGetProperty(propertyName, out var property) || property.ValueKind == JsonValueKind.Null)
        {
            return true;
        }

        if (property.ValueKind != JsonValueKind.String)
        {
            return false;
        }

        value = property.GetString();
        return true;
    }
}
