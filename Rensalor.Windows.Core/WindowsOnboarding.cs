/*
 * Classifies how the app was launched and how onboarding should be presented for that launch.
 */
namespace Rensalor.Windows.Core;

public enum WindowsOnboardingLaunchKind
{
    InteractivePrimary,
    BackgroundPrimary,
    SmokeTest,
    AuthCallback,
    Activation,
    AlreadyRunning,
    SecondLaunch
}

public enum WindowsOnboardingPresentation
{
    None,
    PresentNow,
    DeferUntilActivation,
    ShowMainWindow
}
