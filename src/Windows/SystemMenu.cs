/*
 * A control that opens the window menu of its ChromeWindow2. A single right-click opens it at the
 * pointer, and a single left-click opens it under the control's bottom-left corner. A double
 * left-click closes the window. For non-client hit testing it reports 1 for every point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuareFen.Wpf.Windows
{

	public class SystemMenu : Control, INonClientArea
	{

		static SystemMenu()
		{
			// Makes themes look up the default style keyed by the SystemMenu type.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SystemMenu), new FrameworkPropertyMetadata(typeof(SystemMenu)));
		}

		protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
		{
			// Right-clicks with other click counts are left unhandled and keep routing.
			if (e.ClickCount == 1)
			{
				Point point = e.MouseDevice.GetPosition(this);
				ShowSystemMenu(this, point);
				e.Handled = true;
				return;
			}
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (e.ClickCount == 1)
			{
				// (0, ActualHeight) is the control's bottom-left corner in its own coordinates, so
				// the menu opens just below it.
				Point point = new Point(0, ActualHeight);
				ShowSystemMenu(this, point);
			}
			else if (e.ClickCount == 2)
			{
				// A third or later click falls to the else branch and stays unhandled.
				Window window = Window.GetWindow(this);
				if (window != null)
					SystemCommands.CloseWindow(window);
			}
			else
				return;
			e.Handled = true;
		}

		private static void ShowSystemMenu(FrameworkElement element, Point point)
		{
			// Windows that are not ChromeWindow2 show no menu, yet the calling handler still marks
			// the click handled.
			ChromeWindow2 window = Window.GetWindow(element) as ChromeWindow2;
			if (window != null)
				window.ShowWindowMenu(element, point, element.RenderSize);
		}

		uint INonClientArea.HitTest(Point point)
		{
			return 1;
		}

	}

}
