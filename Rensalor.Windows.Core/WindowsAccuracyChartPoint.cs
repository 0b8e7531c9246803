/*
 * Holds one chart coordinate as a pair of double values.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsAccuracyChartPoint(double X, double Y);
