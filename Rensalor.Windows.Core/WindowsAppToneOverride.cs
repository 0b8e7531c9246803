namespace Rensalor.Windows.Core;

/// <summary>The request payload for setting a per-application tone override.</summary>
public sealed record WindowsAppToneOverride(string Executable, string AppName, string Instruction);
