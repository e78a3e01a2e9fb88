using System.Windows;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Attached opacities for button content in the mouse-over and pressed states; both default to
   /// 1, fully opaque, so unset buttons are unchanged.
   /// </summary>
   public class ButtonCustomizations
   {

      // Using a DependencyProperty as the backing store for ContentMouseOverStateOpacity.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty ContentMouseOverStateOpacityProperty =
         DependencyProperty.RegisterAttached("ContentMouseOverStateOpacity", typeof(double),
                                            typeof(ButtonCustomizations), new PropertyMetadata(1d));

      /// <summary>
      /// The pressed-state accessors come before their registration in the file; static
      /// initialisation has finished before any call can reach them.
      /// </summary>
      public static double GetContentPressedStateOpacity(DependencyObject obj)
      {
         return (double)obj.GetValue(ContentPressedStateOpacityProperty);
      }

      public static void SetContentPressedStateOpacity(DependencyObject obj, double value)
      {
         obj.SetValue(ContentPressedStateOpacityProperty, value);
      }

      // Using a DependencyProperty as the backing store for ContentPressedStateOpacity.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty ContentPressedStateOpacityProperty =
          DependencyProperty.RegisterAttached("ContentPressedStateOpacity", typeof(double),
                                            typeof(ButtonCustomizations), new PropertyMetadata(1d));

      public static double GetContentMouseOverStateOpacity(DependencyObject obj)
      {
         return (double)obj.GetValue(ContentMouseOverStateOpacityProperty);
      }

      public static void SetContentMouseOverStateOpacity(DependencyObject obj, double value)
      {
         obj.SetValue(ContentMouseOverStateOpacityProperty, value);
      }
   }
}
