/*
 * Checks the offline transcription queue against a temporary directory, using one byte-inverting
 * function both to protect audio on disk and to read it back. The tests cover when an item becomes
 * ready and how retries back off. They also cover that each owner sees only its own items, that an
 * item is quarantined after five failures, purging, size limits, and that old or unreadable items
 * are dropped.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public sealed class OfflineQueueTests : IDisposable
{
    /// <summary>
    /// A fixed creation time lets every ready and back-off time be checked as an exact offset.
    /// </summary>
    private static readonly DateTimeOffset Created = new(2026, 5, 1, 10, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// Each test instance gets its own directory, and Dispose deletes it.
    /// </summary>
    private readonly string _directory = Path.Combine(Path.GetTempPath(), $"queue-{Guid.NewGuid():N}");

    /// <summary>
    /// Inverting each byte twice gives back the original bytes, so Flip can both protect and
    /// unprotect. For example, 1 becomes 0xFE.
    /// </summary>
    private static byte[] Flip(byte[] bytes) => bytes.Select(value => (byte)~value).ToArray();

    /// <summary>
    /// The defaults of 10 items and 1,000,000 bytes are high enough that limits never trigger
    /// unless a test lowers them.
    /// </summary>
    private OfflineTranscriptionQueue Queue(int items = 10, long bytes = 1_000_000) => new(_directory, Flip, Flip, items, bytes);

    public void Dispose() => Directory.Delete(_directory, recursive: true);

    [Fact]
    public void QueuedAudioIsStoredProtectedAndRetriedWithBackOff()
    {
        var queue = Queue();
        // The owner is passed with spaces around it. The metadata read back shows it as "owner".
        var queued = queue.Enqueue(" owner ", [1, 2, 3], "en", "Rensalor", TimeSpan.FromSeconds(2), Created, sessionId: "s1", chunkIndex: 0);

        // The item is not ready 14 seconds after creation, but it is ready at 15.
        Assert.Null(queue.DequeueReady("owner", Created.AddSeconds(14)));
        var item = queue.DequeueReady("owner", Created.AddSeconds(15))!;
        Assert.Equal(new byte[] { 1, 2, 3 }, item.Audio);
        Assert.Equal(("owner", "en", "Rensalor", 0), (item.Metadata.OwnerId, item.Metadata.Language, item.Metadata.Dictionary, item.Metadata.Attempts));
        // The file on disk, named by the item id plus ".audio", holds the inverted bytes FE FD FC,
        // not the raw audio.
        Assert.Equal(new byte[] { 0xFE, 0xFD, 0xFC }, File.ReadAllBytes(Path.Combine(_directory, queued.Id + ".audio")));
        // A second queue over the same directory gives another owner nothing, even a day later.
        Assert.Null(new OfflineTranscriptionQueue(_directory, Flip, Flip).DequeueReady("someone-else", Created.AddDays(1)));

        var failedAt = Created.AddMinutes(1);
        // After a failure at one minute, the item is held back for 30 seconds. It is still hidden
        // at 29 seconds and returned at 30.
        Assert.Equal(OfflineTranscriptionRetryResult.Scheduled, queue.RecordFailedAttempt("owner", queued.Id, failedAt));
        Assert.Null(queue.DequeueReady("owner", failedAt.AddSeconds(29)));
        Assert.NotNull(queue.DequeueReady("owner", failedAt.AddSeconds(30)));

        // Postponing to one hour hides the item at 59 minutes.
        Assert.True(queue.Postpone("owner", queued.Id, Created.AddHours(1)));
        Assert.Null(queue.DequeueReady("owner", Created.AddMinutes(59)));
        Assert.True(queue.Remove("owner", queued.Id));
        Assert.Empty(queue.Pending("owner"));
    }

    [Fact]
    public void FifthFailureQuarantinesAndPurgeClearsAnOwner()
    {
        var queue = Queue();
        var item = queue.Enqueue("owner", [9], "en", "", TimeSpan.FromSeconds(1), Created);
        var other = queue.Enqueue("other", [8], "en", "", TimeSpan.FromSeconds(1), Created);

        // Five failures at minutes one to five give four Scheduled results and then Exhausted.
        // After that the item is no longer found as pending, and it is counted as failed.
        var results = Enumerable.Range(1, 5).Select(minute => queue.RecordFailedAttempt("owner", item.Id, Created.AddMinutes(minute))).ToArray();
        Assert.Equal([.. Enumerable.Repeat(OfflineTranscriptionRetryResult.Scheduled, 4), OfflineTranscriptionRetryResult.Exhausted], results);
        Assert.Equal(OfflineTranscriptionRetryResult.NotFound, queue.RecordFailedAttempt("owner", item.Id, Created.AddHours(1)));
        Assert.Equal(1, queue.FailedCount("owner"));

        var second = queue.Enqueue("owner", [7], "en", "", TimeSpan.FromSeconds(1), Created);
        // A manual quarantine adds a second failed item, so PurgeFailed removes 2.
        Assert.True(queue.Quarantine("owner", second.Id, Created.AddMinutes(1)));
        Assert.Equal(2, queue.PurgeFailed("owner"));
        // PostponeAll and Purge each affect one item of the other owner. After that, Cleanup finds
        // nothing left to do.
        Assert.Equal(1, queue.PostponeAll("other", Created.AddHours(2)));
        Assert.Equal(1, queue.Purge("other"));
        Assert.Equal(new OfflineTranscriptionCleanupResult(0, 0, 0), queue.Cleanup());
        Assert.Empty(queue.Pending("other"));
        Assert.NotEqual(other.Id, second.Id);
    }

    [Fact]
    public void CapacityLimitsRefuseNewAudioAndUnreadableOrOldItemsAreDropped()
    {
        // With room for only two items, the third Enqueue throws.
        var queue = Queue(items: 2);
        queue.Enqueue("owner", [1], "en", "", TimeSpan.Zero, Created);
        var old = queue.Enqueue("owner", [2], "en", "", TimeSpan.Zero, Created.AddDays(-40));
        Assert.Throws<OfflineTranscriptionQueueFullException>(() => queue.Enqueue("owner", [3], "en", "", TimeSpan.Zero, Created));
        // A separate queue capped at 100 bytes refuses a single 200-byte item.
        Assert.Throws<OfflineTranscriptionQueueFullException>(() => Queue(bytes: 100).Enqueue("owner", new byte[200], "en", "", TimeSpan.Zero, Created));

        // Housekeeping at the creation time reports (1, 0, 2), and the item dated 40 days earlier
        // is gone.
        Assert.Equal(new OfflineTranscriptionCleanupResult(1, 0, 2), queue.Housekeep(Created));
        Assert.DoesNotContain(queue.Pending("owner"), item => item.Id == old.Id);

        // When unprotecting throws, DequeueReady returns null instead of failing. Afterwards the
        // item is also gone for the first queue.
        var broken = new OfflineTranscriptionQueue(_directory, Flip, _ => throw new InvalidDataException("bad key"));
        Assert.Null(broken.DequeueReady("owner", Created.AddDays(1)));
        Assert.Empty(queue.Pending("owner"));
    }
}
