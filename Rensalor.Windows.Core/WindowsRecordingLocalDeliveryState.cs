namespace Rensalor.Windows.Core;

/// <summary>
/// Durable delivery provenance of one recording: whether any of its text came from the emergency
/// local fallback after a retryable cloud failure.
/// </summary>
public sealed record WindowsRecordingLocalDeliveryState(bool UsedEmergencyLocalFallback);
