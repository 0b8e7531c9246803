namespace Rensalor.Windows.Core;

/// <summary>
/// Word-count accounting for one completed Windows transcription.
/// </summary>
public readonly record struct WindowsAccuracyMetric(
    int OriginalWords,
    int EditedWords,
    int WordsChanged,
    bool Accepted);
