/*
 * Reads the app context for a target window, then, before cleanup, compares that captured context
 * with a revalidated one and returns a tone instruction only when both name the same app. TryRead
 * turns a zero window handle or any exception from the caller's reader into null. Resolve checks
 * identity and then passes to ForCleanup, which prefers an instruction from WindowsAppToneProfiles
 * with the given overrides and otherwise falls back to the context's own ToneInstruction.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Captures and revalidates the destination before cleanup starts. The caller
/// owns the native reader/timeout; this policy alone decides tone admission.
/// </summary>
public static class WindowsCleanupAppTone
{
    public static ForegroundAppContext? TryRead(
        nint targetWindow,
        Func<nint, ForegroundAppContext?> readContext)
    {
        ArgumentNullException.ThrowIfNull(readContext);
        if (targetWindow == nint.Zero)
        {
            return null;
        }

        try
        {
            return readContext(targetWindow);
        }
        catch
        {
            return null;
        }
    }

    public static string? Resolve(
        ForegroundAppContext? captured,
        ForegroundAppContext? revalidated) =>
        Resolve(captured, revalidated, overrides: null);

    public static string? Resolve(
        ForegroundAppContext? captured,
        ForegroundAppContext? revalidated,
        IReadOnlyList<WindowsAppToneOverride>? overrides)
    {
        if (captured is null || revalidated is null || !IsSameTarget(captured, revalidated))
        {
            return null;
        }

        return ForCleanup(captured, overrides);
    }

    public static string? ForCleanup(ForegroundAppContext? context) =>
        ForCleanup(context, overrides: null);

    public static string? ForCleanup(
        ForegroundAppContext? context,
        IReadOnlyList<WindowsAppToneOverride>? overrides)
    {
        if (context is null)
        {
            return null;
        }

        var resolved = WindowsAppToneProfiles.ResolveInstruction(context, overrides);
        // A blank profile result falls through to the context's own instruction instead of being
        // returned.
        if (!string.IsNullOrWhiteSpace(resolved))
        {
            return resolved;
        }

        if (!context.HasToneInstruction)
        {
            return null;
        }

        return context.ToneInstruction;
    }

    private static bool IsSameTarget(
        ForegroundAppContext captured,
        ForegroundAppContext revalidated)
    {
        // Executable names decide when both sides have one, so "app.exe" against "APP.EXE" matches
        // but "app.exe" against "other.exe" fails even if process names agree; process names are
        // compared only when either executable name is blank.
        if (HasName(captured.ExecutableName) && HasName(revalidated.ExecutableName))
        {
            return string.Equals(
                captured.ExecutableName,
                revalidated.ExecutableName,
                StringComparison.OrdinalIgnoreCase);
        }

        return HasName(captured.ProcessName)
            && HasName(revalidated.ProcessName)
            && string.Equals(
                captured.ProcessName,
                revalidated.ProcessName,
                StringComparison.OrdinalIgnoreCase);
    }

    private static bool HasName(string? value) => !string.IsNullOrWhiteSpace(value);
}
