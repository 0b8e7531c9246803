/*
 * Checks onboarding planning, where facts read from a settings file plus session and statistics
 * flags decide whether the onboarding flow is shown, deferred or skipped. The tests also check the
 * order of the steps and when earlier users are marked as done. Each test has its own settings
 * path, which is deleted on dispose. File.Delete does not throw when the file was never written.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public sealed class OnboardingTests : IDisposable
{
    /// <summary>
    /// No file exists until a test writes one, so the first evidence read behaves like a first
    /// launch.
    /// </summary>
    private readonly string _settings = Path.Combine(Path.GetTempPath(), $"settings-{Guid.NewGuid():N}.json");

    public void Dispose() => File.Delete(_settings);

    /// <summary>
    /// Rebuilds the evidence on each call, so a test that rewrites the file sees the new facts.
    /// Session and statistics default to false.
    /// </summary>
    private WindowsOnboardingEvidence Evidence(bool session = false, bool statistics = false)
    {
        var facts = WindowsOnboardingSettingsJson.InspectFile(_settings);
        return new(facts.LoadedExistingFile, facts.OnboardingCompletedKeyPresent, facts.OnboardingCompleted, session, statistics);
    }

    [Fact]
    public void FirstLaunchPresentsTheStepsAndACompletedSettingsFileDoesNot()
    {
        var process = new WindowsOnboardingProcessState();
        // With no settings file, the launch kind alone decides: interactive shows now, background
        // waits for activation, and a second launch shows nothing.
        Assert.Equal(WindowsOnboardingPresentation.PresentNow, WindowsOnboardingPlanner.PlanPresentation(WindowsOnboardingLaunchKind.InteractivePrimary, Evidence(), process));
        Assert.Equal(WindowsOnboardingPresentation.DeferUntilActivation, WindowsOnboardingPlanner.PlanPresentation(WindowsOnboardingLaunchKind.BackgroundPrimary, Evidence(), process));
        Assert.Equal(WindowsOnboardingPresentation.None, WindowsOnboardingPlanner.PlanPresentation(WindowsOnboardingLaunchKind.SecondLaunch, Evidence(), process));

        // With a valid stored session, following NextStep from Welcome skips SignIn and ends at
        // Done.
        var steps = new List<WindowsOnboardingStep> { WindowsOnboardingStep.Welcome };
        while (steps[^1] != WindowsOnboardingStep.Done) steps.Add(WindowsOnboardingPlanner.NextStep(steps[^1], hasValidStoredSession: true));
        Assert.Equal([WindowsOnboardingStep.Welcome, WindowsOnboardingStep.Microphone, WindowsOnboardingStep.Shortcut, WindowsOnboardingStep.Language, WindowsOnboardingStep.Test, WindowsOnboardingStep.Done], steps);
        // Without a stored session, Microphone leads to SignIn.
        Assert.Equal(WindowsOnboardingStep.SignIn, WindowsOnboardingPlanner.NextStep(WindowsOnboardingStep.Microphone, false));

        // A file with the key set to true, next to unrelated keys, sends an interactive launch
        // straight to the main window.
        File.WriteAllText(_settings, "{\"OnboardingCompleted\": true, \"theme\": \"dark\"}");
        Assert.Equal(WindowsOnboardingPresentation.ShowMainWindow, WindowsOnboardingPlanner.PlanPresentation(WindowsOnboardingLaunchKind.InteractivePrimary, Evidence(), new WindowsOnboardingProcessState()));
        Assert.True(WindowsOnboardingPlanner.ClaimCompletion(WindowsCoachMilestoneState.Empty).WelcomeShown);
    }

    [Fact]
    public void EarlierUsersAreGrandfatheredOnlyWithoutAnExplicitFalse()
    {
        // A file without the key marks the user as done for an interactive launch, but not for a
        // smoke test.
        File.WriteAllText(_settings, "{\"theme\": \"dark\"}");
        Assert.True(WindowsOnboardingPlanner.ShouldPersistGrandfather(WindowsOnboardingLaunchKind.InteractivePrimary, Evidence()));
        Assert.False(WindowsOnboardingPlanner.ShouldPersistGrandfather(WindowsOnboardingLaunchKind.SmokeTest, Evidence()));

        // An explicit false, written here in camel case, keeps onboarding incomplete even with a
        // session and statistics.
        File.WriteAllText(_settings, "{\"onboardingCompleted\": false}");
        Assert.False(WindowsOnboardingPlanner.IsComplete(Evidence(session: true, statistics: true)));

        // An unparseable file gives the Corrupt facts. With a session present, it still counts as
        // complete.
        File.WriteAllText(_settings, "{ broken");
        Assert.Equal(WindowsOnboardingSettingsLoadFacts.Corrupt, WindowsOnboardingSettingsJson.InspectFile(_settings));
        Assert.True(WindowsOnboardingPlanner.IsComplete(Evidence(session: true)));

        // Once the flow was presented and closed without a claim, an activation shows the main
        // window even with empty evidence.
        var closed = new WindowsOnboardingProcessState();
        closed.MarkPresented();
        closed.MarkClosedWithoutClaim();
        Assert.Equal(WindowsOnboardingPresentation.ShowMainWindow, WindowsOnboardingPlanner.PlanPresentation(WindowsOnboardingLaunchKind.Activation, default(WindowsOnboardingEvidence), closed));
    }
}
