/*
 * A KeyBinding that replaces its gesture with an AltGrAwareKeyGesture when its key and modifiers
 * include both Control and Alt; the three-argument constructor builds that gesture directly.
 */
using System.Windows;
using System.Windows.Input;

namespace QuareFen.Wpf.Utils
{
    public class MSKeyBinding : KeyBinding
    {
        public MSKeyBinding()
        {

        }

        public MSKeyBinding(ICommand command, Key key, ModifierKeys modifiers) : base(command, new AltGrAwareKeyGesture(key, modifiers))
        {

        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // The base handler runs first, and only a change to Key or Modifiers can alter the
            // combination that is checked.
            if ((e.Property == KeyProperty) || (e.Property == KeyBinding.ModifiersProperty))
            {
                EnsureAltGrAwareGesture();
            }
        }

        private void EnsureAltGrAwareGesture()
        {
            var key = this.Key;
            var modifiers = this.Modifiers;

            // Do not wrap for text-only bindings (Key == None)
            if (key == Key.None)
                return;

            // If both Ctrl and Alt are present -> treat like AltGr-selectable combination
            if ((modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) == (ModifierKeys.Control | ModifierKeys.Alt))
            {
                // The type check avoids rebuilding a gesture that is already AltGr-aware;
                // combinations without both Control and Alt keep their current gesture.
                if (!(Gesture is AltGrAwareKeyGesture))
                {
                    // replace gesture with AltGr-aware gesture
                    this.Gesture = new AltGrAwareKeyGesture(key, modifiers);
                }
            }
        }
    }
}
