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
