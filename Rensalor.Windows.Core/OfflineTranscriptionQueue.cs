/*
 * Keeps a disk-backed queue of audio awaiting transcription, one directory per queue plus a
 * "failed" subdirectory for quarantined items. Each item is a pair of files named by a
 * 32-hex-digit GUID: protected audio (".audio") and JSON metadata (".json") that records the
 * protected audio's byte length, and a pair that disagrees is treated as invalid. Every public
 * operation takes a lock shared by all instances in the process for the same directory, then
 * rescans through LoadValidMetadataLocked, which deletes leftover temporary files, invalid pairs,
 * orphan audio and active items already present in the failed directory. Callers enqueue, fetch a
 * due item with DequeueReady, then settle it with Remove, RecordFailedAttempt, Quarantine or
 * Postpone. Every write goes to a flushed temporary file that is then moved or replaced into
 * place.
 */
using System.Collections.Concurrent;
using System.Text.Json;

namespace Rensalor.Windows.Core;

/// <summary>
/// Owner-scoped local recovery queue. Protected audio and metadata are written atomically, with bounded retry state.
/// </summary>
public sealed class OfflineTranscriptionQueue
{
    /// <summary>
    /// Active metadata must hold Attempts from 0 to 4, and quarantined metadata holds exactly 5, so
    /// reaching this count moves an item to the failed directory.
    /// </summary>
    public const int MaximumAttempts = 5;
    public const int DefaultMaximumItemCount = 50;
    /// <summary>
    /// 100 MiB, that is 104,857,600 bytes, counted as recorded protected audio length plus the
    /// actual metadata file size of every active item.
    /// </summary>
    public const long DefaultMaximumTotalBytes = 100L * 1024 * 1024;
    /// <summary>
    /// Default age for Housekeep, measured from each item's CreatedAt rather than from its last
    /// attempt.
    /// </summary>
    public static readonly TimeSpan MaximumArtifactAge = TimeSpan.FromDays(30);

    /// <summary>
    /// Indexed by attempt count: Enqueue uses index 0, so the first try is due 15 s after
    /// createdAt, and after failure n (1 to 4) the next try is failedAt plus RetryDelays[n], e.g.
    /// the second failure waits 60 s. The fifth failure quarantines instead, so index 4 is the
    /// highest ever read.
    /// </summary>
    private static readonly TimeSpan[] RetryDelays =
    [
        TimeSpan.FromSeconds(15),
        TimeSpan.FromSeconds(30),
        TimeSpan.FromSeconds(60),
        TimeSpan.FromSeconds(120),
        TimeSpan.FromSeconds(300),
    ];

    /// <summary>
    /// The same options serialize and deserialize metadata, so property names round-trip in the web
    /// defaults' camelCase form.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions =
        new(JsonSerializerDefaults.Web) { WriteIndented = true };

    /// <summary>
    /// Serializes queue transactions within the process for each canonical directory.
    /// </summary>
    private static readonly ConcurrentDictionary<string, object> DirectoryLocks =
        new(StringComparer.OrdinalIgnoreCase);

    private const string AudioExtension = ".audio";
    private const string MetadataExtension = ".json";
    private const string FailedDirectoryName = "failed";

    /// <summary>
    /// Absolute path; it is also the key into DirectoryLocks, so different relative spellings of
    /// one directory share a lock.
    /// </summary>
    private readonly string _directoryPath;
    private readonly string _failedDirectoryPath;
    /// <summary>
    /// Caller-supplied transforms; the queue only checks that their output is non-null and
    /// non-empty and stores its length.
    /// </summary>
    private readonly Func<byte[], byte[]> _protectAudio;
    private readonly Func<byte[], byte[]> _unprotectAudio;
    private readonly int _maximumItemCount;
    private readonly long _maximumTotalBytes;
    /// <summary>
    /// Shared object from DirectoryLocks; it serializes instances over the same directory only
    /// within this process.
    /// </summary>
    private readonly object _directoryLock;

