namespace Rensalor.Windows.Core;

public interface IWinSparkleNative
{
    void SetAppcastUrl(string url);
    bool SetEdDsaPublicKey(string publicKey);
    void SetAppDetails(string companyName, string appName, string appVersion);
    /// <summary>Must be called before <see cref="Init"/> — sets the build number
    /// (4th component of the FileVersion) used to compare local install against
    /// appcast <c>&lt;item&gt;</c> versions. Without this WinSparkle can't order
    /// pre-releases against final releases and will report
    /// "You have the most recent version" for any item that shares the current
    /// SemVer prefix instead of showing the Install button.</summary>
    void SetAppBuildVersion(string build);
    /// <summary>
    /// Setters are part of the WinSparkle setup that precedes Init. SetAppBuildVersion is
    /// documented as required before Init, and the other configuration calls belong in the same
    /// phase.
    /// </summary>
    void SetLang(string language);
    void SetAutomaticCheckForUpdates(bool enabled);
    void SetUpdateCheckIntervalSeconds(int seconds);
    /// <summary>
    /// The callbacks come from native code. Route UI work through IWindowsUpdateUiMarshal instead
    /// of touching UI directly here.
    /// </summary>
    void SetCanShutdownCallback(Func<bool> callback);
    void SetShutdownRequestCallback(Action callback);
    void SetDidFindUpdateCallback(Action callback);
    void SetDidNotFindUpdateCallback(Action callback);
    void SetUpdateDismissedCallback(Action callback);
    /// <summary>Triggers an update check with the WinSparkle UI dialog.</summary>
    void CheckUpdateWithUi();
    void Init();
    /// <summary>
    /// Cleanup is the counterpart to Init.
    /// </summary>
    void Cleanup();
}
