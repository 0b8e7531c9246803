namespace Rensalor.Windows.Core;

/// <summary>
/// One cloud transcription upload: the WAV chunk with the language, dictionary hint and duration
/// sent beside it. The idempotency key lets a retried upload count as one operation; a null
/// provider means the default AI provider.
/// </summary>
public sealed record WindowsCloudTranscriptionRequest(
    byte[] WavAudio,
    string Language,
    string Dictionary,
    TimeSpan? Duration,
    string IdempotencyKey,
    string? Provider = null);
