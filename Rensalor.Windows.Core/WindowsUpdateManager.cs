/*
 * Reads the updater's feed and signing-key settings from assembly metadata and drives the
 * WinSparkle updater through IWinSparkleNative. WindowsUpdateManager configures and initializes
 * the native side once, and on a channel change tears it down and starts it again. It marshals the
 * native worker-thread callbacks onto the UI thread through IWindowsUpdateUiMarshal. Integer flags
 * changed with Interlocked hold the started, initialized, disposed, shutdown and update-available
 * state, and a generation counter raised on each successful Init lets late results from an earlier
 * initialization be discarded.
 */
using System.Reflection;
using System.Threading;

namespace Rensalor.Windows.Core;

public static class WindowsUpdateBuildMetadata
{
    public const string StableFeedUrlKey = "RensalorWindowsUpdateStableFeedUrl";
    public const string BetaFeedUrlKey = "RensalorWindowsUpdateBetaFeedUrl";
    public const string EdDsaPublicKeyKey = "RensalorWindowsUpdateEdDsaPublicKey";
    /// <summary>
    /// One hour, passed to the native updater as its automatic check interval.
    /// </summary>
    public const int AutomaticCheckIntervalSeconds = 60 * 60;

    /// <summary>
    /// Scans every AssemblyMetadataAttribute by exact, case-sensitive key. A repeated key keeps the
    /// last value enumerated, and an absent key stays null, which makes TryCreate fail.
    /// </summary>
    public static bool TryRead(
        Assembly assembly,
        out WindowsUpdateConfiguration? configuration)
    {
        ArgumentNullException.ThrowIfNull(assembly);
        string? stable = null;
        string? beta = null;
        string? publicKey = null;

        foreach (AssemblyMetadataAttribute metadata in assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
        {
            if (string.Equals(metadata.Key, StableFeedUrlKey, StringComparison.Ordinal))
            {
                stable = metadata.Value;
            }
            else if (string.Equals(metadata.Key, BetaFeedUrlKey, StringComparison.Ordinal))
            {
                beta = metadata.Value;
            }
            else if (string.Equals(metadata.Key, EdDsaPublicKeyKey, StringComparison.Ordinal))
            {
                publicKey = metadata.Value;
            }
        }

        // One malformed value makes the whole configuration unavailable: it
        // must never silently combine two updater trust decisions.
        return WindowsUpdateConfiguration.TryCreate(stable, beta, publicKey, out configuration);
    }
}

public sealed class WindowsUpdateManager : IDisposable
{
    private readonly WindowsUpdateConfiguration? _configuration;
    private readonly IWinSparkleNative? _native;
    private readonly IWindowsUpdateUiMarshal? _ui;
    private readonly Func<WindowsUpdateChannel> _readChannel;
    private readonly Func<bool> _isUpdateSafeIdle;
    private readonly Action _shutdown;
    private readonly WindowsUpdateAppIdentity _identity;
    private readonly string _language;
    private readonly Action<string>? _logFailure;
    private readonly Action? _onUiStateChanged;
    /// <summary>
    /// These flags are ints so Interlocked.Exchange can flip them atomically; 0 means false and 1
    /// means true.
    /// </summary>
    private int _started;
    private int _nativeInitialized;
    /// <summary>
    /// Incremented once per successful Init; each marshaled availability result carries the value
    /// read when its callback fired.
    /// </summary>
    private int _nativeGeneration;
    private int _shutdownRequested;
    private int _hasAvailableUpdate;
    private int _disposed;

    /// <summary>
    /// Configuration, native and ui may be null, which leaves IsEnabled false and makes every start
    /// a no-op. The delegates and all four identity strings are required, and a blank language
    /// becomes en.
    /// </summary>
    public WindowsUpdateManager(
        WindowsUpdateConfiguration? configuration,
        IWinSparkleNative? native,
        IWindowsUpdateUiMarshal? ui,
        Func<WindowsUpdateChannel> readChannel,
        Func<bool> isUpdateSafeIdle,
        Action shutdown,
        WindowsUpdateAppIdentity identity,
        string language,
        Action<string>? logFailure,
        Action? onUiStateChanged = null)
    {
        ArgumentNullException.ThrowIfNull(readChannel);
        ArgumentNullException.ThrowIfNull(isUpdateSafeIdle);
        ArgumentNullException.ThrowIfNull(shutdown);
        ArgumentException.ThrowIfNullOrWhiteSpace(identity.CompanyName);
        ArgumentException.ThrowIfNullOrWhiteSpace(identity.AppName);
        ArgumentException.ThrowIfNullOrWhiteSpace(identity.DisplayVersion);
        ArgumentException.ThrowIfNullOrWhiteSpace(identity.BuildNumber);

        _configuration = configuration;
        _native = native;
        _ui = ui;
        _readChannel = readChannel;
        _isUpdateSafeIdle = isUpdateSafeIdle;
        _shutdown = shutdown;
        _identity = identity;
        _language = string.IsNullOrWhiteSpace(language) ? "en" : language.Trim();
        _logFailure = logFailure;
        _onUiStateChanged = onUiStateChanged;
    }

