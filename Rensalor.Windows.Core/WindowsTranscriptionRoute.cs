/*
 * Requested transcription route versus the source that actually produced the transcript, including
 * fallbacks.
 */
namespace Rensalor.Windows.Core;

public enum WindowsTranscriptionRoute
{
    Cloud,
    LocalWithCloudFallback,
    LocalOnly
}

public enum WindowsTranscriptionSource
{
    Cloud,
    Local,
    CloudFallbackFromLocal,
    EmergencyLocalFallback
}
