/*
 * Pins one model file by name, exact size, SHA-256 and HTTPS source, and keeps a single verified
 * copy of it in a local directory. A file already on disk is accepted only if its length and full
 * hash match. Otherwise PrepareAsync checks free space, streams the download into a uniquely named
 * temporary file while counting and hashing it, then moves that file over the target and hashes it
 * again. PrepareAsync and RemoveAsync are serialized by one semaphore. Status is a single snapshot
 * guarded by a lock and mirrored to an optional IProgress. Dispose marks the manager disposed and
 * disposes the semaphore only if no call holds it.
 */
using System.Globalization;
using System.Net.Http.Headers;
using System.Security.Cryptography;

namespace Rensalor.Windows.Core;

/// <summary>
/// Manifest for the fixed Windows Whisper small q5_1 model.
/// </summary>
public sealed class WindowsWhisperModelManifest
{
    /// <summary>Model file name.</summary>
    public const string FileName = "ggml-small-q5_1.bin";

    /// <summary>Exact byte length of the model file.</summary>
    public const long ByteLength = 190_085_487;

    /// <summary>Lowercase SHA-256 of the model file.</summary>
    public const string Sha256Hex = "ae85e4a935d7a567bd102fe55afc16bb595bdb618e11b2fc7591bc08120411bb";

    /// <summary>Model license.</summary>
    public const string License = "MIT";

    /// <summary>Exact pinned model download endpoint.</summary>
    public const string SourceUrl = "https://huggingface.co/ggerganov/whisper.cpp/resolve/c521a4b02f422512d734391fdf08bb08c0862f68/ggml-small-q5_1.bin?download=true";

    /// <summary>Exact pinned model download endpoint.</summary>
    public static Uri SourceUri { get; } = new Uri(SourceUrl, UriKind.Absolute);

    /// <summary>Fixed production manifest.</summary>
    public static WindowsWhisperModelManifest Production { get; } = new(
        FileName,
        SourceUri,
        ByteLength,
        Sha256Hex,
        License);

    /// <summary>
    /// Because the constructor is internal, the only manifests outside the assembly are those it
    /// exposes, such as Production.
    /// </summary>
    internal WindowsWhisperModelManifest(string fileName, Uri sourceUri, long byteLength, string sha256Hex, string license)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);
        ArgumentNullException.ThrowIfNull(sourceUri);
        ArgumentException.ThrowIfNullOrWhiteSpace(sha256Hex);
        ArgumentException.ThrowIfNullOrWhiteSpace(license);
        // Rejecting separators, invalid characters and "."/".." keeps Path.Combine(directory,
        // fileName) inside the models directory.
        if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
            fileName.Contains(Path.DirectorySeparatorChar) ||
            fileName.Contains(Path.AltDirectorySeparatorChar) ||
            fileName is "." or "..")
        {
            throw new ArgumentException("Model file name must be a plain file name.", nameof(fileName));
        }
        if (!sourceUri.IsAbsoluteUri ||
            !string.Equals(sourceUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) ||
            string.IsNullOrWhiteSpace(sourceUri.Host))
        {
            throw new ArgumentException("Model source must be an absolute HTTPS URI.", nameof(sourceUri));
        }
        if (byteLength <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(byteLength), "Model byte length must be positive.");
        }
        // Either letter case passes this check, and every later hash comparison ignores case.
        if (sha256Hex.Length != 64 || !sha256Hex.All(IsHexDigit))
        {
            throw new ArgumentException("Model SHA-256 must be 64 hexadecimal characters.", nameof(sha256Hex));
        }

        FileNameValue = fileName;
        Source = sourceUri;
        Bytes = byteLength;
        Sha256 = sha256Hex;
        ModelLicense = license;
    }

    /// <summary>Local file name.</summary>
    public string FileNameValue { get; }

    /// <summary>Absolute HTTPS source URI.</summary>
    public Uri Source { get; }

    /// <summary>Exact byte length.</summary>
    public long Bytes { get; }

    /// <summary>Lowercase expected SHA-256.</summary>
    public string Sha256 { get; }

    /// <summary>License name.</summary>
    public string ModelLicense { get; }

    private static bool IsHexDigit(char value)
        => value is (>= '0' and <= '9') or (>= 'a' and <= 'f') or (>= 'A' and <= 'F');
}

public sealed class WindowsWhisperModelManager : IDisposable
{
    /// <summary>Additional disk that must remain after the model file is written.</summary>
    public const long DiskHeadroomBytes = 1_048_576;

    /// <summary>
    /// One value sizes both the file stream buffers and the download read buffer.
    /// </summary>
    private const int CopyBufferSize = 81_920;

    /// <summary>
    /// Default private model directory under Local AppData.
    /// </summary>
    public static string DefaultStorageDirectory { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "Rensalor",
        "models",
        "whisper");

