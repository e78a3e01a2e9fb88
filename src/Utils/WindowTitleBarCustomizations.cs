using QuareFen.Wpf.Windows;
using System.Windows;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Attached properties that styles and templates read to adjust a window title bar, each with
   /// its own default.
   /// </summary>
   public class WindowTitleBarCustomizations
   {
      /// <summary>
      /// Identifies the HideInactiveButtons dependency property.
      /// </summary>
      public static readonly DependencyProperty HideInactiveButtonsProperty =
          DependencyProperty.RegisterAttached(
              "HideInactiveButtons",
              typeof(bool),
              typeof(WindowTitleBarCustomizations),
              new PropertyMetadata(true)
              );

      public static bool GetHideInactiveButtons(DependencyObject obj)
      {
         return (bool)obj.GetValue(HideInactiveButtonsProperty);
      }

      public static void SetHideInactiveButtons(DependencyObject obj, bool value)
      {
         obj.SetValue(HideInactiveButtonsProperty, value);
      }

      /// <summary>
      /// Identifies the IconMoniker dependency property.
      /// Allows custom icons to be set for the window title bar instead of using
      /// the default application icon.
      /// </summary>
      public static readonly DependencyProperty IconMonikerProperty =
         DependencyProperty.RegisterAttached("IconMoniker", typeof(string), typeof(WindowTitleBarCustomizations),
            new PropertyMetadata(null));

      public static string GetIconMoniker(DependencyObject obj)
      {
         return (string)obj.GetValue(IconMonikerProperty);
      }

      public static void SetIconMoniker(DependencyObject obj, string value)
      {
         obj.SetValue(IconMonikerProperty, value);
      }

      /// <summary>
      /// Identifies the TitleHorizontalAlignment dependency property.
      /// Allows control over the positioning of the title text within the window title bar.
      /// </summary>
      public static readonly DependencyProperty TitleHorizontalAlignmentProperty =
          DependencyProperty.RegisterAttached(
              "TitleHorizontalAlignment",
              typeof(HorizontalAlignment),
              typeof(WindowTitleBarCustomizations),
              new PropertyMetadata(HorizontalAlignment.Center)
              );

      public static HorizontalAlignment GetTitleHorizontalAlignment(DependencyObject obj)
      {
         return (HorizontalAlignment)obj.GetValue(TitleHorizontalAlignmentProperty);
      }

      public static void SetTitleHorizontalAlignment(DependencyObject obj, HorizontalAlignment value)
      {
         obj.SetValue(TitleHorizontalAlignmentProperty, value);
      }

      /// <summary>
      /// Identifies the DisableButtonsWin32HitTest dependency property.
      /// This property explicitly enables or disables the Win32 hit testing for the window buttons (minimize, maximize, and close). 
      /// Win32 hit testing is a mechanism where the Windows operating system handles interactions for certain window regions,
      /// such as clicking the maximize button to restore or maximize the window.
      /// </summary>
      public static readonly DependencyProperty DisableButtonsWin32HitTestProperty =
          DependencyProperty.RegisterAttached(
              "DisableButtonsWin32HitTest",
              typeof(bool),
              typeof(WindowTitleBarCustomizations),
              new PropertyMetadata(false)
              );

      public static bool GetDisableButtonsWin32HitTest(DependencyObject obj)
      {
         return (bool)obj.GetValue(DisableButtonsWin32HitTestProperty);
      }

      public static void SetDisableButtonsWin32HitTest(DependencyObject obj, bool value)
      {
         obj.SetValue(DisableButtonsWin32HitTestProperty, value);
      }

      /// <summary>
      /// Identifies the WindowTitleBarType dependency property.
      /// </summary>
      public static readonly DependencyProperty WindowTitleBarTypeProperty =
          DependencyProperty.RegisterAttached(
              nameof(WindowTitleBarType),
              typeof(WindowTitleBarType),
              typeof(WindowTitleBarCustomizations),
              new PropertyMetadata(WindowTitleBarType.Default)
              );

      public static WindowTitleBarType GetWindowTitleBarType(DependencyObject obj)
      {
         return (WindowTitleBarType)obj.GetValue(WindowTitleBarTypeProperty);
      }

      public static void SetWindowTitleBarType(DependencyObject obj, WindowTitleBarType value)
      {
         obj.SetValue(WindowTitleBarTypeProperty, value);
      }
   }
}
