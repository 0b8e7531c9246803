namespace Rensalor.Windows.Core;

/// <summary>
/// The transcript produced by one routed attempt and the engine that actually produced it.
/// </summary>
public sealed record WindowsTranscriptionAttemptResult(
    string Text,
    WindowsTranscriptionSource Source);
