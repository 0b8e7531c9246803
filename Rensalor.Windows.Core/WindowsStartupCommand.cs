namespace Rensalor.Windows.Core;

/// <summary>
/// Builds the autostart command line that launches the app in the background.
/// </summary>
public static class WindowsStartupCommand
{
    public static string Format(string executablePath)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(executablePath);
        // The path is quoted so that spaces in it do not split the argument; quotes inside the
        // path itself are not escaped.
        return $"\"{executablePath}\" --background";
    }
}
