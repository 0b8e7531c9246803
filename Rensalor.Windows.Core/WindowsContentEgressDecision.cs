/*
 * Kinds of user content an egress check covers, and its verdict: allow, allow after local PII
 * anonymization, or block.
 */
namespace Rensalor.Windows.Core;

public enum WindowsContentEgressKind
{
    CloudTranscriptionAudio,
    PersistedOfflineRecoveryAudio,
    CloudTextOperations,
    DictionarySync,
    LearnedCorrectionSync,
    CloudVoiceAnalysis,
    CloudVoiceReferenceAudio,
    CloudSpeechSynthesis
}

public enum WindowsContentEgressDecision
{
    Allow,
    AllowWithLocalPiiAnonymization,
    Block
}
