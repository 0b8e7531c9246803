/*
 * Drives the update manager against a recording fake of the native update framework and an inline
 * UI-thread marshal. Feed URLs and the public key come from assembly metadata on this test
 * assembly. The first test checks the exact order of setup calls, the update-found and shutdown
 * callbacks, and a channel switch that tears the framework down and points it at the other feed.
 * The second test checks that bad configurations are refused. It also checks that a missing
 * configuration or a refused key leaves checking unavailable, and that an unknown channel name
 * parses as Stable.
 */
using System.Reflection;
using Rensalor.Windows.Core;

[assembly: AssemblyMetadata(WindowsUpdateBuildMetadata.StableFeedUrlKey, "https://updates.example/stable.xml")]
[assembly: AssemblyMetadata(WindowsUpdateBuildMetadata.BetaFeedUrlKey, "https://updates.example/beta.xml")]
[assembly: AssemblyMetadata(WindowsUpdateBuildMetadata.EdDsaPublicKeyKey, "AQIDBAUGBwgJCgsMDQ4PEBESExQVFhcYGRobHB0eHyA=")]

namespace Rensalor.Windows.Tests.Core;

public class UpdateTests
{
    /// <summary>The update framework as the app hands it in; records what it is told.</summary>
    private sealed class Sparkle : IWinSparkleNative
    {
        /// <summary>
        /// Setup calls are recorded as text in call order, and the first test compares that list
        /// exactly.
        /// </summary>
        public List<string> Calls { get; } = [];
        /// <summary>
        /// Callbacks are stored instead of recorded, so the test can fire them as the framework
        /// would.
        /// </summary>
        public Func<bool>? CanShutdown { get; private set; }
        public Action? ShutdownRequested { get; private set; }
        public Action? FoundUpdate { get; private set; }
        public Action? FoundNothing { get; private set; }
        /// <summary>
        /// When false, the key setter reports rejection, which must stop startup before Init.
        /// </summary>
        public bool AcceptKey { get; init; } = true;

        public void SetAppcastUrl(string url) => Calls.Add("feed " + url);
        public bool SetEdDsaPublicKey(string publicKey) { Calls.Add("key"); return AcceptKey; }
        public void SetAppDetails(string companyName, string appName, string appVersion) => Calls.Add($"app {companyName} {appName} {appVersion}");
        public void SetAppBuildVersion(string build) => Calls.Add("build " + build);
        public void SetLang(string language) => Calls.Add("lang " + language);
        public void SetAutomaticCheckForUpdates(bool enabled) => Calls.Add("auto " + enabled);
        public void SetUpdateCheckIntervalSeconds(int seconds) => Calls.Add("interval " + seconds);
        public void SetCanShutdownCallback(Func<bool> callback) => CanShutdown = callback;
        public void SetShutdownRequestCallback(Action callback) => ShutdownRequested = callback;
        public void SetDidFindUpdateCallback(Action callback) => FoundUpdate = callback;
        public void SetDidNotFindUpdateCallback(Action callback) => FoundNothing = callback;
        /// <summary>
        /// The dismissed callback is accepted and dropped; no test fires it.
        /// </summary>
        public void SetUpdateDismissedCallback(Action callback) { }
        public void CheckUpdateWithUi() => Calls.Add("check");
        public void Init() => Calls.Add("init");
        public void Cleanup() => Calls.Add("cleanup");
    }

    /// <summary>The UI thread, run inline.</summary>
    private sealed class Inline : IWindowsUpdateUiMarshal
    {
        /// <summary>
        /// Callbacks run synchronously, so assertions can follow each fired callback directly with
        /// no dispatcher.
        /// </summary>
        public bool Invoke(Func<bool> callback) => callback();
        public void BeginInvoke(Action callback) => callback();
    }

    /// <summary>
    /// The last two values reappear as "app … 1.4.0" and "build 140" in the recorded calls.
    /// </summary>
    private static readonly WindowsUpdateAppIdentity App = new("Rensalor", "Rensalor", "1.4.0", "140");