    public bool IsEnabled => _configuration is not null && _native is not null && _ui is not null;

    public bool NativeInitCompleted => Volatile.Read(ref _nativeInitialized) != 0;

    public bool CanCheckForUpdates => NativeInitCompleted && Volatile.Read(ref _disposed) == 0;

    public bool HasAvailableUpdate => Volatile.Read(ref _hasAvailableUpdate) != 0;

    /// <summary>
    /// Runs at most once until ReconfigureForChannelChange resets _started. The flag is claimed
    /// before any work, so after a rejected key or an exception it stays set and later calls return
    /// without retrying.
    /// </summary>
    public void TryStartPrimary()
    {
        if (!IsEnabled ||
            Volatile.Read(ref _disposed) != 0 ||
            Interlocked.Exchange(ref _started, 1) != 0)
        {
            return;
        }

        IWinSparkleNative? native = _native;
        IWindowsUpdateUiMarshal? ui = _ui;
        WindowsUpdateConfiguration? configuration = _configuration;
        if (native is null || ui is null || configuration is null)
        {
            return;
        }

        try
        {
            // The channel is read only here, so a later channel change takes effect only through
            // ReconfigureForChannelChange.
            Uri feed = WindowsUpdatePolicy.SelectFeed(configuration, _readChannel());
            native.SetAppcastUrl(feed.AbsoluteUri);

            if (!native.SetEdDsaPublicKey(configuration.EdDsaPublicKey))
            {
                LogFailure(new InvalidOperationException("WinSparkle rejected the EdDSA public key."));
                return;
            }

            native.SetAppDetails(
                _identity.CompanyName,
                _identity.AppName,
                _identity.DisplayVersion);
            native.SetAppBuildVersion(_identity.BuildNumber);
            native.SetLang(_language);
            native.SetAutomaticCheckForUpdates(true);
            native.SetUpdateCheckIntervalSeconds(WindowsUpdateBuildMetadata.AutomaticCheckIntervalSeconds);
            native.SetCanShutdownCallback(CanShutdown);
            native.SetShutdownRequestCallback(RequestShutdown);
            native.SetDidFindUpdateCallback(OnDidFindUpdate);
            native.SetDidNotFindUpdateCallback(OnDidNotFindUpdate);
            native.SetUpdateDismissedCallback(OnUpdateDismissed);
            // Every setting and callback is registered before Init.
            native.Init();
            // Readiness is published only after Init returns, so an Init that throws leaves
            // CanCheckForUpdates false. The generation is raised before the readiness flag is set.
            Interlocked.Increment(ref _nativeGeneration);
            Interlocked.Exchange(ref _nativeInitialized, 1);
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    /// <summary>
    /// Clears the availability flag, tears down an initialized native updater, then starts again
    /// with the channel read anew. When nothing was initialized, for example after a failed start,
    /// it goes straight to the restart, which gives that start another attempt.
    /// </summary>
    public void ReconfigureForChannelChange()
    {
        if (Volatile.Read(ref _disposed) != 0 || !IsEnabled) return;

        // A verified result for the previous feed must not survive the native
        // re-initialization. Asynchronous results from that older generation
        // are additionally rejected by SetAvailableUpdate.
        Interlocked.Exchange(ref _hasAvailableUpdate, 0);

        if (Interlocked.Exchange(ref _nativeInitialized, 0) != 0)
        {
            try
            {
                _native?.Cleanup();
            }
            catch (Exception exception)
            {
                // Keep readiness closed if teardown is uncertain. Do not
                // replace WinSparkle state underneath a callback that may still
                // run; the application's final Dispose remains the retry point.
                Interlocked.Exchange(ref _nativeInitialized, 1);
                LogFailure(exception);
                return;
            }
        }

        // _started is reset only once teardown has succeeded or was not needed, so the call below
        // runs the full start again.
        Interlocked.Exchange(ref _started, 0);
        TryStartPrimary();
    }

    public void CheckForUpdates()
    {
        // Ignored until Init has completed and after Dispose; native exceptions are logged, not
        // thrown.
        if (!CanCheckForUpdates) return;
        try
        {
            _native?.CheckUpdateWithUi();
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    public void Dispose()
    {
        // Only the first call does anything. Because _disposed is set first, TryStartPrimary,
        // CheckForUpdates and any queued availability result also return early afterwards.
        if (Interlocked.Exchange(ref _disposed, 1) != 0) return;

        // If startup never initialized WinSparkle, do not poke the native DLL
        // just because the process exits.
        if (Interlocked.Exchange(ref _nativeInitialized, 0) == 0)
        {
            return;
        }

        try
        {
            _native?.Cleanup();
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    /// <summary>
    /// Returns false, refusing the shutdown, when there is no UI marshal or the idle check throws.
    /// </summary>
    private bool CanShutdown()
    {
        try
        {
            // WinSparkle invokes this on its worker thread; the idle decision
            // is made on the UI thread.
            return _ui?.Invoke(IsUpdateSafeIdle) ?? false;
        }
        catch (Exception exception)
        {
            LogFailure(exception);
            return false;
        }
    }

    private bool IsUpdateSafeIdle()
    {
        return _isUpdateSafeIdle();
    }

    /// <summary>
    /// Unlike CanShutdown, which needs a result back from Invoke, this only queues ShutdownOnce and
    /// returns.
    /// </summary>
    private void RequestShutdown()
    {
        try
        {
            _ui?.BeginInvoke(ShutdownOnce);
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    private void ShutdownOnce()
    {
        // Repeated shutdown requests call the shutdown delegate at most once, and the flag stays
        // set even if that call throws.
        if (Interlocked.Exchange(ref _shutdownRequested, 1) != 0) return;
        try
        {
            _shutdown();
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    private void OnDidFindUpdate()
    {
        MarshalAvailability(true);
    }

    private void OnDidNotFindUpdate()
    {
        MarshalAvailability(false);
    }

    /// <summary>
    /// Dismissing the update prompt clears the availability flag, just as a check that finds
    /// nothing does.
    /// </summary>
    private void OnUpdateDismissed()
    {
        MarshalAvailability(false);
    }

    private void MarshalAvailability(bool available)
    {
        int generation;
        try
        {
            // The generation is read when the callback fires, before queuing. A re-initialization
            // that happens while the work waits in the UI queue therefore makes this result stale.
            generation = Volatile.Read(ref _nativeGeneration);
            // Without a UI marshal, the result is applied directly on the calling thread.
            if (_ui is null)
            {
                SetAvailableUpdate(available, generation);
                return;
            }

            _ui.BeginInvoke(() => SetAvailableUpdate(available, generation));
        }
        catch (Exception exception)
        {
            // A dead or saturated UI queue must never accidentally imply an
            // available update. Keep the previous result rather than inventing
            // readiness from an unobserved callback.
            LogFailure(exception);
        }
    }

    private void SetAvailableUpdate(bool available, int generation)
    {
        // Superseded checks can return after a later native generation has
        // already rendered. Drop any marshaled callback that crossed the
        // feed re-initialization boundary.
        if (!CanCheckForUpdates || generation != Volatile.Read(ref _nativeGeneration)) return;

        int desired = available ? 1 : 0;
        // The change callback fires only when the flag actually flips, so two found results in a
        // row notify once.
        if (Interlocked.Exchange(ref _hasAvailableUpdate, desired) == desired) return;

        try
        {
            _onUiStateChanged?.Invoke();
        }
        catch (Exception exception)
        {
            LogFailure(exception);
        }
    }

    private void LogFailure(Exception exception)
    {
        try
        {
            // The logger receives the full exception text, including the stack trace; a null
            // logger drops it.
            _logFailure?.Invoke(exception.ToString());
        }
        catch
        {
            // Diagnostics must never turn an update failure into a crash.
        }
    }
}

/// <summary>
/// The default value of this struct has null strings, which the manager's constructor rejects.
/// </summary>
public readonly record struct WindowsUpdateAppIdentity(
    string CompanyName,
    string AppName,
    string DisplayVersion,
    string BuildNumber);
