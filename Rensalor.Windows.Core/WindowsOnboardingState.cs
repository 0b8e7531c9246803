/*
 * Decides whether and how to show onboarding at launch, using evidence from disk and session state
 * plus per-process flags. IsComplete trusts an explicit completed value. When the key is absent,
 * any sign of earlier use (an existing settings file, a valid session or a statistics file)
 * grandfathers the user as complete. PlanPresentation combines that result with the launch kind
 * and process state. NextStep walks the wizard order, skipping sign-in when a session is valid.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsOnboardingEvidence(
    bool LoadedExistingSettingsFile,
    bool OnboardingCompletedKeyPresent,
    bool OnboardingCompleted,
    bool HasValidStoredSession,
    bool StatisticsFileExists);

public sealed class WindowsOnboardingProcessState
{
    public bool Presented { get; private set; }
    public bool ClosedWithoutClaim { get; private set; }
    public bool Completed { get; private set; }

    public void MarkPresented() => Presented = true;

    /// <summary>
    /// Once completed, a later close cannot set this flag; MarkCompleted also clears any earlier
    /// value.
    /// </summary>
    public void MarkClosedWithoutClaim()
    {
        if (!Completed)
            ClosedWithoutClaim = true;
    }

    public void MarkCompleted()
    {
        Completed = true;
        ClosedWithoutClaim = false;
    }
}

public static class WindowsOnboardingPlanner
{
    public static bool IsComplete(WindowsOnboardingEvidence evidence)
    {
        if (evidence.OnboardingCompleted)
            return true;
        // A key that is present but not true overrides all grandfathering evidence.
        if (evidence.OnboardingCompletedKeyPresent)
            return false;

        return CanGrandfatherWithoutExplicitKey(evidence);
    }

    public static bool ShouldGrandfather(WindowsOnboardingEvidence evidence)
    {
        if (evidence.OnboardingCompleted || evidence.OnboardingCompletedKeyPresent)
            return false;

        return CanGrandfatherWithoutExplicitKey(evidence);
    }

    /// <summary>
    /// Here is binds tighter than &amp;&amp;, so persisting requires one of the three launch kinds
    /// and ShouldGrandfather to be true.
    /// </summary>
    public static bool ShouldPersistGrandfather(
        WindowsOnboardingLaunchKind kind,
        WindowsOnboardingEvidence evidence)
        => kind is WindowsOnboardingLaunchKind.InteractivePrimary
            or WindowsOnboardingLaunchKind.BackgroundPrimary
            or WindowsOnboardingLaunchKind.Activation
            && ShouldGrandfather(evidence);

    private static bool CanGrandfatherWithoutExplicitKey(WindowsOnboardingEvidence evidence) =>
        evidence.LoadedExistingSettingsFile ||
        evidence.HasValidStoredSession ||
        evidence.StatisticsFileExists;

    public static WindowsOnboardingPresentation PlanPresentation(
        WindowsOnboardingLaunchKind kind,
        WindowsOnboardingEvidence evidence,
        WindowsOnboardingProcessState process)
    {
        ArgumentNullException.ThrowIfNull(process);

        // Instances that are not the first launch never present onboarding.
        if (kind is WindowsOnboardingLaunchKind.AlreadyRunning or WindowsOnboardingLaunchKind.SecondLaunch)
            return WindowsOnboardingPresentation.None;

        var complete = process.Completed || IsComplete(evidence);
        // A background launch never opens a window; it either does nothing or defers onboarding
        // until activation.
        if (kind == WindowsOnboardingLaunchKind.BackgroundPrimary)
        {
            return complete ? WindowsOnboardingPresentation.None : WindowsOnboardingPresentation.DeferUntilActivation;
        }

        // After a close without finishing, this process shows the main window instead of reopening
        // the wizard. Example: an interactive launch with all-false evidence and a fresh process
        // state returns PresentNow.
        if (complete || process.ClosedWithoutClaim)
            return WindowsOnboardingPresentation.ShowMainWindow;

        return WindowsOnboardingPresentation.PresentNow;
    }

    public static bool ShouldSkipSignIn(bool hasValidStoredSession) => hasValidStoredSession;

    /// <summary>
    /// Coaching is scheduled only when onboarding was complete both when recording began and now,
    /// so a recording started before completion schedules nothing.
    /// </summary>
    public static bool ShouldScheduleCoachAfterRecording(
        bool onboardingCompletedAtRecordingStart,
        bool onboardingCompletedNow) =>
        onboardingCompletedAtRecordingStart && onboardingCompletedNow;

    /// <summary>
    /// Example: from Microphone with a valid session, the next step is Shortcut, not SignIn. Done
    /// maps to itself, and unknown values come back unchanged.
    /// </summary>
    public static WindowsOnboardingStep NextStep(WindowsOnboardingStep current, bool hasValidStoredSession) =>
        current switch
        {
            WindowsOnboardingStep.Welcome => WindowsOnboardingStep.Microphone,
            WindowsOnboardingStep.Microphone => ShouldSkipSignIn(hasValidStoredSession)
                ? WindowsOnboardingStep.Shortcut
                : WindowsOnboardingStep.SignIn,
            WindowsOnboardingStep.SignIn => WindowsOnboardingStep.Shortcut,
            WindowsOnboardingStep.Shortcut => WindowsOnboardingStep.Language,
            WindowsOnboardingStep.Language => WindowsOnboardingStep.Test,
            WindowsOnboardingStep.Test => WindowsOnboardingStep.Done,
            WindowsOnboardingStep.Done => WindowsOnboardingStep.Done,
            _ => current
        };

    public static WindowsCoachMilestoneState ClaimCompletion(WindowsCoachMilestoneState current)
    {
        // The with-expression sets only WelcomeShown and carries every other milestone field
        // through.
        return current with { WelcomeShown = true };
    }
}
