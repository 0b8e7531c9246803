using System.Net;
using System.Security.Cryptography;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public sealed class WhisperModelTests : IDisposable
{
    /// <summary>
    /// Random bytes, shared by all tests, give a model whose hash matches only the exact bytes
    /// served.
    /// </summary>
    private static readonly byte[] Model = RandomNumberGenerator.GetBytes(200_000);
    /// <summary>
    /// A fresh directory per test instance keeps runs from seeing one another's files.
    /// </summary>
    private readonly string _directory = Path.Combine(Path.GetTempPath(), $"models-{Guid.NewGuid():N}");

    public void Dispose()
    {
        if (Directory.Exists(_directory)) Directory.Delete(_directory, recursive: true);
    }

    /// <summary>Serves the model bytes it is given, as the download host would.</summary>
    private sealed class Host(byte[] body, Task? answerAfter = null) : HttpMessageHandler
    {
        /// <summary>
        /// The request count tells a reused file from a new download.
        /// </summary>
        public int Requests { get; private set; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests++;
            // When answerAfter is given, the response waits on it, holding the download open until
            // the test completes the task.
            await (answerAfter ?? Task.CompletedTask);
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(body) };
        }
    }

    private sealed class Recorder : IProgress<WindowsWhisperModelProgress>
    {
        public List<WindowsWhisperModelProgress> Reports { get; } = [];
        public void Report(WindowsWhisperModelProgress value) => Reports.Add(value);
    }

    /// <summary>
    /// freeBytes replaces the disk-space query. The manifest's length and hash come from Model
    /// unless a hash is passed in.
    /// </summary>
    private WindowsWhisperModelManager Manager(Host host, string? sha256 = null, long freeBytes = long.MaxValue) => new(
        new HttpClient(host),
        _directory,
        new WindowsWhisperModelManifest("model.bin", new Uri("https://models.example/model.bin"), Model.Length, sha256 ?? Convert.ToHexString(SHA256.HashData(Model)), "MIT"),
        _ => freeBytes);

    [Fact]
    public async Task DownloadsVerifiesAndReportsProgressThenReusesTheVerifiedFile()
    {
        var host = new Host(Model);
        using var manager = Manager(host);
        var progress = new Recorder();

        await manager.PrepareAsync(CancellationToken.None, progress);
        // The second call must reuse the verified file, so Requests stays at 1.
        await manager.PrepareAsync(CancellationToken.None);

        Assert.Equal(1, host.Requests);
        Assert.Equal(WindowsWhisperModelState.Preparing, progress.Reports[0].State);
        // Reports begin with Preparing and end with Ready at full length, and the next line checks
        // that bytes transferred never decrease.
        Assert.Equal(new WindowsWhisperModelProgress(WindowsWhisperModelState.Ready, Model.Length, Model.Length), progress.Reports[^1]);
        Assert.True(progress.Reports.Select(report => report.BytesTransferred).SequenceEqual(progress.Reports.Select(report => report.BytesTransferred).Order()));
        Assert.True(manager.TryGetVerifiedModelPath(out var path));
        Assert.Equal(Model, await File.ReadAllBytesAsync(path));
        // Only the finished model file remains in the directory.
        Assert.Single(Directory.GetFiles(_directory));

        // RemoveAsync deletes the file and returns the state to NotPresent.
        await manager.RemoveAsync();
        Assert.Equal(WindowsWhisperModelState.NotPresent, manager.Status.State);
        Assert.False(manager.TryGetVerifiedModelPath(out _));

        // Disposing during a download lets it finish, and a call queued behind it learns of the disposal.
        var answer = new TaskCompletionSource();
        var disposed = Manager(new Host(Model, answer.Task));
        var running = disposed.PrepareAsync(CancellationToken.None);
        // The second call queues behind the first. Disposing between them lets the running call
        // finish, but the queued call throws ObjectDisposedException.
        var queued = disposed.PrepareAsync(CancellationToken.None);
        disposed.Dispose();
        answer.SetResult();
        await running.WaitAsync(TimeSpan.FromSeconds(10));
        await Assert.ThrowsAsync<ObjectDisposedException>(() => queued.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task WrongHashWrongSizeAndLowDiskAreRefusedAndLeaveNoFile()
    {
        // A hash that cannot match the served bytes leaves the manager Failed, with SHA-256 named
        // in the message.
        using var wrongHash = Manager(new Host(Model), sha256: new string('0', 64));
        var error = await Assert.ThrowsAsync<WindowsWhisperModelException>(() => wrongHash.PrepareAsync(CancellationToken.None));
        Assert.Contains("SHA-256", error.Message);
        Assert.Equal(WindowsWhisperModelState.Failed, wrongHash.Status.State);

        // The host serves 1,000 bytes against an expected 200,000, the message cites
        // Content-Length, and no file is left behind.
        using var truncated = Manager(new Host(Model[..1000]));
        Assert.Contains("Content-Length", (await Assert.ThrowsAsync<WindowsWhisperModelException>(() => truncated.PrepareAsync(CancellationToken.None))).Message);
        Assert.Empty(Directory.GetFiles(_directory));

        var host = new Host(Model);
        // Free space equal to the model's length falls short because DiskHeadroomBytes is also
        // required. This check runs before any request is sent.
        using var lowDisk = Manager(host, freeBytes: Model.Length);
        var disk = await Assert.ThrowsAsync<WindowsWhisperModelInsufficientDiskException>(() => lowDisk.PrepareAsync(CancellationToken.None));
        Assert.Equal(Model.Length + WindowsWhisperModelManager.DiskHeadroomBytes, disk.RequiredBytes);
        Assert.Equal(0, host.Requests);

        var signedIn = new HttpClient(new Host(Model));
        signedIn.DefaultRequestHeaders.Authorization = new("Bearer", "token");
        // A client with a default Authorization header is refused at construction.
        Assert.Throws<ArgumentException>(() => new WindowsWhisperModelManager(signedIn, _directory));
    }
}
