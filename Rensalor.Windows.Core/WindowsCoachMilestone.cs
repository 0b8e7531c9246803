/*
 * Coaching milestones, from welcome and first week to word count and TTS discovery.
 */
namespace Rensalor.Windows.Core;

public enum WindowsCoachMilestone
{
    Welcome,
    FirstWeek,
    DailyNudge,
    FirstTranscription,
    FiveHundredWords,
    TtsDiscovery
}
