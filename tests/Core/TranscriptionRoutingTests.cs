/*
 * Exercises the router that chooses between a local and a cloud transcription engine for each
 * route and reports which engine produced the text. One fake engine serves as either kind and
 * counts its calls, so tests can see which engines were reached. Blank local output counts as a
 * failure. A cloud failure falls back to local only when the caller's predicate calls it retryable
 * and local transcription is supported.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TranscriptionRoutingTests
{
    /// <summary>
    /// A single reply function serves both engine interfaces, with a call counter. A throwing reply
    /// makes the TranscribeAsync call itself throw.
    /// </summary>
    private sealed class Engine : IWindowsCloudTranscriptionEngine, IWindowsLocalTranscriptionEngine
    {
        public Func<string>? Reply { get; init; }
        public int Calls { get; private set; }

        public Task<string> TranscribeAsync(WindowsCloudTranscriptionRequest request, CancellationToken cancellationToken) => Run();

        public Task<string> TranscribeAsync(byte[] wavAudio, string language, CancellationToken cancellationToken) => Run();

        private Task<string> Run()
        {
            Calls++;
            return Task.FromResult(Reply!());
        }
    }

    /// <summary>
    /// One fixed request is shared by every route, and the fake engine never reads its fields.
    /// </summary>
    private static readonly WindowsCloudTranscriptionRequest Request = new([1, 2, 3], "en", "", TimeSpan.FromSeconds(1), "key-1");

    /// <summary>
    /// The retryable flag becomes a predicate that ignores the exception and gives the same answer
    /// for every failure.
    /// </summary>
    private static Task<WindowsTranscriptionAttemptResult> Route(
        Engine local, Engine cloud, WindowsTranscriptionRoute route, bool localSupported, bool retryable = true) =>
        new WindowsTranscriptionRouter(local, cloud).TranscribeAsync(route, localSupported, Request, _ => retryable, CancellationToken.None);

    [Fact]
    public async Task EachRouteReportsTheEngineThatProducedTheText()
    {
        var local = new Engine { Reply = () => "  local text " };
        var cloud = new Engine { Reply = () => "cloud text" };

        Assert.Equal(new("cloud text", WindowsTranscriptionSource.Cloud), await Route(local, cloud, WindowsTranscriptionRoute.Cloud, true));
        // Local text is trimmed before it is returned.
        Assert.Equal(new("local text", WindowsTranscriptionSource.Local), await Route(local, cloud, WindowsTranscriptionRoute.LocalOnly, true));
        Assert.Equal(new("local text", WindowsTranscriptionSource.Local), await Route(local, cloud, WindowsTranscriptionRoute.LocalWithCloudFallback, true));
        // Only the Cloud route reached the cloud engine, because the fallback route stopped at the
        // successful local reply.
        Assert.Equal(1, cloud.Calls);
    }

    [Fact]
    public async Task LocalFailuresFallBackToCloudOnlyOnTheFallbackRoute()
    {
        var blankLocal = new Engine { Reply = () => "   " };
        var cloud = new Engine { Reply = () => "cloud text" };

        var fallback = await Route(blankLocal, cloud, WindowsTranscriptionRoute.LocalWithCloudFallback, true);
        Assert.Equal(WindowsTranscriptionSource.CloudFallbackFromLocal, fallback.Source);
        await Assert.ThrowsAsync<WindowsLocalTranscriptionException>(() => Route(blankLocal, cloud, WindowsTranscriptionRoute.LocalOnly, true));
        // LocalOnly never falls back, and with local support off it throws before calling the
        // engine.
        await Assert.ThrowsAsync<WindowsLocalTranscriptionException>(() => Route(blankLocal, cloud, WindowsTranscriptionRoute.LocalOnly, false));
        // The two calls are the fallback run and the first LocalOnly run.
        Assert.Equal(2, blankLocal.Calls);
    }

    [Fact]
    public async Task RetryableCloudFailureUsesEmergencyLocalFallbackAndSkipsLaterProcessing()
    {
        var local = new Engine { Reply = () => "local text" };
        var failingCloud = new Engine { Reply = () => throw new HttpRequestException("offline") };

        var result = await Route(local, failingCloud, WindowsTranscriptionRoute.Cloud, true);
        Assert.Equal(WindowsTranscriptionSource.EmergencyLocalFallback, result.Source);

        // After the emergency fallback, the raw local text is delivered and cleanup, translation
        // and voice analysis are skipped.
        var plan = WindowsEmergencyLocalDeliveryPlan.From(new WindowsRecordingLocalDeliveryState(UsedEmergencyLocalFallback: true));
        Assert.True(plan.DeliverRawText && plan.SkipCleanupAndTranslation && plan.SkipVoiceAnalysis);
        // Audio already transcribed by the emergency fallback is not queued for a later cloud
        // attempt.
        Assert.False(WindowsOfflineAudioQueuePolicy.ShouldEnqueue(WindowsTranscriptionRoute.Cloud, usedEmergencyLocalFallback: true));
        Assert.True(WindowsOfflineAudioQueuePolicy.ShouldEnqueue(WindowsTranscriptionRoute.Cloud, usedEmergencyLocalFallback: false));

        // If the error is not retryable, or local support is off, the cloud error passes through
        // unchanged.
        await Assert.ThrowsAsync<HttpRequestException>(() => Route(local, failingCloud, WindowsTranscriptionRoute.Cloud, true, retryable: false));
        await Assert.ThrowsAsync<HttpRequestException>(() => Route(local, failingCloud, WindowsTranscriptionRoute.Cloud, false));
    }
}
