namespace Rensalor.Windows.Platform.Audio;

/// <summary>
/// Represents a completed microphone capture.
/// </summary>
/// <param name="WavAudio">WAV file bytes.</param>
/// <param name="Duration">Total duration of the captured audio.</param>
public sealed record RecordedAudio(byte[] WavAudio, TimeSpan Duration);
