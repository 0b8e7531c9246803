namespace Rensalor.Windows.Core;

/// <summary>
/// Abstraction over the main-thread (UI Dispatcher) hand-off used by the
/// WinSparkle foundation's native callbacks.
/// </summary>
public interface IWindowsUpdateUiMarshal
{
    /// <summary>
    /// Invoke returns the callback's bool result, which suits the can-shutdown query. BeginInvoke
    /// does not wait for completion.
    /// </summary>
    bool Invoke(Func<bool> callback);
    void BeginInvoke(Action callback);
}
