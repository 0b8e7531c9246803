/*
 * Remembers the last foreground application that is not this program, as an executable identity
 * with a display name. TryObserve rejects invalid process ids, this program's own process and
 * unusable contexts. On any rejection Current is left as it was.
 */
namespace Rensalor.Windows.Core;

public sealed record WindowsExternalApplication(string Executable, string AppName);

public sealed class WindowsLastExternalApplicationTracker
{
    public WindowsExternalApplication? Current { get; private set; }

    public bool TryObserve(int foregroundProcessId, int rensalorProcessId, ForegroundAppContext context)
    {
        if (foregroundProcessId <= 0 || foregroundProcessId == rensalorProcessId || context is null)
        {
            return false;
        }

        // The executable name is preferred, and the process name is used when it is null.
        var executable = WindowsAppToneClassifier.NormalizeExecutableIdentity(context.ExecutableName ?? context.ProcessName);
        if (executable is null)
        {
            return false;
        }

        var profile = WindowsAppToneProfiles.ListBuiltIns()
            .FirstOrDefault(profile => string.Equals(profile.Executable, executable, StringComparison.OrdinalIgnoreCase));
        var fallbackName = Path.GetFileNameWithoutExtension(executable);
        // Name order: a matching built-in profile name, then the trimmed process name cut to the
        // maximum length, then the executable's file name without its extension.
        var appName = profile?.AppName
            ?? NormalizeAppName(context.ProcessName)
            ?? fallbackName;

        Current = new WindowsExternalApplication(executable, appName);
        return true;
    }

    private static string? NormalizeAppName(string? value)
    {
        var trimmed = value?.Trim();
        if (string.IsNullOrEmpty(trimmed))
        {
            return null;
        }

        return trimmed.Length <= WindowsAppToneProfiles.MaximumAppNameLength ? trimmed : trimmed[..WindowsAppToneProfiles.MaximumAppNameLength];
    }
}
