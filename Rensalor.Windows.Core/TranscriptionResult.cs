/*
 * Holds a transcription's text with an optional Duration that defaults to null.
 */
namespace Rensalor.Windows.Core;

public sealed record TranscriptionResult(string Text, TimeSpan? Duration = null);
