/*
 * Keeps a rolling window of the most recent latency samples for each operation and reports median
 * and 95th-percentile figures. Record appends under a lock and drops the oldest samples. StatsFor
 * and Snapshot read the same dictionary under that lock. Snapshot copies the samples before
 * releasing the lock, so sorting happens outside it. CompactSummary turns the Snapshot, ordered by
 * metric key, into one line of text.
 */
using System.Collections.ObjectModel;
using System.Globalization;

namespace Rensalor.Windows.Core;

public sealed class WindowsLatencyTracker
{
    public const int MaximumSamplesPerOperation = 200;
    public const int CompactSummaryMaximumOperations = 4;
    public const string NoSamplesSummary = "No latency samples yet";

    private readonly object _gate = new();
    private readonly Dictionary<WindowsLatencyOperation, List<double>> _windows = new();

    /// <summary>
    /// Any enum value outside the six listed throws, which is why Record and StatsFor call this
    /// method before doing anything else.
    /// </summary>
    public static string MetricKey(WindowsLatencyOperation operation) => operation switch
    {
        WindowsLatencyOperation.Transcribe => "transcribe",
        WindowsLatencyOperation.ChatCleanup => "chat.cleanup",
        WindowsLatencyOperation.ChatTranslate => "chat.translate",
        WindowsLatencyOperation.Chat => "chat",
        WindowsLatencyOperation.ChatVoiceAnalysis => "chat.voice_analysis",
        WindowsLatencyOperation.Tts => "tts",
        _ => throw new ArgumentOutOfRangeException(nameof(operation), operation, "Unsupported latency operation."),
    };

    public void Record(WindowsLatencyOperation operation, TimeSpan elapsed)
    {
        Record(operation, elapsed.TotalSeconds);
    }

    public void Record(WindowsLatencyOperation operation, double seconds)
    {
        // The operation is checked before the sample, so an unknown enum value throws even when
        // the seconds value would have been dropped.
        _ = MetricKey(operation);
        // NaN, infinities and negative durations are ignored without error and never reach the
        // window.
        if (!double.IsFinite(seconds) || seconds < 0) return;

        lock (_gate)
        {
            if (!_windows.TryGetValue(operation, out var window))
            {
                window = [];
                _windows[operation] = window;
            }

            window.Add(seconds);
            // The window is first-in, first-out. At 201 samples the excess is 1, so the oldest
            // entry at index 0 is removed and 200 remain.
            var excess = window.Count - MaximumSamplesPerOperation;
            if (excess > 0) window.RemoveRange(0, excess);
        }
    }

    public WindowsLatencyStats? StatsFor(WindowsLatencyOperation operation)
    {
        _ = MetricKey(operation);
        lock (_gate)
        {
            // Null means no sample has been recorded for this operation.
            return _windows.TryGetValue(operation, out var window) && window.Count > 0
                ? MakeStats(window)
                : null;
        }
    }

    public IReadOnlyList<(string Key, WindowsLatencyStats Value)> Snapshot()
    {
        List<(string Key, List<double> Samples)> copies;
        lock (_gate)
        {
            // The lists are copied inside the lock so a concurrent Record cannot change them while
            // MakeStats reads them.
            copies = _windows
                .Where(pair => pair.Value.Count > 0)
                .Select(pair => (MetricKey(pair.Key), pair.Value.ToList()))
                .ToList();
        }

        var stats = new List<(string Key, WindowsLatencyStats Value)>();
        stats.AddRange(copies
            .Select(pair => (pair.Key, MakeStats(pair.Samples)))
            .OrderBy(pair => pair.Key, StringComparer.Ordinal));
        return new ReadOnlyCollection<(string Key, WindowsLatencyStats Value)>(stats);
    }

    public string CompactSummary(int maxOperations = CompactSummaryMaximumOperations)
    {
        var statistics = Snapshot();
        if (statistics.Count == 0) return NoSamplesSummary;

        // A negative limit is treated as zero, so the summary becomes only "+N more".
        var retainedOperationCount = Math.Max(0, maxOperations);
        var parts = statistics
            .Take(retainedOperationCount)
            .Select(entry => $"{entry.Key}: p50 {FormatSeconds(entry.Value.P50)}s / p95 {FormatSeconds(entry.Value.P95)}s (n={entry.Value.Count.ToString(CultureInfo.InvariantCulture)})")
            .ToList();
        // With six operations and the default limit of 4, overflow is 2 and the summary ends with
        // "+2 more".
        var overflow = statistics.Count - parts.Count;
        if (overflow > 0) parts.Add("+" + overflow.ToString(CultureInfo.InvariantCulture) + " more");
        return string.Join(" | ", parts);
    }

    private static WindowsLatencyStats MakeStats(List<double> window)
    {
        // The window is copied so sorting cannot reorder it, because trimming relies on the oldest
        // sample being first.
        var sorted = window.ToArray();
        Array.Sort(sorted);
        return new WindowsLatencyStats(
            sorted.Length,
            Percentile(sorted, 0.5),
            Percentile(sorted, 0.95));
    }

    private static double Percentile(double[] sorted, double quantile)
    {
        // The index is truncated, not interpolated. With 10 samples, p50 uses index (int)(9*0.5)=4
        // and p95 uses (int)(9*0.95)=8. Callers only pass non-empty arrays.
        var index = Math.Max(0, Math.Min(sorted.Length - 1, (int)((sorted.Length - 1) * quantile)));
        return sorted[index];
    }

    private static string FormatSeconds(double seconds) =>
        seconds.ToString("0.00", CultureInfo.InvariantCulture);
}
