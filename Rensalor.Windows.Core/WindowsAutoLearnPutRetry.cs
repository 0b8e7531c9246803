using System.Net.Http;

namespace Rensalor.Windows.Core;

/// <summary>
/// Pure bounded-retry policy for automatic dictionary saves. It intentionally
/// classifies only transport/cancellation failures; authentication, validation,
/// and server rejections must fail without replaying.
/// </summary>
public static class WindowsAutoLearnPutRetry
{
    public const int MaxAttempts = 3;

    public static bool ShouldRetry(
        Exception exception,
        int failedAttemptIndex,
        bool cancellationRequested)
    {
        ArgumentNullException.ThrowIfNull(exception);
        // Index is zero-based, so with three attempts only indexes 0 and 1 may retry; the failure
        // at index 2 is final.
        if (cancellationRequested || failedAttemptIndex < 0 || failedAttemptIndex >= MaxAttempts - 1)
        {
            return false;
        }

        return IsTransientTransport(exception);
    }

    /// <summary>
    /// Exponential backoff: index 0 waits 1 second, index 1 waits 2 seconds; any other index gets
    /// zero because no retry follows.
    /// </summary>
    public static TimeSpan DelayBeforeRetry(int failedAttemptIndex)
        => failedAttemptIndex is >= 0 and < MaxAttempts - 1
            ? TimeSpan.FromSeconds(1 << failedAttemptIndex)
            : TimeSpan.Zero;

    public static bool IsTransientTransport(Exception exception)
    {
        ArgumentNullException.ThrowIfNull(exception);
        // TaskCanceledException counts as transient here, but an explicit cancellation request is
        // already refused in ShouldRetry before this check.
        return exception is TimeoutException
            or HttpRequestException
            or TaskCanceledException;
    }
}
