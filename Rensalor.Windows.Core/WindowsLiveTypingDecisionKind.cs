namespace Rensalor.Windows.Core;

/// <summary>
/// Orchestration decisions for the gated replacement session. These describe
/// intent only; session provenance, foreground validity, clipboard ownership,
/// and target contract evidence remain independently owned and checked.
/// </summary>
public enum WindowsLiveTypingDecisionKind
{
    /// <summary>
    /// None means no orchestration step is needed on this tick.
    /// </summary>
    None,
    ArmDebounce,
    DispatchReplacement,
    WaitForInFlight,
    CopyOnly,
    /// <summary>
    /// Hands the text to the normal insertion path instead of live replacement.
    /// </summary>
    DelegateToNormalInsertion,
    CompleteSession
}
