/*
 * Sends each request down one transcription path chosen by the route, and returns the text tagged
 * with the engine that produced it. The cloud-primary path tries the cloud engine first. It
 * decodes locally only when the runtime is supported and the caller's predicate calls the failure
 * retryable, and then tags the result as emergency fallback. The local-with-cloud-fallback path
 * tries local first and turns to the cloud after any failure that is not cancellation. Local-only
 * never calls the cloud. A cancelled token always takes precedence over other failures, so
 * cancellation never becomes a fallback result or a cloud error.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Routes a WAV buffer to exactly one transcript atom.
/// </summary>
public sealed class WindowsTranscriptionRouter
{
    /// <summary>
    /// Both engines are required and fixed at construction; the router holds no other state between
    /// calls.
    /// </summary>
    private readonly IWindowsLocalTranscriptionEngine _localEngine;
    private readonly IWindowsCloudTranscriptionEngine _cloudEngine;

    public WindowsTranscriptionRouter(
        IWindowsLocalTranscriptionEngine localEngine,
        IWindowsCloudTranscriptionEngine cloudEngine)
    {
        ArgumentNullException.ThrowIfNull(localEngine);
        ArgumentNullException.ThrowIfNull(cloudEngine);

        _localEngine = localEngine;
        _cloudEngine = cloudEngine;
    }

    public async Task<WindowsTranscriptionAttemptResult> TranscribeAsync(
        WindowsTranscriptionRoute route,
        bool localRuntimeSupported,
        WindowsCloudTranscriptionRequest request,
        Func<Exception, bool> isRetryableCloudFailure,
        CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);
        ArgumentNullException.ThrowIfNull(isRetryableCloudFailure);
        // A call whose token is already cancelled stops here, before either engine is touched.
        cancellationToken.ThrowIfCancellationRequested();

        switch (route)
        {
        case WindowsTranscriptionRoute.Cloud:
            return await TranscribeCloudPrimaryAsync(
                localRuntimeSupported,
                request,
                isRetryableCloudFailure,
                cancellationToken)
                .ConfigureAwait(false);

        case WindowsTranscriptionRoute.LocalOnly:
            return await TranscribeLocalOnlyAsync(
                localRuntimeSupported,
                request,
                cancellationToken)
                .ConfigureAwait(false);

        case WindowsTranscriptionRoute.LocalWithCloudFallback:
            return await TranscribeLocalWithCloudFallbackAsync(
                localRuntimeSupported,
                request,
                cancellationToken)
                .ConfigureAwait(false);

        // Undefined enum values, such as an integer cast to the route type, are rejected rather
        // than sent down any path.
        default:
            throw new ArgumentOutOfRangeException(
                nameof(route),
                route,
                "Unknown transcription route.");
        }
    }

    private async Task<WindowsTranscriptionAttemptResult> TranscribeCloudPrimaryAsync(
        bool localRuntimeSupported,
        WindowsCloudTranscriptionRequest request,
        Func<Exception, bool> isRetryableCloudFailure,
        CancellationToken cancellationToken)
    {
        try
        {
            var transcript = await _cloudEngine
                .TranscribeAsync(request, cancellationToken)
                .ConfigureAwait(false);
            // A null cloud transcript becomes an empty string, so the cloud path can return empty
            // text, whereas the local path throws on blank output.
            return new WindowsTranscriptionAttemptResult(
                transcript ?? string.Empty,
                WindowsTranscriptionSource.Cloud);
        }
        catch (OperationCanceledException)
        when (cancellationToken.IsCancellationRequested)
        {
            // Only cancellation of this call's token is rethrown unchanged; an
            // OperationCanceledException from any other source falls to the general handler and
            // counts as a cloud failure.
            throw;
        }
        catch (Exception firstException)
        {
            // Cancellation can race with a cloud request. Preserve the
            // cancellation instead of emitting either failure path.
            cancellationToken.ThrowIfCancellationRequested();

            // The original cloud failure is rethrown when there is no local runtime or the
            // predicate calls it non-retryable; for example, a non-retryable error still throws
            // even when the runtime is supported.
            if (!localRuntimeSupported
                || !isRetryableCloudFailure(firstException))
            {
                // ExceptionDispatchInfo rethrows the cloud exception with its original stack
                // trace; the bare throw after it never runs and exists only to satisfy
                // definite-return rules.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo
                    .Capture(firstException)
                    .Throw();
                throw;
            }

            try
            {
                // Calls TranscribeLocalAsync directly because runtime support was already checked;
                // blank local text throws and lands in the catch below.
                var fallbackText = await TranscribeLocalAsync(
                    request.WavAudio,
                    request.Language,
                    cancellationToken)
                    .ConfigureAwait(false);
                return new WindowsTranscriptionAttemptResult(
                    fallbackText,
                    WindowsTranscriptionSource.EmergencyLocalFallback);
            }
            catch (OperationCanceledException)
            when (cancellationToken.IsCancellationRequested)
            {
                throw;
            }
            catch
            {
                // The server transport can report cancellation as an AggregateException
                // rather than OperationCanceledException. Never let cancellation become
                // emergency-fallback provenance; preserve the original cloud failure if
                // cancellation has not won the race.
                cancellationToken.ThrowIfCancellationRequested();
                // Keep the original failure as the cause, but do not claim the
                // individually valid emergency decode path failed.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo
                    .Capture(firstException)
                    .Throw();
                throw;
            }
        }
    }

    private async Task<WindowsTranscriptionAttemptResult>
        TranscribeLocalWithCloudFallbackAsync(
            bool localRuntimeSupported,
            WindowsCloudTranscriptionRequest request,
            CancellationToken cancellationToken)
    {
        try
        {
            // An unsupported runtime throws from TranscribeLocalIfSupportedAsync, so it takes the
            // same cloud path as a failed or blank local decode.
            var localText = await TranscribeLocalIfSupportedAsync(
                localRuntimeSupported,
                request.WavAudio,
                request.Language,
                cancellationToken)
                .ConfigureAwait(false);
            return new WindowsTranscriptionAttemptResult(
                localText,
                WindowsTranscriptionSource.Local);
        }
        catch (OperationCanceledException)
        when (cancellationToken.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            // A local failure that coincides with cancellation surfaces as cancellation instead of
            // starting a cloud request.
            cancellationToken.ThrowIfCancellationRequested();

            // A cloud failure is outside this type's responsibility.
            var cloudText = await _cloudEngine
                .TranscribeAsync(request, cancellationToken)
                .ConfigureAwait(false);
            // Any exception from the cloud call here propagates unchanged, and the local failure
            // is discarded.
            return new WindowsTranscriptionAttemptResult(
                cloudText ?? string.Empty,
                WindowsTranscriptionSource.CloudFallbackFromLocal);
        }
    }

    private async Task<WindowsTranscriptionAttemptResult> TranscribeLocalOnlyAsync(
        bool localRuntimeSupported,
        WindowsCloudTranscriptionRequest request,
        CancellationToken cancellationToken)
    {
        // There is no fallback here: an unsupported runtime or empty local text throws
        // WindowsLocalTranscriptionException to the caller.
        var transcript = await TranscribeLocalIfSupportedAsync(
            localRuntimeSupported,
            request.WavAudio,
            request.Language,
            cancellationToken)
            .ConfigureAwait(false);
        return new WindowsTranscriptionAttemptResult(
            transcript,
            WindowsTranscriptionSource.Local);
    }

    /// <summary>
    /// This method is not async, so the unsupported exception is thrown when it is called; every
    /// caller invokes it inside an async method, so the exception still reaches the caller's catch
    /// or the returned task.
    /// </summary>
    private Task<string> TranscribeLocalIfSupportedAsync(
        bool localRuntimeSupported,
        byte[] wavAudio,
        string language,
        CancellationToken cancellationToken)
    {
        if (!localRuntimeSupported)
        {
            throw WindowsLocalTranscriptionException.Unsupported();
        }

        return TranscribeLocalAsync(wavAudio, language, cancellationToken);
    }

    private async Task<string> TranscribeLocalAsync(
        byte[] wavAudio,
        string language,
        CancellationToken cancellationToken)
    {
        var rawText = await _localEngine
            .TranscribeAsync(wavAudio, language, cancellationToken)
            .ConfigureAwait(false);
        // Trimming makes whitespace-only output count as empty, just like null, and both throw, so
        // every local result is trimmed and non-empty.
        var normalized = rawText?.Trim();
        if (string.IsNullOrEmpty(normalized))
        {
            throw WindowsLocalTranscriptionException.EmptyTranscript();
        }

        return normalized;
    }
}
