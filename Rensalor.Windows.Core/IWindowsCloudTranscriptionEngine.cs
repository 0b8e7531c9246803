/*
 * Two transcription contracts: cloud takes a request object, local takes WAV bytes and a language;
 * both return text.
 */
namespace Rensalor.Windows.Core;

public interface IWindowsCloudTranscriptionEngine
{
    Task<string> TranscribeAsync(WindowsCloudTranscriptionRequest request, CancellationToken cancellationToken);
}

public interface IWindowsLocalTranscriptionEngine
{
    Task<string> TranscribeAsync(byte[] wavAudio, string language, CancellationToken cancellationToken);
}
