/*
 * Gates the edit monitor that runs after text insertion. ShouldStart decides whether to watch for
 * user edits at all. MayContinue stops the work once it is abandoned, its generation is outdated
 * or the owner has changed. The target check confirms the window still belongs to the captured
 * process.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsEditMonitorWork(string OwnerId, long Generation);

public readonly record struct WindowsEditMonitorObserveResult(
    WindowsEditMonitorObserveStatus Status,
    IReadOnlyList<LearnedCorrection> Corrections,
    WindowsAccuracyMetric? Accuracy = null);

public static class WindowsEditMonitorGating
{
    public static bool ShouldStart(
        TextInsertionOutcome outcome,
        bool autoLearnEnabled,
        string insertedText,
        nint targetWindow,
        int targetProcessId)
    {
        // Every condition must hold: the text was actually inserted, auto-learning is on, the text
        // is not blank, and the window handle and process id are valid.
        return outcome == TextInsertionOutcome.Inserted
            && autoLearnEnabled
            && !string.IsNullOrWhiteSpace(insertedText)
            && targetWindow != IntPtr.Zero
            && targetProcessId > 0;
    }

    public static bool MayContinue(
        WindowsEditMonitorWork work,
        long currentGeneration,
        string? currentOwnerId,
        bool isAbandoned)
    {
        // The current owner id is trimmed before the ordinal comparison; the stored owner id is
        // used as is.
        return !isAbandoned
            && work.Generation == currentGeneration
            && !string.IsNullOrWhiteSpace(work.OwnerId)
            && !string.IsNullOrWhiteSpace(currentOwnerId)
            && string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);
    }
}

public static class WindowsEditMonitorTarget
{
    public static bool WindowStillOwnedByCapturedProcess(int liveProcessId, int capturedProcessId)
    {
        // A non-positive captured id never matches, even if the live id equals it.
        return capturedProcessId > 0 && liveProcessId == capturedProcessId;
    }
}
