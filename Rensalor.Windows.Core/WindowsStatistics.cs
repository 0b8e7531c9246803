namespace Rensalor.Windows.Core;

/// <summary>
/// Usage figures computed from the word log, the total recording time and the accuracy samples.
/// </summary>
public sealed class WindowsStatistics
{
    private readonly IReadOnlyList<WindowsWordLogEntry> _wordLog;

    public WindowsStatistics(
        IEnumerable<WindowsWordLogEntry> wordLog,
        double totalRecordingSeconds,
        IEnumerable<WindowsAccuracySample> accuracySamples)
    {
        ArgumentNullException.ThrowIfNull(wordLog);
        ArgumentNullException.ThrowIfNull(accuracySamples);

        _wordLog = wordLog.Where(entry => entry is not null).ToArray();
        TotalRecordingSeconds = double.IsFinite(totalRecordingSeconds) ? Math.Max(0, totalRecordingSeconds) : 0;
        AccuracySummary = WindowsAccuracyMath.Summary(accuracySamples);
    }

    /// <summary>The earliest logged recording, or null before the first one.</summary>
    public DateTimeOffset? FirstUseDate =>
        _wordLog.Count == 0 ? null : _wordLog.Min(entry => entry.RecordedAt);

    public long TotalWords => _wordLog.Sum(entry => Math.Max(0, entry.WordCount));

    public double TotalRecordingSeconds { get; }

    public WindowsAccuracySummary AccuracySummary { get; }

    /// <summary>
    /// Words spoken per minute of recording; null while nothing has been recorded.
    /// </summary>
    public double? AverageWordsPerMinute =>
        TotalRecordingSeconds > 0 ? TotalWords / (TotalRecordingSeconds / 60.0) : null;

    /// <summary>Words logged in the 24 hours up to and including <paramref name="now"/>.</summary>
    public long WordsInLast24Hours(DateTimeOffset now)
    {
        var since = now - TimeSpan.FromHours(24);
        return _wordLog
            .Where(entry => entry.RecordedAt > since && entry.RecordedAt <= now)
            .Sum(entry => Math.Max(0, entry.WordCount));
    }
}