    [Fact]
    public void UpdaterStartsOnTheChannelsFeedAndReportsAvailableUpdates()
    {
        Assert.True(WindowsUpdateBuildMetadata.TryRead(typeof(UpdateTests).Assembly, out var configuration));
        var channel = WindowsUpdateChannel.Stable;
        var busy = true;
        var shutdowns = 0;
        var uiChanges = 0;
        var sparkle = new Sparkle();
        // channel and busy are captured locals, so the test can change them mid-run. The shutdown
        // and final lambdas count calls, and the padded " de " must be trimmed to "lang de".
        using var updates = new WindowsUpdateManager(configuration, sparkle, new Inline(), () => channel, () => !busy, () => shutdowns++, App, " de ", null, () => uiChanges++);

        updates.TryStartPrimary();
        updates.CheckForUpdates();
        // Feed and key come before the app details and Init, the interval is 3600 seconds, and the
        // check happens only after Init.
        Assert.Equal(["feed https://updates.example/stable.xml", "key", "app Rensalor Rensalor 1.4.0", "build 140", "lang de", "auto True", "interval 3600", "init", "check"], sparkle.Calls);

        sparkle.FoundUpdate!();
        Assert.True(updates.HasAvailableUpdate);
        // While busy is true the can-shutdown callback refuses; once busy clears it allows
        // shutdown.
        Assert.False(sparkle.CanShutdown!());
        busy = false;
        Assert.True(sparkle.CanShutdown());
        sparkle.ShutdownRequested!();
        // A second shutdown request is ignored, so the count stays at 1.
        sparkle.ShutdownRequested();
        Assert.Equal(1, shutdowns);

        channel = WindowsUpdateChannel.Beta;
        // Reconfiguring clears the found-update flag and raises exactly one UI change.
        updates.ReconfigureForChannelChange();
        Assert.False(updates.HasAvailableUpdate);
        Assert.Equal(1, uiChanges);
        // SkipWhile drops every call before cleanup, so the beta feed must be set after the
        // framework is torn down.
        Assert.Contains("feed https://updates.example/beta.xml", sparkle.Calls.SkipWhile(call => call != "cleanup"));
    }

    [Fact]
    public void UpdaterStaysOffWithoutFeedsOrWhenTheKeyIsRefused()
    {
        // An http feed is refused.
        Assert.False(WindowsUpdateConfiguration.TryCreate("http://insecure.example/a.xml", "https://b.example/b.xml", Convert.ToBase64String(new byte[32]), out _));
        // Feeds that differ only in host case count as the same feed and are refused.
        Assert.False(WindowsUpdateConfiguration.TryCreate("https://same.example/a.xml", "https://SAME.example/a.xml", Convert.ToBase64String(new byte[32]), out _));
        // A 16-byte key is refused.
        Assert.False(WindowsUpdateConfiguration.TryCreate("https://a.example/a.xml", "https://b.example/b.xml", Convert.ToBase64String(new byte[16]), out _));

        // With no configuration, TryStartPrimary leaves the manager unable to check.
        var disabled = new WindowsUpdateManager(null, new Sparkle(), new Inline(), () => WindowsUpdateChannel.Stable, () => true, () => { }, App, "en", null);
        disabled.TryStartPrimary();
        Assert.False(disabled.CanCheckForUpdates);

        WindowsUpdateBuildMetadata.TryRead(typeof(UpdateTests).Assembly, out var configuration);
        var failures = new List<string>();
        var refusing = new Sparkle { AcceptKey = false };
        var manager = new WindowsUpdateManager(configuration, refusing, new Inline(), () => WindowsUpdateChannel.Stable, () => true, () => { }, App, "en", failures.Add);
        manager.TryStartPrimary();
        Assert.False(manager.CanCheckForUpdates);
        // The refusal is reported once through the failure callback, and its message names EdDSA.
        Assert.Contains("EdDSA", Assert.Single(failures));
        // Init is never reached after the key is refused.
        Assert.DoesNotContain("init", refusing.Calls);
        // Unknown channel names fall back to Stable.
        Assert.Equal(WindowsUpdateChannel.Stable, WindowsUpdatePolicy.Parse("nightly"));
    }
}
