/*
 * Supplies the localized text for each onboarding screen and its buttons. Each method passes a
 * string key and an optional culture to WindowsUiStrings. Methods that take a trigger label reject
 * null first and then use Format, so the label is filled into that screen's template. All others
 * are plain Get lookups with no arguments.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public static class WindowsOnboardingCopy
{
    /// <summary>
    /// The window title uses the same Brand key as the network notice title, so both show identical
    /// text for a given culture.
    /// </summary>
    public static string WindowTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.Brand, culture);

    public static string WelcomeTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingWelcomeTitle, culture);

    /// <summary>
    /// The null check runs before the lookup, so a missing label fails here with this parameter's
    /// name instead of inside the formatter. The label is then passed as the format argument of the
    /// welcome body template.
    /// </summary>
    public static string WelcomeBody(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.OnboardingWelcomeBody, culture, triggerLabel);
    }

    public static string GetStarted(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingGetStarted, culture);

    public static string QuitRensalor(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingQuitRensalor, culture);

    public static string MicrophoneTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingMicrophoneTitle, culture);

    public static string MicrophoneBody(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingMicrophoneBody, culture);

    public static string OpenMicrophoneSettings(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OpenMicrophoneSettings, culture);

    public static string Continue(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.Continue, culture);

    public static string SignInTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingSignInTitle, culture);

    public static string SignInSubtitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingSignInSubtitle, culture);

    public static string ContinueWithEmail(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.ContinueWithEmail, culture);

    public static string ContinueWithGoogle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.ContinueWithGoogle, culture);

    public static string OrSeparator(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OrSeparator, culture);

    public static string ShortcutTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingShortcutTitle, culture);

    /// <summary>
    /// The same guard and Format path as WelcomeBody, applied to the shortcut body template, so the
    /// shortcut screen can show which trigger to press.
    /// </summary>
    public static string ShortcutBody(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.OnboardingShortcutBody, culture, triggerLabel);
    }

    public static string LanguageTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingLanguageTitle, culture);

    public static string LanguageBody(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingLanguageBody, culture);

    public static string LanguageSaveFailed(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingLanguageSaveFailed, culture);

    public static string TestTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingTestTitle, culture);

    /// <summary>
    /// The test screen's body also embeds the trigger label, and rejects null before formatting in
    /// the same way.
    /// </summary>
    public static string TestBody(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.OnboardingTestBody, culture, triggerLabel);
    }

    public static string FinishWithoutTest(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingFinishWithoutTest, culture);

    public static string DoneTitle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingDoneTitle, culture);

    /// <summary>
    /// Formats the dictation instruction with the trigger label; a null label throws before any
    /// lookup.
    /// </summary>
    public static string DictateInstruction(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.OnboardingDictateInstruction, culture, triggerLabel);
    }

    /// <summary>
    /// Formats the actions instruction with the trigger label, guarded against null like the other
    /// label-taking methods.
    /// </summary>
    public static string ActionsInstruction(string triggerLabel, CultureInfo? culture = null)
    {
        ArgumentNullException.ThrowIfNull(triggerLabel);
        return WindowsUiStrings.Format(WindowsUiStringKey.OnboardingActionsInstruction, culture, triggerLabel);
    }

    public static string TestPlaceholder(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingTestPlaceholder, culture);

    public static string SettingsInstruction(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingSettingsInstruction, culture);

    public static string LetsGo(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingLetsGo, culture);

    public static string FinishFailed(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingFinishFailed, culture);

    /// <summary>
    /// The sign-in status texts from here to the end take no label and are direct key lookups.
    /// </summary>
    public static string SignInCancelled(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingSignInCancelled, culture);

    public static string OpeningGoogle(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingOpeningGoogle, culture);

    public static string FinishGoogleInBrowser(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingFinishGoogleInBrowser, culture);

    public static string GoogleTimedOut(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.OnboardingGoogleTimedOut, culture);
}
