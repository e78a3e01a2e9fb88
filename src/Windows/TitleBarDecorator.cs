/*
 * Works like RibbonBarDecorator but only for OfficeSuiteWindow. Setting the attached Content
 * registers a MainWindowMode listener that collapses the visual parent of the content in
 * FullScreen and shows it in any other mode. The listener is removed on Closed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuareFen.Wpf.Windows
{

	public class TitleBarDecorator
	{

		public static readonly DependencyProperty ContentProperty =
			DependencyProperty.RegisterAttached("Content", typeof(object), typeof(TitleBarDecorator),
				new PropertyMetadata(OnContentPropertyChanged));
		
		private static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is OfficeSuiteWindow window)
			{
				// Each change of Content adds one more listener for this window.
				DependencyPropertyDescriptor.FromProperty(OfficeSuiteWindow.MainWindowModeProperty, typeof(ChromeWindow)).AddValueChanged(window, OnIsFullscreenPropertyChanged);

				// Removing the listener on Closed stops the descriptor from holding the closed
				// window.
				window.Closed += (s, eventArgs) => { DependencyPropertyDescriptor.FromProperty(OfficeSuiteWindow.MainWindowModeProperty, typeof(ChromeWindow)).RemoveValueChanged(window, OnIsFullscreenPropertyChanged); };
			}
		}

		private static void OnIsFullscreenPropertyChanged(object sender, EventArgs eventArgs)
		{
			if (sender is OfficeSuiteWindow window)
			{

				if (GetContent(window) is DependencyObject dependencyObject)
				{
					// The visual parent is toggled rather than the content. Content without a
					// UIElement parent yet, or that is not a DependencyObject, is skipped.
					if (VisualTreeHelper.GetParent(dependencyObject) is UIElement uiElement)
					{
						uiElement.Visibility = window.MainWindowMode == WindowMode.FullScreen
							? Visibility.Collapsed
							: Visibility.Visible;
					}
				}
			}
		}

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
