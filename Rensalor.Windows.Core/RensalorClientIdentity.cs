namespace Rensalor.Windows.Core;

/// <summary>
/// Canonical Rensalor client fingerprint. Every Rensalor app (macOS, Windows, iOS)
/// emits this as the <c>X-Rensalor-Client</c> header on trusted account and
/// dictation API requests so the backend can stamp <c>client_runtime</c> on
/// transcripts and new trials, and match a later upload to the same
/// <see cref="DeviceId"/>.
/// </summary>
/// <remarks>
/// Sibling to macOS's <c>Rensalor.ClientIdentity</c>. <c>platform</c> is
/// <c>"windows"</c> here vs macOS's <c>"macos"</c> — intentional: the backend groups
/// per platform without aggregating across OSes.
///
/// <c>osVersion</c> underscores spaces in
/// <see cref="Environment.OSVersion"/>.<see cref="OperatingSystem.VersionString"/> before
/// sending, so the value stays a single token in the space-separated header value.
/// </remarks>
public sealed record RensalorClientIdentity(
    string Platform,
    string OsVersion,
    string AppVersion,
    string Build,
    string DeviceId,
    string Channel)
{
    /// <summary>Serializes to the space-separated header format parsed by the backend.</summary>
    public string ToHeaderValue() => $"{Platform}/{OsVersion} {AppVersion}/{Build} {DeviceId} {Channel}";

    /// <summary>
    /// Windows-specific convenience that fills <c>Platform</c> (<c>"windows"</c>) and
    /// reads the OS version from <see cref="Environment.OSVersion"/>. Callers
    /// still own <c>AppVersion</c>, <c>Build</c>, <c>DeviceId</c>, and <c>Channel</c>.
    /// Whitespace in <see cref="Environment.OSVersion"/>.<see cref="OperatingSystem.VersionString"/>
    /// is replaced with an underscore before constructing the value.
    /// </summary>
    public static RensalorClientIdentity Windows(
        string appVersion,
        string build,
        string deviceId,
        string channel)
    {
        // Underscores keep the version a single token. The header fields are separated by spaces,
        // so an embedded space would shift every later field.
        var osVersion = Environment.OSVersion.VersionString.Replace(' ', '_');
        return new RensalorClientIdentity(
            Platform: "windows",
            OsVersion: osVersion,
            AppVersion: appVersion,
            Build: build,
            DeviceId: deviceId,
            Channel: channel);
    }
}
