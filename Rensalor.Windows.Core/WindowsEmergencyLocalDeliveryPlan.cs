/*
 * Turns the recording's emergency-local-fallback flag into a delivery plan: when it is set, raw
 * text is delivered and cleanup, translation, parallel processing, voice analysis and speech
 * synthesis are all skipped.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsEmergencyLocalDeliveryPlan(bool UsedEmergencyLocalFallback)
{
    public bool DeliverRawText => UsedEmergencyLocalFallback;

    public bool SkipCleanupAndTranslation => UsedEmergencyLocalFallback;

    public bool SkipParallelProcessing => UsedEmergencyLocalFallback;

    public bool SkipVoiceAnalysis => UsedEmergencyLocalFallback;

    public bool SkipSpeechSynthesis => UsedEmergencyLocalFallback;

    public static WindowsEmergencyLocalDeliveryPlan From(
        WindowsRecordingLocalDeliveryState state)
    {
        // A null state throws instead of yielding a default plan.
        ArgumentNullException.ThrowIfNull(state);

        return new WindowsEmergencyLocalDeliveryPlan(
            state.UsedEmergencyLocalFallback);
    }
}
