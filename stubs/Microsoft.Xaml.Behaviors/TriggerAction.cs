// Stub: replaces TriggerAction of the Microsoft.Xaml.Behaviors.Wpf package, which no registry here serves.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// An action that a trigger runs on the element it is attached to.
    /// </summary>
    public abstract class TriggerAction : DependencyObject
    {
        public DependencyObject AssociatedObject { get; internal set; }

        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }
}