    private readonly HttpClient _httpClient;
    /// <summary>
    /// Held for the whole of PrepareAsync or RemoveAsync, so a download, promotion and removal
    /// never overlap with each other.
    /// </summary>
    private readonly SemaphoreSlim _prepareGate = new(1, 1);
    private readonly object _statusLock = new();
    private readonly string _directory;
    private readonly WindowsWhisperModelManifest _manifest;
    /// <summary>
    /// Injectable free-space probe. The default creates the directory, then reads free space for
    /// the drive that holds it.
    /// </summary>
    private readonly Func<string, long> _getAvailableFreeBytes;

    private WindowsWhisperModelProgress _progress;
    /// <summary>
    /// An int rather than a bool so that Interlocked.Exchange and Volatile.Read can be used on it.
    /// </summary>
    private int _disposed;

    /// <summary>
    /// Creates a manager for the fixed production model.
    /// </summary>
    public WindowsWhisperModelManager(
        HttpClient httpClient,
        string modelsDirectory,
        Func<string, long>? getAvailableFreeBytes = null)
        : this(httpClient, modelsDirectory, WindowsWhisperModelManifest.Production, getAvailableFreeBytes)
    {
    }

    internal WindowsWhisperModelManager(
        HttpClient httpClient,
        string modelsDirectory,
        WindowsWhisperModelManifest manifest,
        Func<string, long>? getAvailableFreeBytes = null)
    {
        ArgumentNullException.ThrowIfNull(httpClient);
        ArgumentException.ThrowIfNullOrWhiteSpace(modelsDirectory);
        ArgumentNullException.ThrowIfNull(manifest);
        RejectAuthorizedHttpClient(httpClient);
        _httpClient = httpClient;
        // Resolved once so that a later change of the current directory cannot move TargetPath.
        _directory = Path.GetFullPath(modelsDirectory);
        _manifest = manifest;
        _getAvailableFreeBytes = getAvailableFreeBytes ?? GetDriveAvailableFreeBytes;
        TargetPath = Path.Combine(_directory, _manifest.FileNameValue);
        // Starts as NotPresent whatever is on disk; only a verify or prepare call updates it.
        _progress = new WindowsWhisperModelProgress(WindowsWhisperModelState.NotPresent, 0, _manifest.Bytes);
    }

