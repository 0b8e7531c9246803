/*
 * Onboarding steps in declaration order, from Welcome through Test to Done.
 */
namespace Rensalor.Windows.Core;

public enum WindowsOnboardingStep
{
    Welcome,
    Microphone,
    SignIn,
    Shortcut,
    Language,
    Test,
    Done
}
