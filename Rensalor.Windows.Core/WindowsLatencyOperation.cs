/*
 * Operations a latency measurement can be tagged with: transcription, chat variants, speech
 * synthesis.
 */
namespace Rensalor.Windows.Core;

public enum WindowsLatencyOperation
{
    Transcribe,
    ChatCleanup,
    ChatTranslate,
    Chat,
    ChatVoiceAnalysis,
    Tts
}