    public OfflineTranscriptionQueue(
        string directoryPath,
        Func<byte[], byte[]> protectAudio,
        Func<byte[], byte[]> unprotectAudio,
        int maximumItemCount = DefaultMaximumItemCount,
        long maximumTotalBytes = DefaultMaximumTotalBytes)
    {
        // Both limits must be positive, so a queue can always hold at least one item by count.
        ArgumentException.ThrowIfNullOrWhiteSpace(directoryPath);
        ArgumentNullException.ThrowIfNull(protectAudio);
        ArgumentNullException.ThrowIfNull(unprotectAudio);
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(maximumItemCount);
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(maximumTotalBytes);

        // Normalizing first keeps the lock key and the failed path consistent; the key comparison
        // ignores case.
        _directoryPath = Path.GetFullPath(directoryPath);
        _failedDirectoryPath = Path.Combine(_directoryPath, FailedDirectoryName);
        _protectAudio = protectAudio;
        _unprotectAudio = unprotectAudio;
        _maximumItemCount = maximumItemCount;
        _maximumTotalBytes = maximumTotalBytes;
        // GetOrAdd returns the single stored object to every caller, even if two constructors
        // race.
        _directoryLock = DirectoryLocks.GetOrAdd(_directoryPath, static _ => new object());
    }

