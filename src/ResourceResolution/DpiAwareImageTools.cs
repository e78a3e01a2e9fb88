using System;
using System.Windows.Media.Imaging;

namespace QuareFen.Wpf.ResourceResolution
{
    public static class DpiAwareImageTools
    {
        /// <summary>
        /// Loads an image of this assembly's Images folder, for example "warning" and "png".
        /// </summary>
        public static BitmapImage LoadImage(string name, string extension)
        {
            return new BitmapImage(new Uri($"pack://application:,,,/QuareFen.Wpf;component/Images/{name}.{extension}", UriKind.Absolute));
        }
    }
}
