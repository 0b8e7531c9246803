/*
 * Decides whether parallel post-processing work for a Windows recording may still be applied,
 * which preview text to show, and how a final outcome is represented. MayApply accepts work only
 * when the session is not abandoned and its recording generation, pass version and trimmed owner
 * id all match the current values. TrySelect prefers processed text over raw text. Of the final
 * result kinds, only UseIncremental carries output.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsParallelModeSnapshot(bool Enabled);

public readonly record struct WindowsParallelPostProcessWork(
    string OwnerId,
    long RecordingGeneration,
    long PassVersion);

public static class WindowsParallelMode
{
    public const bool DefaultEnabled = false;

    /// <summary>
    /// Captures the preference for a new Windows recording/session.
    /// </summary>
    public static WindowsParallelModeSnapshot Capture(bool enabled) => new(enabled);

    /// <summary>
    /// Example: work with generation 3, pass 2 and owner " a " matches current values 3, 2 and "a",
    /// because both ids are trimmed and then compared ordinally. A blank id on either side always
    /// rejects the work.
    /// </summary>
    public static bool MayApply(
        WindowsParallelPostProcessWork work,
        long currentRecordingGeneration,
        long currentPassVersion,
        string currentOwnerId,
        bool isAbandoned) =>
        !isAbandoned
        && work.RecordingGeneration == currentRecordingGeneration
        && work.PassVersion == currentPassVersion
        && !string.IsNullOrWhiteSpace(work.OwnerId)
        && !string.IsNullOrWhiteSpace(currentOwnerId)
        && string.Equals(
            work.OwnerId.Trim(),
            currentOwnerId.Trim(),
            StringComparison.Ordinal);
}

public static class WindowsParallelPreview
{
    /// <summary>
    /// Selects already-processed text when available, falling back to raw text
    /// otherwise.
    /// </summary>
    public static bool TrySelect(
        string? processedPreview,
        string? cumulativeRaw,
        bool abandoned,
        out string text)
    {
        // Abandonment wins even when usable text exists, so no preview is produced.
        if (abandoned)
        {
            text = string.Empty;
            return false;
        }

        if (!string.IsNullOrWhiteSpace(processedPreview))
        {
            text = processedPreview.Trim();
            return true;
        }

        if (!string.IsNullOrWhiteSpace(cumulativeRaw))
        {
            text = cumulativeRaw.Trim();
            return true;
        }

        text = string.Empty;
        return false;
    }
}

public readonly record struct WindowsParallelPassRequest(
    long Version,
    WindowsParallelPostProcessPlan Plan,
    CancellationToken CancellationToken);

public readonly record struct WindowsParallelFinalResult(
    WindowsParallelFinalKind Kind,
    WindowsParallelPostProcessOutput? Output)
{
    public static WindowsParallelFinalResult UseRaw() =>
        new(WindowsParallelFinalKind.UseRaw, null);

    public static WindowsParallelFinalResult UseIncremental(
        WindowsParallelPostProcessOutput output)
    {
        // Only this kind carries output, so a null output throws ArgumentNullException.
        ArgumentNullException.ThrowIfNull(output);
        return new(WindowsParallelFinalKind.UseIncremental, output);
    }

    public static WindowsParallelFinalResult FallbackStandard() =>
        new(WindowsParallelFinalKind.FallbackStandard, null);
}
