using QuareFen.Wpf.Extensions;
using System;
using System.Windows;
using System.Windows.Media;

namespace QuareFen.Wpf.Themes
{
   /// <summary>
   /// ResourceDictionary that defers color resource lookup to an external theme provider
   /// </summary>
   public class ThemeColorsDeferredResourceDictionary : ResourceDictionary
   {
      /// <summary>
      /// Placeholder value stored under each key; it is replaced with the real Color or Brush only
      /// when the key is first read.
      /// </summary>
      private static object DeferredColorSentinel { get; } = new object();

      /// <summary>
      /// Suffix appended to color keys to form brush keys
      /// </summary>
      private const string BrushSuffix = nameof(Brush);

      /// <summary>
      /// Suffix appended to color keys to form color keys
      /// </summary>
      private const string ColorSuffix = nameof(Color);

      private readonly IThemeResourceProvider themeResources;

      /// <summary>
      /// Every provider key K produces the keys KColor and KBrush; adding a key twice throws.
      /// </summary>
      public ThemeColorsDeferredResourceDictionary(IThemeResourceProvider themeResourceProvider)
      {
         themeResources = themeResourceProvider;

         BeginInit();
         foreach (string key in themeResourceProvider)
         {
            AddDeferredColorResource(key);
         }
         EndInit();
      }

      private void AddDeferredColorResource(string key)
      {
         Add(key + ColorSuffix, DeferredColorSentinel);
         Add(key + BrushSuffix, DeferredColorSentinel);
      }

      protected override void OnGettingValue(object key, ref object value, out bool canCache)
      {
         // Only values still holding the placeholder are resolved here; everything else takes the
         // base path.
         if (value == DeferredColorSentinel &&
             key is string skey)
         {
            // The suffix is cut from the span, so BackgroundBrush looks up the key Background
            // without creating a new string.
            if (skey.EndsWith(BrushSuffix, StringComparison.Ordinal))
            {
               ReadOnlySpan<char> colorKey = skey.AsSpan(0, skey.Length - BrushSuffix.Length);
               if (themeResources.TryGetColor(colorKey, out var color))
               {
                  //Based on how SolidColorBrush.DefaultValue resources are used in the app it
                  //is safe to assume that these can be shared safely
                  var brush = new SolidColorBrush(color);
                  // A frozen brush can be cached and shared between elements and threads.
                  brush.Freeze();
                  value = brush;
                  canCache = true;
                  return;
               }
            }
            else if (skey.EndsWith(ColorSuffix, StringComparison.Ordinal))
            {
               ReadOnlySpan<char> colorKey = skey.AsSpan(0, skey.Length - ColorSuffix.Length);
               if (themeResources.TryGetColor(colorKey, out var color))
               {
                  value = color;
                  canCache = true;
                  return;
               }
            }
         }

         // A key the provider cannot resolve falls through, and the placeholder is what gets
         // returned.
         base.OnGettingValue(key, ref value, out canCache);
      }
   }
}
