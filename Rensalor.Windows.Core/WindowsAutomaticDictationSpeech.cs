namespace Rensalor.Windows.Core;

/// <summary>
/// One dictation act's bounded automatic-read-back opt-in and selected voice.
/// Captured at public start so a later provider transition is a generation
/// boundary rather than a bare non-null speech call.
/// </summary>
public readonly record struct WindowsAutomaticDictationSpeechSnapshot(bool Enabled, string Voice);

/// <summary>
/// Exact generation identity for at most one automatic-read-back request.
/// </summary>
public readonly record struct WindowsAutomaticDictationSpeechWork(
    string OwnerId,
    long Generation);

public static class WindowsAutomaticDictationSpeech
{
    /// <summary>
    /// Privacy default: speech is opted into only after the user explicitly
    /// enables it.
    /// </summary>
    public const bool DefaultEnabled = false;

    /// <summary>
    /// The voice is normalized at capture so later checks compare against the value in effect when
    /// dictation began.
    /// </summary>
    public static WindowsAutomaticDictationSpeechSnapshot Capture(
        bool enabled,
        string? voice) => new(
            enabled,
            WindowsAudioPreferences.NormalizeTtsVoice(voice));

    /// <summary>
    /// Read-back needs both the opt-in and some non-whitespace text; empty results never start
    /// speech.
    /// </summary>
    public static bool ShouldStart(
        WindowsAutomaticDictationSpeechSnapshot snapshot,
        string? text) =>
        snapshot.Enabled && !string.IsNullOrWhiteSpace(text);

    /// <summary>
    /// Completion can deliver text only when the captured generation and
    /// resolved multi-account owner both still match the live session and
    /// the app is not shutting down.
    /// </summary>
    public static bool MayContinue(
        WindowsAutomaticDictationSpeechWork work,
        long currentGeneration,
        string? currentOwnerId,
        bool isShuttingDown) =>
        !isShuttingDown
        && work.Generation == currentGeneration
        && !string.IsNullOrWhiteSpace(work.OwnerId)
        && !string.IsNullOrWhiteSpace(currentOwnerId)
        && string.Equals(
            work.OwnerId,
            currentOwnerId.Trim(),
            StringComparison.Ordinal);
}
