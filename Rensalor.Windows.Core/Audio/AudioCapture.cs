using Rensalor.Windows.Core;

namespace Rensalor.Windows.Core.Audio;

/// <summary>
/// Sample encodings exposed by Windows capture backends.
/// </summary>
public enum AudioSampleEncoding
{
    /// <summary>
    /// PcmInteger is 0 and is the default when no encoding is set.
    /// </summary>
    PcmInteger,
    IeeeFloat
}

/// <summary>
/// Voice-activity decision for one wave callback or buffer interval.
/// </summary>
public enum VoiceActivityDecision
{
    /// <summary>
    /// WaitingForSpeech is 0, so a default decision means no speech has been detected yet.
    /// </summary>
    WaitingForSpeech,
    SpeechStarted,
    Speech,
    Silence,
    Complete,
}
