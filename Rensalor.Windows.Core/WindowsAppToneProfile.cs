using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

/// <summary>
/// One row of the per-app prompt-style ("Tone") table: an executable identifier bound to
/// the style-instruction snippet sent with that app's dictation, plus the pristine built-in
/// wording for built-in profiles. Built-ins are editable; whether they count as modified
/// (`HasOverride`) is computed by comparing the entry to those pristine defaults.
/// </summary>
public sealed record WindowsAppToneProfile(
    string Executable,
    string AppName,
    string Instruction,
    string? DefaultInstruction,
    string? DefaultAppName,
    bool IsBuiltIn)
{
    public string DisplayName => $"{AppName} ({Executable}.exe)";

    /// <summary>
    /// True when the entry deviates from the pristine built-in state. Non-built-ins configured by
    /// the user are always treated as overrides.
    /// </summary>
    public bool HasOverride
    {
        get
        {
            if (!IsBuiltIn)
            {
                return true;
            }

            // A null default means there is nothing pristine to compare against, so that field
            // never counts as changed.
            var instructionChanged = DefaultInstruction is not null
                && !string.Equals(Instruction, DefaultInstruction, StringComparison.Ordinal);
            var nameChanged = DefaultAppName is not null
                && !string.Equals(AppName, DefaultAppName, StringComparison.Ordinal);
            return instructionChanged || nameChanged;
        }
    }

    /// <summary>
    /// Both defaults are set equal to the current values, so a fresh built-in starts with
    /// HasOverride false.
    /// </summary>
    public static WindowsAppToneProfile BuiltIn(string executable, string appName, string instruction)
        => new(executable, appName, instruction, instruction, appName, true);

    /// <summary>
    /// Defaults stay null here; HasOverride relies on IsBuiltIn being false for these rows.
    /// </summary>
    public static WindowsAppToneProfile Custom(string executable, string appName, string instruction)
        => new(executable, appName, instruction, null, null, false);
}
