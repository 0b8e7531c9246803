/*
 * Holds a sample count with its P50 and P95 latency values.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsLatencyStats(int Count, double P50, double P95);
