namespace Rensalor.Windows.Core;

/// <summary>
/// A transcript recovered from an earlier recording, kept per signed-in owner. SessionId and
/// ChunkIndex name the chunk it came from, when known.
/// </summary>
public sealed record RecoveredTranscription(
    string Id,
    string OwnerId,
    DateTimeOffset RecoveredAt,
    string Transcript,
    string? SessionId = null,
    int? ChunkIndex = null);
