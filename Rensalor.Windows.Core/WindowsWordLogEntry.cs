namespace Rensalor.Windows.Core;

/// <summary>
/// One recorded word count with the time it was recorded.
/// </summary>
public sealed record WindowsWordLogEntry(DateTimeOffset RecordedAt, long WordCount);
