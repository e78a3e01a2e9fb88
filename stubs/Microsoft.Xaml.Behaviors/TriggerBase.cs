// Stub: replaces TriggerBase of the Microsoft.Xaml.Behaviors.Wpf package, which no registry here serves.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Runs its actions, in order, when it fires.
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public abstract class TriggerBase : DependencyObject
    {
        protected TriggerBase()
        {
            Actions = new AttachedCollection<TriggerAction>(action => action.AssociatedObject = AssociatedObject);
        }

        public DependencyObject AssociatedObject { get; private set; }

        public Collection<TriggerAction> Actions { get; }

        /// <summary>
        /// Attaching again here just replaces the associated object, whereas the library throws
        /// when the trigger is already hosted by another object.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            foreach (TriggerAction action in Actions)
            {
                action.AssociatedObject = dependencyObject;
            }
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }
    }
}
