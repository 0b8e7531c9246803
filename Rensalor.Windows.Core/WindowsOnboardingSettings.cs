/*
 * Reads the onboarding settings file and reports three facts: whether it loaded, whether the
 * onboardingCompleted property exists, and its value. InspectFile maps a missing file to Missing,
 * and unreadable or unparsable content to Corrupt. The JSON check itself is done by TryInspect.
 */
using System.Text.Json;

namespace Rensalor.Windows.Core;

public readonly record struct WindowsOnboardingSettingsLoadFacts(
    bool LoadedExistingFile,
    bool OnboardingCompletedKeyPresent,
    bool OnboardingCompleted)
{
    public static WindowsOnboardingSettingsLoadFacts Missing { get; } = new(
        LoadedExistingFile: false,
        OnboardingCompletedKeyPresent: false,
        OnboardingCompleted: false);

    /// <summary>
    /// Carries the same all-false values as Missing; as record structs, the two compare equal.
    /// </summary>
    public static WindowsOnboardingSettingsLoadFacts Corrupt { get; } = new(
        LoadedExistingFile: false,
        OnboardingCompletedKeyPresent: false,
        OnboardingCompleted: false);
}

public static class WindowsOnboardingSettingsJson
{
    public const string PropertyName = "onboardingCompleted";

    public static WindowsOnboardingSettingsLoadFacts InspectFile(string path)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(path);
        try
        {
            // File I/O and access errors below are caught and reported as Corrupt rather than
            // thrown.
            if (!File.Exists(path))
            {
                return WindowsOnboardingSettingsLoadFacts.Missing;
            }

            return TryInspect(File.ReadAllText(path), out var keyPresent, out var completed)
                ? new WindowsOnboardingSettingsLoadFacts(true, keyPresent, completed)
                : WindowsOnboardingSettingsLoadFacts.Corrupt;
        }
        catch (IOException)
        {
            return WindowsOnboardingSettingsLoadFacts.Corrupt;
        }
        catch (UnauthorizedAccessException)
        {
            return WindowsOnboardingSettingsLoadFacts.Corrupt;
        }
    }

    public static bool TryInspect(string json, out bool keyPresent, out bool completed)
    {
        keyPresent = false;
        completed = false;
        // Empty or whitespace text counts as unparsable, so InspectFile returns Corrupt for an
        // empty file.
        if (string.IsNullOrWhiteSpace(json))
            return false;

        try
        {
            using var document = JsonDocument.Parse(json);
            // A valid JSON array or scalar at the root is also rejected as not an object.
            if (document.RootElement.ValueKind != JsonValueKind.Object)
                return false;

            foreach (var property in document.RootElement.EnumerateObject())
            {
                // The name match ignores case, so "OnboardingCompleted" also counts; the first
                // matching property decides the result.
                if (!string.Equals(property.Name, PropertyName, StringComparison.OrdinalIgnoreCase))
                    continue;

                keyPresent = true;
                // Only JSON true counts as completed. False, the string "true", numbers or null
                // give false while still marking the key present.
                completed = property.Value.ValueKind == JsonValueKind.True;
                return true;
            }

            // A valid object without the key succeeds, with both outputs false.
            return true;
        }
        catch (JsonException)
        {
            return false;
        }
    }
}
