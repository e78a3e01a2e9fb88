using System.Windows.Media;

namespace QuareFen.Wpf.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Reads 0xAARRGGBB, for example 0xFF0078D4, as a colour.
        /// </summary>
        public static Color ToColorFromArgb(this uint argb)
        {
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }
    }
}
