namespace Rensalor.Windows.Core;

/// <summary>
/// Owner identity for one detached coach pass. Generation alone is not
/// enough: switching A to B back to A preserves the counter, while shutdown
/// advances it. The normalized server identity is the second half of the key.
/// </summary>
public readonly record struct WindowsCoachCheckWork(
    string OwnerId,
    long Generation,
    WindowsCoachCheckKind Kind,
    bool CapturedTtsEnabled = false);
