/*
 * Describes the foreground application by process, window title and tone category; a tone
 * instruction counts as present only when it holds non-whitespace text.
 */
namespace Rensalor.Windows.Core;

public sealed record ForegroundAppContext(
    string? ExecutableName,
    string? ProcessName,
    string? WindowTitle,
    AppToneCategory Category,
    string? AppName,
    string? ToneInstruction)
{
    public bool HasToneInstruction => !string.IsNullOrWhiteSpace(ToneInstruction);

    /// <summary>
    /// Builds a context with the Unknown category and no app name or tone instruction.
    /// </summary>
    public static ForegroundAppContext Unknown(
        string? executableName = null,
        string? processName = null,
        string? windowTitle = null)
    {
        return new ForegroundAppContext(
            executableName,
            processName,
            windowTitle,
            AppToneCategory.Unknown,
            null,
            null);
    }
}
