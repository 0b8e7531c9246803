/*
 * Defines the update-channel policy and small value types for voice analysis and dictation speech.
 * Channels are stored as the lowercase ids "stable" and "beta". Parse accepts only a trimmed,
 * case-insensitive "beta" as Beta, so the output of ToPersistedValue parses back to the same
 * channel. The parsed channel picks the feed URL, and a separate install-safety value decides
 * whether an install may proceed.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsUpdateChannelOption(string Id, string DisplayLabel);

public static class WindowsUpdatePolicy
{
    public const string Stable = "stable";
    public const string Beta = "beta";
    public const string JsonPropertyName = "updateChannel";

    /// <summary>Unknown JSON value stays Stable, so hand-edited config cannot enable beta.</summary>
    public static WindowsUpdateChannel Parse(string? persistedValue) =>
        string.Equals(persistedValue?.Trim(), Beta, StringComparison.OrdinalIgnoreCase)
            ? WindowsUpdateChannel.Beta
            : WindowsUpdateChannel.Stable;

    /// <summary>
    /// Writes only "stable" or "beta". Any enum value other than Beta, including an undefined one,
    /// is persisted as stable, which matches how Parse reads it back.
    /// </summary>
    public static string ToPersistedValue(WindowsUpdateChannel channel) =>
        channel == WindowsUpdateChannel.Beta ? Beta : Stable;

    /// <summary>
    /// Uses the same mapping as Parse, so " BETA " yields Beta and "preview" yields Stable.
    /// </summary>
    public static WindowsUpdateChannel Capture(string? persistedValue) => Parse(persistedValue);

    /// <summary>Stable appears first; labels come from the existing catalogue, while ids remain Rensalor's serialized values.</summary>
    public static IReadOnlyList<WindowsUpdateChannelOption> Options(System.Globalization.CultureInfo? culture = null) =>
    [
        new(Stable, WindowsUiStrings.Get(WindowsUiStringKey.UpdateChannelStable, culture)),
        new(Beta, WindowsUiStrings.Get(WindowsUiStringKey.UpdateChannelBeta, culture))
    ];

    /// <summary>There is no implicit Beta-to-Stable fallback.</summary>
    public static Uri SelectFeed(WindowsUpdateConfiguration configuration, WindowsUpdateChannel channel)
    {
        ArgumentNullException.ThrowIfNull(configuration);
        return channel == WindowsUpdateChannel.Beta ? configuration.BetaFeedUrl : configuration.StableFeedUrl;
    }

    /// <summary>Numbers-only comparison.</summary>
    public static bool IsNewerBuild(int candidateBuild, int currentBuild) => candidateBuild > currentBuild;

    /// <summary>
    /// Only Idle permits an install, and every other safety state blocks it.
    /// </summary>
    public static bool MayInstall(WindowsUpdateInstallSafety safety) =>
        safety == WindowsUpdateInstallSafety.Idle;
}

public readonly record struct WindowsVoiceAnalysisSnapshot(bool Enabled);

public readonly record struct WindowsVoiceAnalysisWork(string OwnerId, long RecordingGeneration);

/// <summary>Conservative defaults make bad responses inert.</summary>
public readonly record struct WindowsVoiceProfile(
    string Gender,
    string Tone,
    string EmotionalRange,
    string Intonation,
    string Impressions,
    string SpeechSpeed,
    string SuggestedVoice,
    string TtsInstructions,
    string AnalysisRaw,
    bool ParsedJson)
{
    /// <summary>
    /// ParsedJson is false and AnalysisRaw is empty, so this default can be told apart from any
    /// profile built with ParsedJson true.
    /// </summary>
    public static WindowsVoiceProfile Default { get; } = new(
        "unknown", "neutral", "calm", "moderate", "conversational",
        "normal", "nova", "Speak naturally in a conversational tone.", string.Empty, false);
}

public readonly record struct WindowsDictationSpeechPlan(string Voice, string Instructions);
