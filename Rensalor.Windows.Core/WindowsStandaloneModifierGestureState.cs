namespace Rensalor.Windows.Core;

/// <summary>
/// Tracks one standalone modifier tap. A tap is emitted only when the modifier
/// is pressed and released without being used in a chord. Other key or
/// mouse/wheel activity can poison the current hold without waiting for release.
/// </summary>
public struct WindowsStandaloneModifierGestureState
{
    public bool IsDown { get; private set; }

    public bool WasUsedInChord { get; private set; }

    /// <summary>
    /// Returns true only on the release of a hold that never saw another modifier or MarkUsed.
    /// Repeated down events keep the chord flag from the first press and can only set it, never
    /// clear it.
    /// </summary>
    public bool FlagsChanged(bool isDown, bool hasOtherModifiers)
    {
        if (isDown)
        {
            if (!IsDown)
            {
                IsDown = true;
                WasUsedInChord = hasOtherModifiers;
            }
            else if (hasOtherModifiers)
            {
                WasUsedInChord = true;
            }
            return false;
        }

        // A release without a tracked press is ignored, so stray key-ups never emit a tap.
        if (!IsDown)
        {
            return false;
        }

        IsDown = false;
        var eligible = !WasUsedInChord;
        WasUsedInChord = false;
        return eligible;
    }

    /// <summary>
    /// Has no effect when the modifier is not held, so activity between taps cannot poison the next
    /// press.
    /// </summary>
    public void MarkUsed()
    {
        if (IsDown)
        {
            WasUsedInChord = true;
        }
    }
}
