/*
 * Checks the tray presentation: the icon choice, a ten-segment audio level bar and a one-line
 * preview of the last transcript. It also checks the list of recovered recordings for the current
 * owner, and network notices that fire only when the state changes.
 */
using System.Globalization;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TrayTests
{
    private static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");

    [Fact]
    public void TrayShowsIconLevelLastTranscriptionAndRecoveredRecordings()
    {
        Assert.Equal(WindowsTrayIconKind.RecordingUpdate, WindowsTrayIconComposition.Select(isRecording: true, updateAvailable: true));
        Assert.Equal(WindowsTrayIconKind.Idle, WindowsTrayIconComposition.Select(false, false));
        // -30 dB lights 5 of the 10 segments, and negative infinity lights none.
        Assert.Equal(new WindowsTrayAudioLevelPresentation(5, "[#####-----]"), WindowsTrayAudioLevel.Present(-30));
        Assert.Equal(0, WindowsTrayAudioLevel.Present(float.NegativeInfinity).ActiveSegments);

        // Line breaks and runs of spaces collapse to single spaces and the ends are trimmed. The
        // long tail is cut so the preview is 96 characters ending in an ellipsis.
        var last = WindowsTrayLastTranscription.Resolve(new WindowsFinalizedLiveTranscriptSnapshot(1, " Line one\n\n line two " + new string('x', 100)));
        Assert.True(last.IsAvailable);
        Assert.StartsWith("Line one line two xxx", last.Preview);
        Assert.Equal(96, last.Preview.Length);
        Assert.EndsWith("…", last.Preview);

        var at = new DateTimeOffset(2026, 4, 2, 9, 30, 0, TimeSpan.Zero);
        RecoveredTranscription[] recovered =
        [
            new("a", "owner", at, "first   text", "session-1", 0),
            new("b", "owner", at.AddMinutes(1), "second"),
            new("c", "owner", at.AddMinutes(2), "   "),
            new("d", "other", at.AddMinutes(3), "not mine"),
            new("e", "owner", at.AddMinutes(4), "third"),
            new("f", "owner", at.AddMinutes(5), "fourth"),
        ];
        // The owner is trimmed before matching. Blank and other-owner entries are left out,
        // leaving a, b, e and f for a total of 4. The newest three are listed and the rest is
        // summed up in overflow text.
        var tray = WindowsTrayRecoveredRecordings.Present(" owner ", recovered, TimeZoneInfo.Utc, English, WindowsUiLanguage.English)!;
        Assert.Equal(4, tray.TotalCount);
        Assert.Equal(["f", "e", "b"], tray.Items.Select(item => item.RecoveryId));
        Assert.NotNull(tray.OverflowText);
        Assert.Null(WindowsTrayRecoveredRecordings.Present("nobody", recovered, TimeZoneInfo.Utc, English, WindowsUiLanguage.English));
        var withSession = WindowsTrayRecoveredRecordings.Present("owner", [recovered[0]], TimeZoneInfo.Utc, English, WindowsUiLanguage.English)!;
        // Runs of spaces are collapsed in the display text, and the session id appears in the
        // context line.
        Assert.Contains("first text", withSession.Items[0].DisplayText);
        Assert.Contains("session-1", withSession.Items[0].Context);
    }

    [Fact]
    public void NetworkNoticesAreRaisedOncePerChange()
    {
        var network = new WindowsNetworkAvailabilityFeedback();
        // The first true only sets a baseline. After that, only a change from the last state
        // raises Offline or BackOnline.
        var notices = new[] { true, false, false, true, true }.Select(network.Observe).ToArray();
        Assert.Equal([WindowsNetworkAvailabilityNotice.None, WindowsNetworkAvailabilityNotice.Offline, WindowsNetworkAvailabilityNotice.None, WindowsNetworkAvailabilityNotice.BackOnline, WindowsNetworkAvailabilityNotice.None], notices);
        Assert.True(WindowsNetworkAvailabilityFeedback.TryGetBalloon(WindowsNetworkAvailabilityNotice.Offline, out var key, out var timeout));
        Assert.Equal((WindowsUiStringKey.ToastNoInternet, 6000), (key, timeout));
        Assert.False(WindowsNetworkAvailabilityFeedback.TryGetBalloon(WindowsNetworkAvailabilityNotice.None, out _, out _));
        // After Stop, observations raise nothing.
        network.Stop();
        Assert.Equal(WindowsNetworkAvailabilityNotice.None, network.Observe(false));
        Assert.False(WindowsNetworkAvailabilityFeedback.MayShow(trayAvailable: true, isShuttingDown: true));
        // NaN is rejected, unlike negative infinity, which is accepted as a silent level.
        Assert.Throws<ArgumentOutOfRangeException>(() => WindowsTrayAudioLevel.Present(float.NaN));
    }
}
