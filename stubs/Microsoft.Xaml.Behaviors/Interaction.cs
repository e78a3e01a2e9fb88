// Stub: replaces Interaction of the Microsoft.Xaml.Behaviors.Wpf package, which no registry here serves.
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// The attached Triggers collection; each trigger added to it is attached to the element.
    /// </summary>
    public static class Interaction
    {
        // Registered under another name than "Triggers": the XAML reader then goes through
        // GetTriggers, which creates the collection and attaches each trigger, instead of GetValue.
        public static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("AttachedTriggers", typeof(Collection<TriggerBase>), typeof(Interaction));

        public static Collection<TriggerBase> GetTriggers(DependencyObject obj)
        {
            if (obj.GetValue(TriggersProperty) is not Collection<TriggerBase> triggers)
            {
                triggers = new AttachedCollection<TriggerBase>(trigger => trigger.Attach(obj));
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    /// <summary>
    /// A collection that hands each added item to its owner.
    /// </summary>
    internal sealed class AttachedCollection<T> : Collection<T>
    {
        private readonly Action<T> attach;

        public AttachedCollection(Action<T> attach)
        {
            this.attach = attach;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            attach(item);
        }
    }
}
