/*
 * Declares records for queued offline transcriptions. Metadata holds ownership, language, retry
 * scheduling and idempotency data, plus optional session and chunk position. Items pair this
 * metadata with audio bytes, and cleanup results report counts. A full queue is signalled by an
 * IOException subtype.
 */
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

/// <summary>
/// Provider has a non-null default and is read and written as JSON through
/// WindowsAiProviderJsonConverter.
/// </summary>
public sealed record OfflineTranscriptionMetadata(
    string Id,
    string OwnerId,
    string Language,
    string Dictionary,
    TimeSpan Duration,
    string IdempotencyKey,
    int Attempts,
    DateTimeOffset NextRetryAt,
    DateTimeOffset CreatedAt,
    long ProtectedAudioBytes,
    string? SessionId = null,
    int? ChunkIndex = null,
    [property: JsonConverter(typeof(WindowsAiProviderJsonConverter))]
    string? Provider = "mistral");

public sealed record OfflineTranscriptionQueueItem(
    OfflineTranscriptionMetadata Metadata,
    byte[] Audio);

public sealed record OfflineTranscriptionCleanupResult(
    int PendingItems,
    int FailedItems,
    int RemovedFiles);

/// <summary>
/// Deriving from IOException means handlers that catch I/O failures also catch a full queue.
/// </summary>
public sealed class OfflineTranscriptionQueueFullException(string message) : IOException(message);
