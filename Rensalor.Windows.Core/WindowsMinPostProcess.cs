namespace Rensalor.Windows.Core;

/// <summary>
/// The minimum recording duration, in whole seconds, from which a dictation gets the Clean pass.
/// </summary>
public static class WindowsMinPostProcess
{
    public const int DefaultSeconds = 3;
    public const int MinimumSeconds = 1;
    public const int MaximumSeconds = 10;

    public static readonly TimeSpan DefaultThreshold = TimeSpan.FromSeconds(DefaultSeconds);

    public static int NormalizeSeconds(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return DefaultSeconds;
        }

        // Whole seconds within 1…10.
        return (int)Math.Round(
            Math.Clamp(value, MinimumSeconds, MaximumSeconds),
            MidpointRounding.AwayFromZero);
    }
}
