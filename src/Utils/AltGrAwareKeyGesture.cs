using System.Windows.Input;

namespace QuareFen.Wpf.Utils;

/// <summary>
/// This is a temporary idea. It fixes the behavior for the German AltGr key.
/// It seems that this key is interpreted by WPF as Ctrl + Right Alt.
/// One easy way to distinct AltGr from actual Ctrl + Alt is to check whether
/// the right Ctrl key is actually pressed.
/// That also explains one extra branch in the conidion.
/// </summary>
public class AltGrAwareKeyGesture : KeyGesture
{
    public AltGrAwareKeyGesture(Key key) :
        base(key)
    {
    }

    public AltGrAwareKeyGesture(Key key, ModifierKeys modifiers) :
        base(key, modifiers)
    {
    }

    public AltGrAwareKeyGesture(Key key, ModifierKeys modifiers, string displayString) :
        base(key, modifiers, displayString)
    {
    }

    public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
    {
        if (!base.Matches(targetElement, inputEventArgs))
        {
            return false;
        }

        // For Ctrl+Alt gestures, Right Alt without Right Ctrl is taken as AltGr and refused. Right
        // Ctrl with Right Alt, or Left Ctrl with Left Alt, still matches.
        if ((this.Modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) == (ModifierKeys.Control | ModifierKeys.Alt) &&
            Keyboard.IsKeyDown(Key.RightAlt) && !Keyboard.IsKeyDown(Key.RightCtrl))
        {
            return false;
        }

        return true;
    }
}
