namespace Rensalor.Windows.Core;

/// <summary>
/// Extra mouse buttons supported as global trigger inputs. Left and right remain
/// excluded because classifying those low-level events as triggers would break
/// normal clicking and context menus globally.
/// </summary>
public enum WindowsMouseButton
{
    /// <summary>
    /// Values match the standard mouse button numbering (3 = middle, 4 and 5 = X buttons). Keep
    /// them stable if they are persisted.
    /// </summary>
    Middle = 3,
    XButton1 = 4,
    XButton2 = 5
}