    public OfflineTranscriptionMetadata Enqueue(
        string ownerId,
        byte[] audio,
        string language,
        string dictionary,
        TimeSpan duration,
        DateTimeOffset createdAt,
        string? idempotencyKey = null,
        string? sessionId = null,
        int? chunkIndex = null,
        string? provider = null)
    {
        // Arguments are checked before taking the lock, so bad input never touches the directory.
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        ArgumentNullException.ThrowIfNull(audio);
        if (audio.Length == 0) throw new ArgumentException("Audio cannot be empty.", nameof(audio));
        // Rejects negative durations; TryLoadValidMetadata applies the same test when reading, so
        // an item written here stays loadable.
        if (duration < TimeSpan.Zero || !double.IsFinite(duration.TotalSeconds))
            throw new ArgumentOutOfRangeException(nameof(duration));
        ValidateOptionalSessionChunk(sessionId, chunkIndex);

        // The "N" format gives 32 hex digits without hyphens, the only form IsValidItemId accepts.
        var itemId = Guid.NewGuid().ToString("N");
        // A blank key becomes "windows-offline-" plus the item id, so every stored item has the
        // non-blank key that loading requires.
        var normalizedIdempotencyKey = string.IsNullOrWhiteSpace(idempotencyKey)
            ? "windows-offline-" + itemId
            : idempotencyKey.Trim();

        lock (_directoryLock)
        {
            Directory.CreateDirectory(_directoryPath);
            Directory.CreateDirectory(_failedDirectoryPath);
            // The rescan both cleans the directory and supplies the live items the capacity check
            // counts.
            var existingItems = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _);
            // ToArray hands the delegate a fresh array, so whatever it does to its input leaves
            // the caller's buffer alone.
            var protectedAudio = _protectAudio(audio.ToArray())
                ?? throw new InvalidOperationException("The audio protection delegate returned null.");
            if (protectedAudio.Length == 0)
                throw new InvalidOperationException("The audio protection delegate returned no data.");
            // A new item starts with zero attempts and is first due at createdAt plus 15 s.
            var metadata = new OfflineTranscriptionMetadata(
                itemId,
                normalizedOwnerId,
                language,
                dictionary,
                duration,
                normalizedIdempotencyKey,
                0,
                createdAt.Add(RetryDelays[0]),
                createdAt,
                protectedAudio.Length,
                sessionId,
                chunkIndex,
                WindowsAiProviders.ToPersistedValue(WindowsAiProviders.Parse(provider)));
            // Serialized before the capacity check because the metadata file's own size counts
            // toward the byte limit.
            var metadataBytes = JsonSerializer.SerializeToUtf8Bytes(metadata, JsonOptions);
            EnsureCapacityLocked(existingItems, protectedAudio.Length, metadataBytes.Length);
            var finalAudioPath = AudioPath(_directoryPath, itemId);
            var finalMetadataPath = MetadataPath(_directoryPath, itemId);
            // Audio is written before metadata so a discoverable metadata file never points at
            // missing audio; on any failure both are deleted and the exception rethrown.
            try
            {
                WriteNewFileAtomically(finalAudioPath, protectedAudio);
                WriteNewFileAtomically(finalMetadataPath, metadataBytes);
            }
            catch
            {
                DeleteIfExists(finalMetadataPath);
                DeleteIfExists(finalAudioPath);
                throw;
            }
            return metadata;
        }
    }

    /// <summary>
    /// The chosen pair stays on disk and its schedule is unchanged, so repeated calls return the
    /// same item until the caller settles it with Remove, RecordFailedAttempt, Quarantine or
    /// Postpone.
    /// </summary>
    public OfflineTranscriptionQueueItem? DequeueReady(string ownerId, DateTimeOffset now)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            // Due items sort by NextRetryAt, then CreatedAt, then id ordinally, so ties resolve
            // the same way on every call.
            var items = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .Where(metadata => metadata.OwnerId == normalizedOwnerId
                    && metadata.Attempts < MaximumAttempts
                    && metadata.NextRetryAt <= now)
                .OrderBy(metadata => metadata.NextRetryAt)
                .ThenBy(metadata => metadata.CreatedAt)
                .ThenBy(metadata => metadata.Id, StringComparer.Ordinal)
                .ToArray();
            // Candidates are tried in order until one decrypts to non-empty audio.
            for (var i = 0; i < items.Length; i++)
            {
                var candidate = items[i];
                try
                {
                    // Decrypt only the chosen item. A corrupt/stale item is removed and replaced by the next due item.
                    var protectedAudio = File.ReadAllBytes(AudioPath(_directoryPath, candidate.Id));
                    var audio = _unprotectAudio(protectedAudio)
                        ?? throw new InvalidDataException("The audio unprotection delegate returned null.");
                    if (audio.Length == 0) throw new InvalidDataException("The protected queue item contains no audio.");
                    return new OfflineTranscriptionQueueItem(candidate, audio);
                }
                catch (Exception exception) when (
                    exception is InvalidDataException or
                    System.Security.Cryptography.CryptographicException or
                    UnauthorizedAccessException or
                    IOException)
                {
                    // An unreadable item is deleted outright, not quarantined, and the loop moves
                    // on; exceptions outside the filter propagate with the lock released.
                    DeletePairLocked(_directoryPath, candidate.Id);
                }
            }

            // Reached when nothing is due for the owner or every due candidate was discarded.
            return null;
        }
    }

    public OfflineTranscriptionRetryResult RecordFailedAttempt(string ownerId, string itemId, DateTimeOffset failedAt)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        // A malformed id cannot name a file, so it is reported as not found without locking or
        // scanning.
        if (!IsValidItemId(itemId)) return OfflineTranscriptionRetryResult.NotFound;

        lock (_directoryLock)
        {
            var metadata = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .FirstOrDefault(item => item.Id == itemId && item.OwnerId == normalizedOwnerId);
            if (metadata is null) return OfflineTranscriptionRetryResult.NotFound;
            // Rejecting times before creation keeps NextRetryAt at or after CreatedAt, which
            // loading requires.
            if (failedAt < metadata.CreatedAt) throw new ArgumentOutOfRangeException(nameof(failedAt));

            var nextAttempts = metadata.Attempts + 1;
            // Example: an item with 4 attempts gives nextAttempts 5 and is quarantined with
            // Attempts set to exactly 5, as failed-directory validation expects.
            if (nextAttempts >= MaximumAttempts)
            {
                var exhausted = metadata with { Attempts = MaximumAttempts, NextRetryAt = failedAt };
                QuarantinePairLocked(exhausted);
                return OfflineTranscriptionRetryResult.Exhausted;
            }

            // Example: an item with 0 attempts becomes 1 and is due at failedAt plus 30 s.
            var updated = metadata with { Attempts = nextAttempts, NextRetryAt = failedAt.Add(RetryDelays[nextAttempts]) };
            // Only metadata is rewritten; the audio file is untouched, so its length still matches
            // ProtectedAudioBytes.
            ReplaceFileAtomically(
                MetadataPath(_directoryPath, metadata.Id),
                JsonSerializer.SerializeToUtf8Bytes(updated, JsonOptions));
            return OfflineTranscriptionRetryResult.Scheduled;
        }
    }

    /// <summary>
    /// Quarantines an owned active item at once, whatever its attempt count, stamping it with the
    /// maximum attempt count.
    /// </summary>
    public bool Quarantine(string ownerId, string itemId, DateTimeOffset failedAt)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        if (!IsValidItemId(itemId)) return false;

        lock (_directoryLock)
        {
            var metadata = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .FirstOrDefault(item => item.Id == itemId && item.OwnerId == normalizedOwnerId);
            if (metadata is null) return false;
            if (failedAt < metadata.CreatedAt) throw new ArgumentOutOfRangeException(nameof(failedAt));

            QuarantinePairLocked(metadata with { Attempts = MaximumAttempts, NextRetryAt = failedAt });
            return true;
        }
    }

    public bool Postpone(string ownerId, string itemId, DateTimeOffset nextRetryAt)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        if (!IsValidItemId(itemId)) return false;

        lock (_directoryLock)
        {
            var metadata = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .FirstOrDefault(item => item.Id == itemId && item.OwnerId == normalizedOwnerId);
            if (metadata is null) return false;
            // Same ordering rule as RecordFailedAttempt, so the rewritten item still passes
            // validation.
            if (nextRetryAt < metadata.CreatedAt) throw new ArgumentOutOfRangeException(nameof(nextRetryAt));

            // Only scheduling changes; attempts are unchanged.
            ReplaceFileAtomically(
                MetadataPath(_directoryPath, metadata.Id),
                JsonSerializer.SerializeToUtf8Bytes(metadata with { NextRetryAt = nextRetryAt }, JsonOptions));
            return true;
        }
    }

    public int PostponeAll(string ownerId, DateTimeOffset nextRetryAt)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            // Only items due earlier than nextRetryAt are moved; later ones keep their time, so
            // this never brings an item forward.
            var metadataItems = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .Where(item => item.OwnerId == normalizedOwnerId && item.NextRetryAt < nextRetryAt)
                .ToArray();
            foreach (var metadata in metadataItems)
            {
                ReplaceFileAtomically(
                    MetadataPath(_directoryPath, metadata.Id),
                    JsonSerializer.SerializeToUtf8Bytes(metadata with { NextRetryAt = nextRetryAt }, JsonOptions));
            }
            // The count is of items rewritten, not of all items the owner has.
            return metadataItems.Length;
        }
    }

    /// <summary>
    /// Deletes both files of an owned active item; quarantined copies are not touched here.
    /// </summary>
    public bool Remove(string ownerId, string itemId)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        if (!IsValidItemId(itemId)) return false;
        lock (_directoryLock)
        {
            var metadata = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .FirstOrDefault(item => item.Id == itemId && item.OwnerId == normalizedOwnerId);
            if (metadata is null) return false;
            DeletePairLocked(_directoryPath, metadata.Id);
            return true;
        }
    }

    public int Purge(string ownerId)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            // Returns logical items deleted from both directories, not files.
            return PurgeOwnerLocked(_directoryPath, normalizedOwnerId, expectFailed: false) +
                   PurgeOwnerLocked(_failedDirectoryPath, normalizedOwnerId, expectFailed: true);
        }
    }

    /// <summary>Counts only quarantined metadata owned by <paramref name="ownerId"/>.</summary>
    public int FailedCount(string ownerId)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            // The scan also deletes invalid files in the failed directory before counting.
            return LoadValidMetadataLocked(_failedDirectoryPath, expectFailed: true, removeInvalidFiles: true, out _)
                .Count(item => item.OwnerId == normalizedOwnerId);
        }
    }

    /// <summary>Explicitly deletes all quarantined items and encrypted audio for <paramref name="ownerId"/>.</summary>
    public int PurgeFailed(string ownerId)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            return PurgeOwnerLocked(_failedDirectoryPath, normalizedOwnerId, expectFailed: true);
        }
    }

    /// <summary>
    /// Lists every active item of the owner, including ones not yet due, oldest first with id as
    /// tie-breaker.
    /// </summary>
    public IReadOnlyList<OfflineTranscriptionMetadata> Pending(string ownerId)
    {
        var normalizedOwnerId = NormalizeOwnerId(ownerId);
        lock (_directoryLock)
        {
            return LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out _)
                .Where(item => item.OwnerId == normalizedOwnerId)
                .OrderBy(item => item.CreatedAt)
                .ThenBy(item => item.Id, StringComparer.Ordinal)
                .ToArray();
        }
    }

    /// <summary>
    /// Runs the validating scan over both directories for all owners; the third result value counts
    /// files deleted, not items.
    /// </summary>
    public OfflineTranscriptionCleanupResult Cleanup()
    {
        lock (_directoryLock)
        {
            var validItems = LoadValidMetadataLocked(
                _directoryPath, expectFailed: false, removeInvalidFiles: true, out var removedFiles);
            var validFailedItems = LoadValidMetadataLocked(
                _failedDirectoryPath, expectFailed: true, removeInvalidFiles: true, out var removedFailedFiles);
            return new OfflineTranscriptionCleanupResult(
                validItems.Count, validFailedItems.Count, removedFiles + removedFailedFiles);
        }
    }

    /// <summary>
    /// Owner-independent hygiene: removes invalid files, prunes entries older than <paramref name="maximumAge"/> (measured from their
    /// recorded creation time), and reports what remains. It never decrypts audio.
    /// </summary>
    public OfflineTranscriptionCleanupResult Housekeep(DateTimeOffset now, TimeSpan? maximumAge = null)
    {
        var age = maximumAge ?? MaximumArtifactAge;
        // A zero or negative age would expire everything, so it is rejected before locking.
        if (age <= TimeSpan.Zero) throw new ArgumentOutOfRangeException(nameof(maximumAge));
        lock (_directoryLock)
        {
            var active = LoadValidMetadataLocked(_directoryPath, expectFailed: false, removeInvalidFiles: true, out var removedFiles);
            var failed = LoadValidMetadataLocked(_failedDirectoryPath, expectFailed: true, removeInvalidFiles: true, out var removedFailed);

            // Example: with the 30-day default, an item created 31 days before now is deleted and
            // one created exactly 30 days before is kept, because the test is strictly earlier.
            var cutoff = now.Subtract(age);
            var expiredActive = active.Where(item => item.CreatedAt < cutoff).ToArray();
            var expiredFailed = failed.Where(item => item.CreatedAt < cutoff).ToArray();
            // Starts from files deleted as invalid, then adds up to two per expired pair.
            var removed = removedFiles + removedFailed;
            foreach (var item in expiredActive) removed += DeletePairLocked(_directoryPath, item.Id);
            foreach (var item in expiredFailed) removed += DeletePairLocked(_failedDirectoryPath, item.Id);

            return new OfflineTranscriptionCleanupResult(
                active.Count - expiredActive.Length,
                failed.Count - expiredFailed.Length,
                removed);
        }
    }

    /// <summary>Deletes one owner's metadata/audio pairs.</summary>
    private int PurgeOwnerLocked(string directoryPath, string ownerId, bool expectFailed)
    {
        // Scanning first means invalid files in that directory are removed as a side effect, and
        // only valid owned pairs are counted.
        var ownedItems = LoadValidMetadataLocked(
            directoryPath, expectFailed: expectFailed, removeInvalidFiles: true, out _)
            .Where(item => item.OwnerId == ownerId).ToArray();
        foreach (var item in ownedItems) DeletePairLocked(directoryPath, item.Id);
        return ownedItems.Length;
    }

    /// <summary>
    /// Central validating scan that every public operation runs under the lock. It returns valid
    /// metadata and, when removeInvalidFiles is set, deletes everything else and reports the file
    /// count in removedFiles.
    /// </summary>
    private List<OfflineTranscriptionMetadata> LoadValidMetadataLocked(
        string directoryPath,
        bool expectFailed,
        bool removeInvalidFiles,
        out int removedFiles)
    {
        // Creating the directory first lets enumeration run on a fresh queue without throwing.
        Directory.CreateDirectory(directoryPath);
        removedFiles = 0;
        // Any .tmp file seen here is treated as left over from an interrupted write and removed.
        foreach (var temporaryPath in Directory.EnumerateFiles(directoryPath, "*.tmp"))
        {
            if (removeInvalidFiles && DeleteIfExists(temporaryPath)) removedFiles++;
        }
        var items = new List<OfflineTranscriptionMetadata>();
        var metadataIds = new HashSet<string>(StringComparer.Ordinal);
        foreach (var metadataPath in Directory.EnumerateFiles(directoryPath, "*" + MetadataExtension))
        {
            // The file name, not the JSON content, decides which audio file belongs to this
            // metadata.
            var fileId = Path.GetFileNameWithoutExtension(metadataPath);
            var audioPath = AudioPath(directoryPath, fileId);
            if (TryLoadValidMetadata(metadataPath, fileId, audioPath, expectFailed, out var metadata))
            {
                items.Add(metadata!);
                metadataIds.Add(fileId);
                continue;
            }
            // Without removal the invalid pair is only skipped from the result.
            if (!removeInvalidFiles) continue;
            if (DeleteIfExists(metadataPath)) removedFiles++;
            if (DeleteIfExists(audioPath)) removedFiles++;
        }

        // Audio whose metadata was missing or invalid is an orphan; invalid pairs already lost
        // their audio above, so this catches audio that never had metadata.
        foreach (var audioPath in Directory.EnumerateFiles(directoryPath, "*" + AudioExtension))
        {
            var fileId = Path.GetFileNameWithoutExtension(audioPath);
            if (!metadataIds.Contains(fileId) && removeInvalidFiles && DeleteIfExists(audioPath)) removedFiles++;
        }

        // Items that are already quarantined are dropped from the active directory.
        if (!expectFailed && Directory.Exists(_failedDirectoryPath))
        {
            // The nested call passes expectFailed true, so it never recurses further and validates
            // the quarantine rule of exactly five attempts.
            var failedItems = LoadValidMetadataLocked(
                _failedDirectoryPath, true, removeInvalidFiles, out var removedFailedFiles);
            removedFiles += removedFailedFiles;
            var failedIds = failedItems.Select(item => item.Id).ToHashSet(StringComparer.Ordinal);
            // An id in both directories can arise when QuarantinePairLocked wrote the failed copy
            // but stopped before deleting the active pair; the failed copy wins.
            foreach (var completedItem in items.Where(item => failedIds.Contains(item.Id)).ToArray())
            {
                if (removeInvalidFiles) removedFiles += DeletePairLocked(directoryPath, completedItem.Id);
            }
            // Dropped from the result even when files are not being removed.
            items.RemoveAll(item => failedIds.Contains(item.Id));
        }

        return items;
    }

    /// <summary>
    /// Returns true only when the metadata parses, its id is a valid GUID equal to the file name,
    /// and all field and audio-file checks pass; read and parse errors also give false.
    /// </summary>
    private static bool TryLoadValidMetadata(
        string metadataPath,
        string fileId,
        string audioPath,
        bool expectFailed,
        out OfflineTranscriptionMetadata? metadata)
    {
        metadata = null;
        try
        {
            using var stream = File.OpenRead(metadataPath);
            var candidate = JsonSerializer.Deserialize<OfflineTranscriptionMetadata>(stream, JsonOptions);
            if (candidate is null || !IsValidItemId(candidate.Id) || candidate.Id != fileId) return false;
            if (string.IsNullOrWhiteSpace(candidate.OwnerId) ||
                string.IsNullOrWhiteSpace(candidate.IdempotencyKey) ||
                candidate.Duration < TimeSpan.Zero ||
                !double.IsFinite(candidate.Duration.TotalSeconds) ||
                (expectFailed
                    ? candidate.Attempts != MaximumAttempts
                    : candidate.Attempts < 0 || candidate.Attempts >= MaximumAttempts) ||
                candidate.NextRetryAt < candidate.CreatedAt ||
                candidate.ProtectedAudioBytes <= 0 ||
                !AreOptionalSessionChunkFieldsValid(candidate.SessionId, candidate.ChunkIndex) ||
                !File.Exists(audioPath) ||
                new FileInfo(audioPath).Length != candidate.ProtectedAudioBytes)
                return false;
            // Owner ids are compared after trimming, matching NormalizeOwnerId.
            metadata = candidate with { OwnerId = candidate.OwnerId.Trim() };
            return true;
        }
        catch (Exception exception) when (exception is JsonException or IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    private void EnsureCapacityLocked(
        IReadOnlyList<OfflineTranscriptionMetadata> existingItems,
        long protectedAudioBytes,
        long metadataBytes)
    {
        // Example: with the default limit, an enqueue when 50 valid items exist is refused.
        if (existingItems.Count >= _maximumItemCount)
            throw new OfflineTranscriptionQueueFullException(
                $"Offline transcription queue is limited to {_maximumItemCount} items.");
        // Existing size uses each item's recorded audio length plus the metadata file's size on
        // disk.
        var existingBytes = existingItems.Sum(item =>
            item.ProtectedAudioBytes + new FileInfo(MetadataPath(_directoryPath, item.Id)).Length);
        // The checked context throws OverflowException instead of wrapping if the two sizes
        // overflow a long.
        var additionalBytes = checked(protectedAudioBytes + metadataBytes);
        // Comparing against the limit minus the new size avoids adding two large numbers; e.g.
        // 104,857,590 existing bytes plus 11 new ones exceeds 104,857,600 and is refused.
        if (additionalBytes > _maximumTotalBytes || existingBytes > _maximumTotalBytes - additionalBytes)
            throw new OfflineTranscriptionQueueFullException(
                $"Offline transcription queue is limited to {_maximumTotalBytes} bytes.");
    }

    /// <summary>
    /// Copies the audio and writes the updated metadata into the failed directory before deleting
    /// the active pair, so an interruption leaves both copies, which the next scan settles in favor
    /// of the failed copy.
    /// </summary>
    private void QuarantinePairLocked(OfflineTranscriptionMetadata metadata)
    {
        Directory.CreateDirectory(_failedDirectoryPath);
        var protectedAudio = File.ReadAllBytes(AudioPath(_directoryPath, metadata.Id));
        // Replace rather than a new write lets a leftover failed copy with the same id be
        // overwritten.
        ReplaceFileAtomically(AudioPath(_failedDirectoryPath, metadata.Id), protectedAudio);
        ReplaceFileAtomically(
            MetadataPath(_failedDirectoryPath, metadata.Id),
            JsonSerializer.SerializeToUtf8Bytes(metadata, JsonOptions));
        DeletePairLocked(_directoryPath, metadata.Id);
    }

    /// <returns>The number of physical files actually removed for the logical item (0-2).</returns>
    private static int DeletePairLocked(string directoryPath, string itemId)
    {
        var removed = 0;
        // Metadata goes first; if audio deletion then fails, the lone audio file is removed as an
        // orphan on a later scan.
        if (DeleteIfExists(MetadataPath(directoryPath, itemId))) removed++;
        if (DeleteIfExists(AudioPath(directoryPath, itemId))) removed++;
        return removed;
    }

    private static string MetadataPath(string directoryPath, string itemId)
        => Path.Combine(directoryPath, itemId + MetadataExtension);

    private static string AudioPath(string directoryPath, string itemId)
        => Path.Combine(directoryPath, itemId + AudioExtension);

    /// <summary>
    /// The final Move does not overwrite, so an existing destination makes it throw and the new
    /// data stays unpublished.
    /// </summary>
    private static void WriteNewFileAtomically(string destinationPath, byte[] contents)
    {
        var temporaryPath = TemporaryPath(destinationPath);
        try
        {
            WriteFlushedFile(temporaryPath, contents);
            File.Move(temporaryPath, destinationPath);
        }
        finally
        {
            // After a successful move the temporary file no longer exists; after a failure this
            // removes it.
            DeleteIfExists(temporaryPath);
        }
    }

    /// <summary>
    /// Existing files are swapped with File.Replace and missing ones are moved into place, so
    /// readers see the old or new contents, never a partial write.
    /// </summary>
    private static void ReplaceFileAtomically(string destinationPath, byte[] contents)
    {
        var temporaryPath = TemporaryPath(destinationPath);
        try
        {
            WriteFlushedFile(temporaryPath, contents);
            if (File.Exists(destinationPath))
            {
                File.Replace(temporaryPath, destinationPath, destinationBackupFileName: null);
            }
            else
            {
                File.Move(temporaryPath, destinationPath);
            }
        }
        finally
        {
            DeleteIfExists(temporaryPath);
        }
    }

    private static void WriteFlushedFile(string path, byte[] contents)
    {
        // CreateNew fails instead of overwriting if the temporary name already exists, and no
        // other handle may share the file while it is written.
        using var stream = new FileStream(
            path,
            FileMode.CreateNew,
            FileAccess.Write,
            FileShare.None,
            bufferSize: 4096,
            FileOptions.WriteThrough);
        stream.Write(contents);

        // Encrypted audio and metadata must be durable before the relevant file becomes discoverable.
        stream.Flush(flushToDisk: true);
    }

    /// <summary>
    /// Appends a fresh GUID and ".tmp", the suffix the scan treats as abandoned.
    /// </summary>
    private static string TemporaryPath(string destinationPath)
        => destinationPath + $".{Guid.NewGuid():N}.tmp";

    /// <summary>
    /// The return value reports whether a file was actually removed, which feeds every removal
    /// count.
    /// </summary>
    private static bool DeleteIfExists(string path)
    {
        if (!File.Exists(path)) return false;
        File.Delete(path);
        return true;
    }

    internal static void ValidateOptionalSessionChunk(string? sessionId, int? chunkIndex)
    {
        if (!AreOptionalSessionChunkFieldsValid(sessionId, chunkIndex))
            throw new ArgumentException(
                "Session id and chunk index must be provided together, with a non-blank session id and a non-negative chunk index.");
    }

    /// <summary>
    /// Example: (null, null) and ("s", 0) are valid; ("s", null), (null, 3), ("s", -1) and (" ", 2)
    /// are not.
    /// </summary>
    internal static bool AreOptionalSessionChunkFieldsValid(string? sessionId, int? chunkIndex)
    {
        if (sessionId is null && !chunkIndex.HasValue) return true;
        return sessionId is not null && chunkIndex is >= 0 && !string.IsNullOrWhiteSpace(sessionId);
    }

    /// <summary>
    /// Trimmed, so " a " and "a" are one owner; later comparisons use == and are case-sensitive.
    /// </summary>
    private static string NormalizeOwnerId(string ownerId)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(ownerId);
        return ownerId.Trim();
    }

    /// <summary>
    /// Only the 32-hex-digit form passes, so an id can never carry path characters into the file
    /// names built from it.
    /// </summary>
    private static bool IsValidItemId(string itemId)
        => Guid.TryParseExact(itemId, "N", out _);
}
