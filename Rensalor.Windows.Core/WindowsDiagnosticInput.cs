/*
 * Turns an optional default capture device into a one-line diagnostic label, and admits or rejects
 * diagnostic updates through a stamp check. A null device yields the caller's no-default text.
 * Otherwise whitespace in the name is collapsed, a blank name becomes the caller's unknown text,
 * and a real name is optionally redacted before being cut to 80 characters. A positive sample rate
 * is appended in kHz. WindowsDiagnosticRefreshGuard compares a stamp captured when an action
 * started with the live owner and generations, letting a stale result be discarded.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace Rensalor.Windows.Core;

public readonly record struct WindowsDefaultCaptureDeviceInfo(
    string? FriendlyName,
    int? SampleRateHz);

/// <summary>
/// Formats an already-open Windows default capture device for diagnostics.
/// Discovery and device lifetime remain in the Windows capture subsystem.
/// </summary>
public static class WindowsDiagnosticInput
{
    public const string NoDefaultEnglish = "No default input";
    public const string UnknownEnglish = "Unknown input";
    public const int MaximumFriendlyNameLength = 80;

    /// <summary>
    /// Bounds the time the whitespace regex may spend on one name; Replace throws
    /// RegexMatchTimeoutException when the limit is exceeded.
    /// </summary>
    private static readonly TimeSpan MatchTimeout = TimeSpan.FromMilliseconds(250);
    private static readonly Regex WhitespaceRegex = new(
        @"\s+",
        RegexOptions.CultureInvariant,
        MatchTimeout);

    public static string Format(
        WindowsDefaultCaptureDeviceInfo? device,
        string noDefault,
        string unknown) =>
        FormatCore(device, noDefault, unknown, redactForReport: false);

    public static string FormatForReport(
        WindowsDefaultCaptureDeviceInfo? device,
        string noDefault,
        string unknown) =>
        FormatCore(device, noDefault, unknown, redactForReport: true);

    private static string FormatCore(
        WindowsDefaultCaptureDeviceInfo? device,
        string noDefault,
        string unknown,
        bool redactForReport)
    {
        ArgumentException.ThrowIfNullOrEmpty(noDefault);
        ArgumentException.ThrowIfNullOrEmpty(unknown);

        // With no device there is no sample-rate suffix either.
        if (device is not { } value)
        {
            return noDefault;
        }

        var name = CollapseWhitespace(value.FriendlyName);
        if (string.IsNullOrEmpty(name))
        {
            name = unknown;
        }
        else
        {
            // Redaction runs on the full name, so text that the length cut would split is still
            // seen whole.
            if (redactForReport)
            {
                name = WindowsDiagnosticReport.RedactEmailAndUserProfile(name);
            }

            name = BoundFriendlyName(name);
        }

        // 48000 gives "48.0 kHz" and 44100 gives "44.1 kHz"; a null, zero or negative rate leaves
        // the name bare.
        if (value.SampleRateHz is int sampleRate && sampleRate > 0)
        {
            var khz = (sampleRate / 1000d).ToString("0.0", CultureInfo.InvariantCulture);
            return $"{name} ({khz} kHz)";
        }

        return name;
    }

    /// <summary>
    /// Runs of spaces, tabs or newlines become one space; null or all-whitespace input returns
    /// empty, which the caller replaces with the unknown text.
    /// </summary>
    private static string CollapseWhitespace(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        return WhitespaceRegex.Replace(value, " ").Trim();
    }

    private static string BoundFriendlyName(string name)
    {
        if (name.Length <= MaximumFriendlyNameLength)
        {
            return name;
        }

        // Keeps 77 characters and adds "...", so the result is exactly 80 characters.
        return name[..(MaximumFriendlyNameLength - 3)] + "...";
    }
}

public readonly record struct WindowsDiagnosticRefreshStamp(
    string? OwnerId,
    long OfflineRecoveryGeneration,
    long RefreshGeneration);

/// <summary>
/// Single admission rule for the two independent actions that mutate Settings
/// diagnostics: explicit refresh and offline-recovery follow-up.
/// </summary>
public static class WindowsDiagnosticRefreshGuard
{
    /// <summary>
    /// Owners compare ordinally without trimming, and two null owners count as equal, so a stamp
    /// taken with no owner stays current while there is still no owner.
    /// </summary>
    public static bool IsCurrent(
        WindowsDiagnosticRefreshStamp captured,
        string? currentOwnerId,
        long currentOfflineRecoveryGeneration,
        long latestRefreshGeneration,
        bool isClosing)
    {
        return !isClosing
            && captured.OfflineRecoveryGeneration == currentOfflineRecoveryGeneration
            && captured.RefreshGeneration == latestRefreshGeneration
            && string.Equals(captured.OwnerId, currentOwnerId, StringComparison.Ordinal);
    }
}
