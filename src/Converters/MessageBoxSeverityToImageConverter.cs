using System;
using System.Globalization;
using QuareFen.Presentation.Dialogs;
using QuareFen.Wpf.Dialogs;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Converter which takes care of mapping <see cref="MessageBoxSeverity"/> with the corresponding
/// <see cref="MessageBoxImage"/> used in the large <see cref="QuareFen.Wpf.Dialogs.MessageBox"/> window.
/// All severity levels that do not have a direct 1:1 mapping to <see cref="MessageBoxImage"/> will
/// map to zero (<see cref="MessageBoxImage.None"/>) image.
/// </summary>
public class MessageBoxSeverityToImageConverter : BaseValueConverter
{
	#region Members

	/// <summary>
	/// Converter which uses the image file name to generate an actual bitmap image.
	/// </summary>
	private readonly MessageBoxImageToBitmapConverter bitmaps = new();

	#endregion
	#region BaseValueConverter Overrides

	/// <inheritdoc />
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		#region Implementation

		// If the image type could be mapped to a severity level, convert it to a bitmap image.
		var messageBoxDialogImage = value is MessageBoxSeverity severityLevel ? severityLevel switch
		{
			MessageBoxSeverity.Information => MessageBoxImage.Asterisk,
			MessageBoxSeverity.Warning => MessageBoxImage.Exclamation,
			MessageBoxSeverity.Error => MessageBoxImage.Hand,
			MessageBoxSeverity.Question => MessageBoxImage.Question,
			_ => MessageBoxImage.None,
		} : MessageBoxImage.None;

		// Generate the bitmap image and return it.
		return this.bitmaps.Convert(messageBoxDialogImage, targetType, parameter, culture);

		#endregion
	}

	#endregion
}
