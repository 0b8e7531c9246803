using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class AppToneTests
{
    [Fact]
    public void ForegroundAppDecidesTheCleanupToneUnlessTheUserOverridesIt()
    {
        var gmail = WindowsAppToneClassifier.Classify("Chrome.EXE", "chrome", "Inbox (3) - Gmail");
        Assert.Equal((AppToneCategory.Email, "Gmail"), (gmail.Category, gmail.AppName));
        Assert.StartsWith("The user is writing an email.", WindowsCleanupAppTone.Resolve(gmail, gmail));

        WindowsAppToneOverride[] overrides = [new("chrome.exe", "My Chrome", "Write like a pirate."), new("CHROME", "Second", "Ignored.")];
        Assert.Equal("Write like a pirate.", WindowsCleanupAppTone.Resolve(gmail, gmail, overrides));
        var merged = WindowsAppToneProfiles.Merge([.. overrides, new("notes.exe", "Notes", "Keep it short.")]);
        Assert.Equal("My Chrome", merged.Single(profile => profile.Executable == "chrome").AppName);
        Assert.Equal("notes", merged[^1].Executable);

        var tracker = new WindowsLastExternalApplicationTracker();
        Assert.True(tracker.TryObserve(100, 5, gmail));
        Assert.False(tracker.TryObserve(5, 5, WindowsAppToneClassifier.Classify("rensalor.exe")));
        Assert.Equal(new WindowsExternalApplication("chrome", "Google Chrome"), tracker.Current);
    }

    [Fact]
    public void UnknownOrChangedTargetsGetNoTone()
    {
        var unknown = WindowsAppToneClassifier.Classify("mygame.exe", "mygame", "Level 1");
        Assert.Equal(AppToneCategory.Unknown, unknown.Category);
        Assert.Null(WindowsCleanupAppTone.ForCleanup(unknown));

        var slack = WindowsAppToneClassifier.Classify("slack.exe");
        var code = WindowsAppToneClassifier.Classify("code.exe");
        Assert.Null(WindowsCleanupAppTone.Resolve(slack, code));
        Assert.Null(WindowsCleanupAppTone.TryRead(0, _ => slack));
        Assert.Null(WindowsCleanupAppTone.TryRead(42, _ => throw new InvalidOperationException()));
        Assert.Equal(AppToneCategory.Browser, WindowsAppToneClassifier.Classify("firefox.exe", null, "Some page").Category);
        Assert.Empty(WindowsAppToneProfiles.Normalize([new("bad|name.exe", "X", "Y"), new("ok.exe", "Ok", "   ")]));
    }
}
