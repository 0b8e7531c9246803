/*
 * Turns a stream of connectivity readings into one-shot tray balloon notices. Observe reports only
 * transitions between connected and disconnected, and TryGetBalloon maps a notice to a message key
 * and display time. Once Stop has been called, Observe returns None on every call.
 */
using System.Globalization;

namespace Rensalor.Windows.Core;

public sealed class WindowsNetworkAvailabilityFeedback
{
    public const int OfflineTimeoutMilliseconds = 6000;
    public const int BackOnlineTimeoutMilliseconds = 3000;

    /// <summary>
    /// Starts true, so a first reading of disconnected yields Offline while a first connected
    /// reading yields nothing.
    /// </summary>
    private bool _wasConnected = true;
    private bool _stopped;

    public WindowsNetworkAvailabilityNotice Observe(bool isConnected)
    {
        if (_stopped)
            return WindowsNetworkAvailabilityNotice.None;

        if (!isConnected && _wasConnected)
        {
            _wasConnected = false;
            return WindowsNetworkAvailabilityNotice.Offline;
        }

        if (isConnected && !_wasConnected)
        {
            _wasConnected = true;
            return WindowsNetworkAvailabilityNotice.BackOnline;
        }

        // Repeated readings with no change fall through here and produce no notice.
        _wasConnected = isConnected;
        return WindowsNetworkAvailabilityNotice.None;
    }

    /// <summary>
    /// Stopping is one-way; nothing in this class clears the flag again.
    /// </summary>
    public void Stop() => _stopped = true;

    public static bool MayShow(bool trayAvailable, bool isShuttingDown)
        => trayAvailable && !isShuttingDown;

    public static string Title(CultureInfo? culture = null)
        => WindowsUiStrings.Get(WindowsUiStringKey.Brand, culture);

    public static bool TryGetBalloon(
        WindowsNetworkAvailabilityNotice notice,
        out WindowsUiStringKey messageKey,
        out int timeoutMilliseconds)
    {
        switch (notice)
        {
            case WindowsNetworkAvailabilityNotice.Offline:
                messageKey = WindowsUiStringKey.ToastNoInternet;
                timeoutMilliseconds = OfflineTimeoutMilliseconds;
                return true;

            case WindowsNetworkAvailabilityNotice.BackOnline:
                messageKey = WindowsUiStringKey.ToastBackOnline;
                timeoutMilliseconds = BackOnlineTimeoutMilliseconds;
                return true;

            default:
                // Brand and zero are assigned only because out parameters must be set; callers
                // must check the false return.
                messageKey = WindowsUiStringKey.Brand;
                timeoutMilliseconds = 0;
                return false;
        }
    }
}
