/*
 * Creates a hidden zero-size message window and passes each of its messages to every registered
 * handler in registration order. Handlers can be registered before or after Start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using QuareFen.Windows;

namespace QuareFen.Wpf.Windows
{
	public class WindowsMessageHook : IWindowsMessageHook
	{
		public void Start()
		{
			// The source is not stored, so the hook remains the only link to this window.
			var source = new HwndSource(new HwndSourceParameters("WindowsMessageHook")
			{
				Width = 0,
				Height = 0,
				ParentWindow = IntPtr.Zero,
				WindowStyle = 0x00800000
			});

			source.AddHook(WndProc);
		}

		public void RegisterHandler(IWindowsMessageHandler handler)
		{
			if (handler == null)
			{
				throw new ArgumentNullException("handler");
			}

			handlers.Add(handler);
		}

		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			IntPtr result = IntPtr.Zero;
			foreach (IWindowsMessageHandler handler in handlers)
			{
				IntPtr localResult = handler.HandleMessage(hwnd, msg, wParam, lParam, handled);

				// The first non-zero result is returned, and any non-zero result marks the message
				// handled. Example: handlers returning 0, 5 and 7 give 5 with handled true, and
				// every handler still runs.
				if (result == IntPtr.Zero && localResult != IntPtr.Zero)
					result = localResult;
				if (localResult != IntPtr.Zero)
					handled = true;
			}
			return result;
		}

		private readonly List<IWindowsMessageHandler> handlers = new List<IWindowsMessageHandler>();
	}

}
