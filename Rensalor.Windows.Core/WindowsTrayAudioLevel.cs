/*
 * Maps an RMS level in decibels onto a ten-segment text meter for the tray, clamping to the -60 to
 * 0 dB range and rounding to the nearest segment.
 */
namespace Rensalor.Windows.Core;

public static class WindowsTrayAudioLevel
{
    public const float MinimumDecibels = -60;
    public const float MaximumDecibels = 0;
    public const int SegmentCount = 10;

    /// <summary>
    /// Converts a finite or negative-infinity dB RMS value to 10 discrete
    /// segments.
    /// </summary>
    public static WindowsTrayAudioLevelPresentation Present(float rmsDecibels)
    {
        // NaN and positive infinity are rejected; negative infinity, meaning silence, is pinned to
        // the -60 dB floor below.
        if (float.IsNaN(rmsDecibels) || float.IsPositiveInfinity(rmsDecibels))
        {
            throw new ArgumentOutOfRangeException(nameof(rmsDecibels));
        }

        var boundedDecibels = float.IsNegativeInfinity(rmsDecibels)
            ? MinimumDecibels
            : Math.Clamp(rmsDecibels, MinimumDecibels, MaximumDecibels);
        var normalized = (boundedDecibels - MinimumDecibels) /
            (MaximumDecibels - MinimumDecibels);
        // Example: -30 dB normalizes to 0.5, which gives 5 segments and the meter [#####-----];
        // -60 dB or below gives 0 segments and 0 dB gives all 10.
        var activeSegments = Math.Clamp(
            (int)Math.Round(
                normalized * SegmentCount,
                MidpointRounding.AwayFromZero),
            0,
            SegmentCount);
        var meter = "[" +
            new string('#', activeSegments) +
            new string('-', SegmentCount - activeSegments) +
            "]";
        return new WindowsTrayAudioLevelPresentation(activeSegments, meter);
    }
}

public sealed record WindowsTrayAudioLevelPresentation(
    int ActiveSegments,
    string Meter);
