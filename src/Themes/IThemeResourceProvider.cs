using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace QuareFen.Wpf.Themes
{
   /// <summary>
   /// Enumerates its colour keys and gives the colour of each.
   /// </summary>
   public interface IThemeResourceProvider : IEnumerable<string>
   {
      bool TryGetColor(ReadOnlySpan<char> colorKey, out Color color);
   }
}
