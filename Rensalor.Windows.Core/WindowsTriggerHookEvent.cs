/*
 * Decodes low-level hook message parameters into what the recognizer needs: whether a keyboard
 * event is a usable press or release, and whether a mouse message counts as usage.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Pure decoding of low-level keyboard and mouse hook messages.
/// </summary>
public static class WindowsTriggerHookEvent
{
    public const int KeyDown = 0x0100;
    public const int KeyUp = 0x0101;
    public const int SysKeyDown = 0x0104;
    public const int SysKeyUp = 0x0105;

    public const int LeftButtonDown = 0x0201;
    public const int RightButtonDown = 0x0204;
    public const int MiddleButtonDown = 0x0207;
    public const int MouseWheel = 0x020A;
    public const int XButtonDown = 0x020B;
    public const int MouseHWheel = 0x020E;
    public const int LeftButtonDoubleClick = 0x0203;
    public const int RightButtonDoubleClick = 0x0206;
    public const int MiddleButtonDoubleClick = 0x0209;
    public const int XButtonDoubleClick = 0x020D;

    public const uint Injected = 0x0000_0010;
    public const uint LowerIntegrityInjected = 0x0000_0002;

    public static bool TryReadKeyboard(int message, uint virtualKey, uint flags, out bool isDown)
    {
        isDown = false;
        // An event with either injected flag set is rejected with isDown false, so synthetic input
        // does not reach tap recognition.
        if ((flags & (Injected | LowerIntegrityInjected)) != 0)
        {
            return false;
        }
        if (message is KeyDown or SysKeyDown)
        {
            isDown = true;
            // A virtual key of 0 is rejected for presses and releases alike.
            return virtualKey != 0;
        }
        // Any other message returns false.
        return message is KeyUp or SysKeyUp && virtualKey != 0;
    }

    /// <summary>
    /// Only button presses, double clicks and wheel movement count; button releases and pointer
    /// moves are not listed, so they return false.
    /// </summary>
    public static bool IsMouseUsage(int message)
    {
        return message is
            LeftButtonDown or RightButtonDown or MiddleButtonDown or
            MouseWheel or XButtonDown or MouseHWheel or
            LeftButtonDoubleClick or RightButtonDoubleClick or MiddleButtonDoubleClick or
            XButtonDoubleClick;
    }
}
