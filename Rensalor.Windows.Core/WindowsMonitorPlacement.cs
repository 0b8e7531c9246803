/*
 * Computes the top-left pixel position of a window inside a monitor work area. It either centres
 * the window horizontally on the cursor, flipping it above the cursor when it would overrun the
 * bottom, or centres it at the top of the area with an inset.
 */
using System;

namespace Rensalor.Windows.Core;

public readonly record struct WindowsPixelRect(int Left, int Top, int Right, int Bottom)
{
    public int Width => Math.Max(0, Right - Left);
}

public readonly record struct WindowsPixelPoint(int X, int Y);

public static class WindowsMonitorPlacement
{
    public static WindowsPixelPoint NearCursor(
        WindowsPixelRect workArea,
        WindowsPixelPoint cursor,
        int windowWidth,
        int estimatedHeight,
        int offset,
        int padding)
    {
        var x = cursor.X - windowWidth / 2;
        var y = cursor.Y + offset;
        // If the window placed below the cursor would pass the work area's bottom, it moves above
        // the cursor, the same offset away.
        if (y + estimatedHeight > workArea.Bottom)
            y = cursor.Y - estimatedHeight - offset;

        // Both axes are clamped after the flip, so padding is kept from every edge.
        x = Clamp(x, workArea.Left + padding, workArea.Right - windowWidth - padding);
        y = Clamp(y, workArea.Top + padding, workArea.Bottom - estimatedHeight - padding);
        return new WindowsPixelPoint(x, y);
    }

    public static WindowsPixelPoint TopCenter(WindowsPixelRect workArea, int windowWidth, int topInset)
    {
        var x = workArea.Left + (workArea.Width - windowWidth) / 2;
        var y = workArea.Top + topInset;
        return new WindowsPixelPoint(x, y);
    }

    private static int Clamp(int value, int min, int max)
    {
        // When the window plus padding is larger than the area, max falls below min; returning min
        // pins the window to the left or top padding.
        if (max < min)
            return min;
        return Math.Min(Math.Max(value, min), max);
    }
}