    /// <summary>
    /// Final required free bytes for the model plus headroom.
    /// </summary>
    public static long RequiredFreeBytesFor(long modelBytes)
    {
        if (modelBytes <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(modelBytes), "Model byte length must be positive.");
        }
        // The checked addition throws OverflowException rather than wrapping. Example: 190,085,487
        // + 1,048,576 = 191,134,063 bytes required.
        return checked(modelBytes + DiskHeadroomBytes);
    }
    /// <summary>
    /// Final local model path.
    /// </summary>
    public string TargetPath { get; }

    /// <summary>
    /// Latest observable state.
    /// </summary>
    public WindowsWhisperModelProgress Status
    {
        get
        {
            lock (_statusLock)
            {
                return _progress;
            }
        }
    }

    /// <summary>
    /// Returns the model only if the existing file passes full size and SHA-256 verification.
    /// </summary>
    public bool TryGetVerifiedModelPath(out string path)
    {
        ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);
        // Runs without the gate and rehashes the whole file on every call. On failure it
        // downgrades only a Ready status, so Preparing or Failed statuses are left as they are.
        if (TryVerifyExisting())
        {
            SetStatus(WindowsWhisperModelState.Ready, _manifest.Bytes, error: null);
            path = TargetPath;
            return true;
        }
        if (Status.State == WindowsWhisperModelState.Ready)
        {
            SetStatus(WindowsWhisperModelState.NotPresent, 0, error: null);
        }
        path = string.Empty;
        return false;
    }

    /// <summary>
    /// Verifies an existing model or downloads, verifies, and atomically promotes a new one.
    /// </summary>
    public async Task PrepareAsync(
        CancellationToken cancellationToken,
        IProgress<WindowsWhisperModelProgress>? progress = null)
    {
        ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);
        cancellationToken.ThrowIfCancellationRequested();
        // The wait sits before the try block, so a wait that is cancelled or throws never reaches
        // the finally block that releases the gate.
        await _prepareGate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // Checked again because Dispose may have run while this call was waiting for the gate.
            ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);
            if (TryVerifyExisting())
            {
                Report(progress, WindowsWhisperModelState.Ready, _manifest.Bytes);
                return;
            }

            // Free space is checked before any network traffic. The size of a file already at the
            // target is not subtracted.
            long requiredFree = RequiredFreeBytesFor(_manifest.Bytes);
            long available = _getAvailableFreeBytes(_directory);
            if (available < requiredFree)
            {
                var insufficient = new WindowsWhisperModelInsufficientDiskException(requiredFree, available);
                // The status is set to Failed here. The exception filter below excludes this type,
                // so it is not reported a second time.
                Report(progress, WindowsWhisperModelState.Failed, 0, insufficient.Message);
                throw insufficient;
            }

            Directory.CreateDirectory(_directory);
            Report(progress, WindowsWhisperModelState.Preparing, 0);
            // The leading dot and a random 32-hex-digit GUID give each attempt its own temporary
            // file. That matters because the download opens it with FileMode.CreateNew.
            string downloadPath = Path.Combine(
                _directory,
                $".{_manifest.FileNameValue}.{Guid.NewGuid():N}.download");
            try
            {
                await DownloadAndVerifyAsync(downloadPath, progress, cancellationToken).ConfigureAwait(false);
                // Overwriting replaces any unverified file at the target. Emptying downloadPath
                // afterwards makes TryDelete skip it, because the file now lives at TargetPath.
                File.Move(downloadPath, TargetPath, overwrite: true);
                downloadPath = string.Empty;
            }
            catch
            {
                // The temporary file is removed on any failure, including cancellation, and the
                // exception continues to the outer handlers.
                TryDelete(downloadPath);
                throw;
            }
            // The promoted file is hashed again; if it fails, the target is deleted so that no
            // unverified model stays in place.
            if (!TryVerifyExisting())
            {
                TryDelete(TargetPath);
                throw new WindowsWhisperModelException("The Whisper model failed verification after atomic promotion.");
            }
            Report(progress, WindowsWhisperModelState.Ready, _manifest.Bytes);
        }
        catch (OperationCanceledException)
        {
            // If a valid model is still present after cancellation, its status is left as it was;
            // otherwise it is reported as NotPresent.
            if (!TryVerifyExisting())
            {
                Report(progress, WindowsWhisperModelState.NotPresent, 0);
            }
            throw;
        }
        catch (Exception exception) when (exception is not WindowsWhisperModelInsufficientDiskException)
        {
            // Reports the byte count from the last status snapshot, so progress shows how far the
            // download got.
            Report(progress, WindowsWhisperModelState.Failed, Status.BytesTransferred, exception.Message);
            throw;
        }
        finally
        {
            _prepareGate.Release();
        }
    }

    /// <summary>
    /// Removes the final model file and in-memory verified-path state.
    /// </summary>
    public async Task RemoveAsync(CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);
        await _prepareGate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // File.Delete does not throw for a missing file. A missing directory raises
            // DirectoryNotFoundException, which the IOException filter below catches.
            File.Delete(TargetPath);
            Report(progress: null, WindowsWhisperModelState.NotPresent, 0);
        }
        catch (Exception exception)
            when (exception is IOException or UnauthorizedAccessException)
        {
            // A failed delete counts as success when the file is gone anyway.
            if (!File.Exists(TargetPath))
            {
                Report(progress: null, WindowsWhisperModelState.NotPresent, 0);
                return;
            }
            Report(progress: null, WindowsWhisperModelState.Failed, 0, exception.Message);
            throw new WindowsWhisperModelException("The Whisper model file could not be removed.", exception);
        }
        finally
        {
            _prepareGate.Release();
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Only the first call disposes the gate, and only while no call holds it: a running call
        // still releases it, and a queued one still gets its turn.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
        {
            return;
        }
        if (_prepareGate.Wait(0))
        {
            _prepareGate.Dispose();
        }
    }

    private async Task DownloadAndVerifyAsync(
        string downloadPath,
        IProgress<WindowsWhisperModelProgress>? progress,
        CancellationToken cancellationToken)
    {
        // Checked again here because DefaultRequestHeaders may have been changed since
        // construction.
        RejectAuthorizedHttpClient(_httpClient);
        using HttpRequestMessage request = new(HttpMethod.Get, _manifest.Source);
        using HttpResponseMessage response = await _httpClient.SendAsync(
            request,
            HttpCompletionOption.ResponseHeadersRead,
            cancellationToken).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode)
        {
            throw new WindowsWhisperModelException(
                "Whisper model download failed with HTTP " +
                ((int)response.StatusCode).ToString(CultureInfo.InvariantCulture) + ".");
        }
        long? declaredLength = response.Content.Headers.ContentLength;
        // Content-Length is compared only when the server sends one. Without it, the byte count in
        // the loop is the only size check.
        if (declaredLength is { } declared && declared != _manifest.Bytes)
        {
            throw new WindowsWhisperModelException(
                "Whisper model download Content-Length was " + declared.ToString(CultureInfo.InvariantCulture) +
                " bytes, expected " + _manifest.Bytes.ToString(CultureInfo.InvariantCulture) + ".");
        }

        // The await using declarations close both streams when this method returns, which is
        // before the caller's File.Move.
        await using FileStream destination = new(
            downloadPath,
            FileMode.CreateNew,
            FileAccess.Write,
            FileShare.None,
            CopyBufferSize,
            FileOptions.SequentialScan | FileOptions.Asynchronous);
        await using Stream source = await response.Content
            .ReadAsStreamAsync(cancellationToken)
            .ConfigureAwait(false);
        using IncrementalHash hasher = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        byte[] buffer = new byte[CopyBufferSize];
        long total = 0;
        while (true)
        {
            cancellationToken.ThrowIfCancellationRequested();
            int bytesRead = await source.ReadAsync(buffer.AsMemory(), cancellationToken)
                .ConfigureAwait(false);
            if (bytesRead == 0)
            {
                break;
            }
            total += bytesRead;
            // Stops as soon as the running total passes the expected size, before the extra bytes
            // are hashed or written.
            if (total > _manifest.Bytes)
            {
                throw new WindowsWhisperModelException(
                    "Whisper model download exceeded " + _manifest.Bytes.ToString(CultureInfo.InvariantCulture) +
                    " bytes.");
            }
            hasher.AppendData(buffer.AsSpan(0, bytesRead));
            await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken)
                .ConfigureAwait(false);
            // Progress is reported once per buffer read.
            Report(progress, WindowsWhisperModelState.Preparing, total);
        }
        // Flushed before the length and hash checks, so a failure reported after this point is not
        // caused by unwritten data.
        await destination.FlushAsync(cancellationToken).ConfigureAwait(false);
        if (total != _manifest.Bytes)
        {
            throw new WindowsWhisperModelException(
                "Whisper model download actual length was " + total.ToString(CultureInfo.InvariantCulture) +
                " bytes, expected " + _manifest.Bytes.ToString(CultureInfo.InvariantCulture) + ".");
        }
        // Convert.ToHexString returns uppercase, so the comparison ignores case.
        string hash = Convert.ToHexString(hasher.GetHashAndReset());
        if (!hash.Equals(_manifest.Sha256, StringComparison.OrdinalIgnoreCase))
        {
            throw new WindowsWhisperModelException(
                "Whisper model SHA-256 was " + hash.ToLowerInvariant() + ", expected " + _manifest.Sha256 + ".");
        }
    }

    private bool TryVerifyExisting()
    {
        return TryVerifyFile(TargetPath);
    }

    private bool TryVerifyFile(string path)
    {
        try
        {
            var info = new FileInfo(path);
            // The cheap length check comes first and avoids hashing a file of the wrong size.
            if (!info.Exists || info.Length != _manifest.Bytes)
            {
                return false;
            }
            using var stream = new FileStream(
                path,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read,
                CopyBufferSize,
                FileOptions.SequentialScan);
            string hash = Convert.ToHexString(SHA256.HashData(stream));
            return hash.Equals(_manifest.Sha256, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception exception)
            when (exception is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    private void Report(
        IProgress<WindowsWhisperModelProgress>? progress,
        WindowsWhisperModelState state,
        long bytesTransferred,
        string? error = null)
    {
        // The status snapshot is stored before the callback runs, so Status already holds the
        // reported value.
        WindowsWhisperModelProgress value = SetStatus(state, bytesTransferred, error);
        progress?.Report(value);
    }

    private WindowsWhisperModelProgress SetStatus(
        WindowsWhisperModelState state,
        long bytesTransferred,
        string? error)
    {
        // Every snapshot carries the manifest size as its total, and the snapshot is built outside
        // the lock.
        WindowsWhisperModelProgress value = new(state, bytesTransferred, _manifest.Bytes, error);
        lock (_statusLock)
        {
            _progress = value;
        }
        return value;
    }

    private static void RejectAuthorizedHttpClient(HttpClient httpClient)
    {
        // Checks both the typed Authorization property and a raw header added by name.
        if (httpClient.DefaultRequestHeaders.Authorization is not null ||
            httpClient.DefaultRequestHeaders.Contains("Authorization"))
        {
            throw new ArgumentException(
                "Whisper model download HttpClient must not carry a default Authorization header.",
                nameof(httpClient));
        }
    }

    private static long GetDriveAvailableFreeBytes(string directory)
    {
        Directory.CreateDirectory(directory);
        // Free space is read for the root of the full path, that is, the volume that holds the
        // models directory.
        string? root = Path.GetPathRoot(Path.GetFullPath(directory));
        if (string.IsNullOrEmpty(root))
        {
            throw new WindowsWhisperModelException("Could not determine the disk volume for the Whisper model directory.");
        }
        return new DriveInfo(root).AvailableFreeSpace;
    }

    private static void TryDelete(string path)
    {
        // Empty paths are skipped, which is how PrepareAsync marks a temporary file that has
        // already been moved.
        if (string.IsNullOrWhiteSpace(path))
        {
            return;
        }
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}
