/*
 * Provides an attached Content property for a window. When it is set on a ChromeWindow, a listener
 * is registered on MainWindowMode. That listener collapses the visual parent of the content while
 * an OfficeSuiteWindow is full screen and shows it otherwise. The listener is removed when the
 * window closes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace QuareFen.Wpf.Windows
{

	public class RibbonBarDecorator
	{

		public static readonly DependencyProperty ContentProperty =
			DependencyProperty.RegisterAttached("Content", typeof(object), typeof(RibbonBarDecorator),
				new PropertyMetadata(OnContentPropertyChanged));

		private static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is ChromeWindow window)
			{
				// The listener is added each time Content changes on the window.
				DependencyPropertyDescriptor.FromProperty(OfficeSuiteWindow.MainWindowModeProperty, typeof(ChromeWindow)).AddValueChanged(window, OnIsFullscreenPropertyChanged);

				// AddValueChanged holds a strong reference to the window, so it is removed on
				// Closed to let a closed window be released.
				window.Closed += (s, eventArgs) => { DependencyPropertyDescriptor.FromProperty(OfficeSuiteWindow.MainWindowModeProperty, typeof(ChromeWindow)).RemoveValueChanged(window, OnIsFullscreenPropertyChanged); };
			}
		}

		private static void OnIsFullscreenPropertyChanged(object sender, EventArgs eventArgs)
		{
			// A ChromeWindow that is not an OfficeSuiteWindow is subscribed but ignored here.
			if (sender is OfficeSuiteWindow window)
			{

				if (GetContent(window) is DependencyObject dependencyObject)
				{
					// The parent container is hidden, not the content itself. Nothing happens
					// until the content has a UIElement visual parent, and nothing is applied
					// until the first mode change.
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
