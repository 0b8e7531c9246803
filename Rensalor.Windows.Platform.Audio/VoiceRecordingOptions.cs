using Rensalor.Windows.Core.Audio;
using NAudio.Wave;
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace Rensalor.Windows.Platform.Audio;

/// <summary>
/// Configures automatic microphone recording through voice activity detection.
/// </summary>
public sealed record VoiceRecordingOptions
{
    /// <summary>
    /// Gets the adaptive voice-activity detection options.
    /// </summary>
    public AdaptiveVoiceActivityOptions VoiceActivity { get; init; } = new();

    /// <summary>
    /// Gets the amount of audio retained before detected speech starts.
    /// </summary>
    public TimeSpan PreRoll { get; init; } = VoiceChunkAssembler.DefaultPreRoll;
}
