namespace Rensalor.Windows.Core;

/// <summary>
/// Stored-milestone shape of the account-state replica. A null LastNudgeAt
/// means absence; never substitute DateTimeOffset.MinValue as a wire value.
/// </summary>
public readonly record struct WindowsCoachMilestoneState(
    bool WelcomeShown,
    bool FirstRecordingShown,
    bool FiveHundredWordsShown,
    bool FirstWeekShown,
    bool TryTtsShown,
    DateTimeOffset? LastNudgeAt)
{
    /// <summary>
    /// All milestones unshown and no nudge time recorded, using null rather than a minimum date.
    /// </summary>
    public static WindowsCoachMilestoneState Empty => new(false, false, false, false, false, null);
}
