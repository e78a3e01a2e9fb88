using QuareFen.Wpf.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace QuareFen.Wpf.Themes
{
   /// <summary>
   /// Provides theme color values by color key.
   /// The object can be prepared (once) and be immutable ever after.
   /// Intended for reuse between theme change events independent of the actual implementation.
   /// </summary>
   public class ThemeColors : IThemeResourceProvider
   {
      /// <summary>
      /// Build with AddColors, then Prepare once; after that adding throws and only reading is
      /// allowed.
      /// </summary>
      private Dictionary<string, uint> data;
      private Dictionary<string, uint>.AlternateLookup<ReadOnlySpan<char>> lookup;
      private bool isPrepared;

      /// <summary>
      /// Add colors. The function can be invoked before <see cref="Prepare"/> was invoked and is not threadsafe.
      /// </summary>
      public void AddColors(KeyValuePair<string, uint>[] colors)
      {
         ThrowIfPrepared();
         ArgumentNullException.ThrowIfNull(colors);

         if (data == null)
         {
            // Keys are compared by ordinal, so case matters; a repeated key overwrites the earlier
            // value.
            data = new Dictionary<string, uint>(1000, StringComparer.Ordinal);
         }

         foreach (var color in colors)
         {
            data[color.Key] = color.Value;
         }
      }

      public void Prepare()
      {
         if (isPrepared)
         {
            return;
         }

         // Preparing with no colors added leaves an empty, usable lookup.
         if (data == null)
         {
            data = new Dictionary<string, uint>(StringComparer.Ordinal);
         }

         //Only the main thread is accessing the dictionary anyway, no need to make it thread safe.
         lookup = data.GetAlternateLookup<ReadOnlySpan<char>>();

         isPrepared = true;
      }

      public bool TryGetColor(ReadOnlySpan<char> colorKey, out Color color)
      {
         ThrowIfNotPrepared();

         if (lookup.TryGetValue(colorKey, out var colorValue))
         {
            //Only the main thread is accessing this when called from here, no need to make it thread safe.
            color = colorValue.ToColorFromArgb();
            return true;
         }

         color = default;
         return false;
      }

      #region IEnumerable

      /// <summary>
      /// Enumeration is allowed before Prepare and yields no keys if nothing was added.
      /// </summary>
      IEnumerator<string> IEnumerable<string>.GetEnumerator()
      {
         return (data?.Keys ?? Enumerable.Empty<string>()).GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return (data?.Keys ?? Enumerable.Empty<string>()).GetEnumerator();
      }

      #endregion

      private void ThrowIfPrepared()
      {
         if (isPrepared)
            throw new InvalidOperationException("Cannot add items after Prepare has been called.");
      }

      private void ThrowIfNotPrepared()
      {
         if (!isPrepared)
            throw new InvalidOperationException("Prepare must be called before accessing values.");
      }
   }

}
