/*
 * Attached Content property with no change callback. Nothing here reacts to it, so readers call
 * GetContent.
 */
using System.Windows;

namespace QuareFen.Wpf.Windows
{

	public class StatusBarDecorator
	{

		public static readonly DependencyProperty ContentProperty =
			DependencyProperty.RegisterAttached("Content", typeof(object), typeof(StatusBarDecorator));

		public static object GetContent(DependencyObject obj)
		{
			return obj.GetValue(ContentProperty);
		}

		public static void SetContent(DependencyObject obj, object value)
		{
			obj.SetValue(ContentProperty, value);
		}
	}

}
