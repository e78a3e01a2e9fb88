using System.Windows;

namespace QuareFen.Wpf.Utils
{
   /// <summary>
   /// Attached string properties holding image monikers for templates to read; both default to
   /// null.
   /// </summary>
   public class ImagingCustomizations
   {
      // Using a DependencyProperty as the backing store for ImageMoniker1.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty ImageMoniker1Property =
         DependencyProperty.RegisterAttached("ImageMoniker1", typeof(string), typeof(ImagingCustomizations), new PropertyMetadata(null));

      /// <summary>
      /// Returns null when the property was never set on obj.
      /// </summary>
      public static string GetImageMoniker1(DependencyObject obj)
      {
         return (string)obj.GetValue(ImageMoniker1Property);
      }

      public static void SetImageMoniker1(DependencyObject obj, string value)
      {
         obj.SetValue(ImageMoniker1Property, value);
      }

      // Using a DependencyProperty as the backing store for ImageMoniker2.  This enables animation, styling, binding, etc...
      public static readonly DependencyProperty ImageMoniker2Property =
         DependencyProperty.RegisterAttached("ImageMoniker2", typeof(string), typeof(ImagingCustomizations), new PropertyMetadata(null));

      public static string GetImageMoniker2(DependencyObject obj)
      {
         return (string)obj.GetValue(ImageMoniker2Property);
      }

      public static void SetImageMoniker2(DependencyObject obj, string value)
      {
         obj.SetValue(ImageMoniker2Property, value);
      }
   }
}
