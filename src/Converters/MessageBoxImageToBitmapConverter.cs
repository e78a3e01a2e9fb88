/*
 * Maps a MessageBoxImage to an icon loaded by DpiAwareImageTools from a base name and "png";
 * MessageBoxSeverityToImageConverter feeds it None for unmapped severities.
 */
using System.Windows.Media.Imaging;
using QuareFen.Wpf.Dialogs;
using QuareFen.Wpf.ResourceResolution;

namespace QuareFen.Wpf.Converters;

public class MessageBoxImageToBitmapConverter : BaseValueConverter
{
	public override object Convert(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		BitmapImage image = null;
		// A null value throws on this unboxing cast.
		switch ((MessageBoxImage)value)
		{
			case MessageBoxImage.Asterisk:
				image = DpiAwareImageTools.LoadImage("information", "png");
				break;
			case MessageBoxImage.Hand:
				image = DpiAwareImageTools.LoadImage("error", "png");
				break;
			case MessageBoxImage.Exclamation:
				image = DpiAwareImageTools.LoadImage("warning", "png");
				break;
			case MessageBoxImage.Question:
				image = DpiAwareImageTools.LoadImage("question", "png");
				break;
			case MessageBoxImage.Done:
				image = DpiAwareImageTools.LoadImage("MessageBoxDone", "png");
				break;
			// Values without a case, such as None, leave the image null.
			default:
				break;
		}

		return image;
	}
}
