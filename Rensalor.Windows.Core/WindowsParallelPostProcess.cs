namespace Rensalor.Windows.Core;

public enum WindowsParallelPostProcessKind
{
    /// <summary>
    /// Post-processing either reuses a parallel result or runs fresh.
    /// </summary>
    Reuse,
    Process
}

public enum WindowsParallelFinalKind
{
    /// <summary>
    /// The final text comes from the raw transcript, the incremental result, or the standard path.
    /// </summary>
    UseRaw,
    UseIncremental,
    FallbackStandard
}

/// <summary>
/// What one parallel pass does with the cumulative raw transcript: reuse an earlier pass's result
/// or process the text afresh.
/// </summary>
public sealed record WindowsParallelPostProcessPlan(
    WindowsParallelPostProcessKind Kind,
    string RawText);

/// <summary>
/// The processed text of one parallel pass, with the raw text it was made from.
/// </summary>
public sealed record WindowsParallelPostProcessOutput(
    string RawText,
    string ProcessedText);
