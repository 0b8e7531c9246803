/*
 * Checks that trigger labels put modifiers in a fixed order starting with Ctrl, whatever order the
 * flags were combined in. The modifiers are followed by the key's catalog name, such as Space,
 * Page Up or F9, or by a bare modifier name.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class TriggerLabelTests
{
    [Fact]
    public void TriggersAreLabelledFromTheKeyCatalog()
    {
        Assert.Equal("Ctrl+Shift+Space", new WindowsKeyboardTrigger(WindowsTriggerModifiers.Shift | WindowsTriggerModifiers.Control, 0x20).DisplayLabel);
        Assert.Equal("Ctrl+Alt+Win+Page Up", new WindowsKeyboardTrigger(WindowsTriggerModifiers.Windows | WindowsTriggerModifiers.Alt | WindowsTriggerModifiers.Control, 0x21).DisplayLabel);
        Assert.Equal("F9", new WindowsKeyboardTrigger(WindowsTriggerModifiers.None, 0x78).DisplayLabel);
        Assert.Equal("Alt", new WindowsModifierTrigger(WindowsTriggerModifiers.Alt).DisplayLabel);
        Assert.Equal("Win", new WindowsModifierTrigger(WindowsTriggerModifiers.Windows).DisplayLabel);
    }
}
