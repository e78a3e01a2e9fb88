/*
 * Registers one attached bool, DisableLayoutOptimization, defaulting to false, with the static Get
 * and Set pair that WPF needs for use from XAML.
 */
using System.Windows;

namespace QuareFen.Wpf.Utils
{
   public class ChromeWindowCustomizations
   {
      // Using a DependencyProperty as the backing store for DisableLayoutOptimization.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty DisableLayoutOptimizationProperty =
          DependencyProperty.RegisterAttached("DisableLayoutOptimization", typeof(bool),
                                              typeof(ChromeWindowCustomizations), new PropertyMetadata(false));

      public static bool GetDisableLayoutOptimization(DependencyObject obj)
      {
         return (bool)obj.GetValue(DisableLayoutOptimizationProperty);
      }

      /// <summary>
      /// Setting false stores a local value on the element, which is not the same as leaving the
      /// unset default.
      /// </summary>
      public static void SetDisableLayoutOptimization(DependencyObject obj, bool value)
      {
         obj.SetValue(DisableLayoutOptimizationProperty, value);
      }
   }
}
