namespace Rensalor.Windows.Core;

/// Outcome of a per-ID retry request on a pending-offline-transcription
/// item. Keeps the caller honest about whether to surface a "queued" toast
/// (Scheduled), "couldn't start a retry" hint (Exhausted), or to silently
/// ignore a stale ID whose entry was already consumed (NotFound).
public enum OfflineTranscriptionRetryResult { NotFound, Scheduled, Exhausted }
