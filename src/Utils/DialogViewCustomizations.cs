/*
 * Registers a nullable Thickness attached property for dialog view padding, defaulting to null,
 * with static accessors for XAML use.
 */
using System.Windows;

namespace QuareFen.Wpf.Utils
{
   public class DialogViewCustomizations
   {
      public static readonly DependencyProperty DialogViewPaddingProperty =
          DependencyProperty.RegisterAttached("DialogViewPadding", typeof(Thickness?),
                                              typeof(DialogViewCustomizations), new PropertyMetadata(null));

      /// <summary>
      /// Null means no padding was set, which callers can tell apart from a zero Thickness.
      /// </summary>
      public static Thickness? GetDialogViewPadding(DependencyObject obj)
      {
         return (Thickness?)obj.GetValue(DialogViewPaddingProperty);
      }

      public static void SetDialogViewPadding(DependencyObject obj, Thickness? value)
      {
         obj.SetValue(DialogViewPaddingProperty, value);
      }
   }
}
