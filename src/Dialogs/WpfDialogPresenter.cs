using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using QuareFen.Presentation.Dialogs;

namespace QuareFen.Wpf.Dialogs;

/// <summary>
/// Presents retained dialog hosts as native WPF windows.
/// </summary>
public sealed class WpfDialogPresenter : IDialogPresenter
{
	private readonly IReadOnlyList<IWpfDialogShell> shells;
	// The window each in-flight surface's view is shown in, so that a surface owned by another
	// can be owned by that surface's window.
	private readonly Dictionary<object, Window> windowsOfViews = new();

	/// <param name="shells">The dialog shells, one per source of windows.</param>
	public WpfDialogPresenter(IEnumerable<IWpfDialogShell> shells)
	{
		ArgumentNullException.ThrowIfNull(shells);
		// The shells are copied once here, so the order they came in decides which one shows a
		// view, and later changes to the sequence are never seen.
		this.shells = shells.ToArray();
	}

	/// <inheritdoc/>
	public Task PresentAsync(DialogSurface surface, DialogHost host)
	{
		ArgumentNullException.ThrowIfNull(surface);
		ArgumentNullException.ThrowIfNull(host);

		// The dialog's window is found before its owner so that an owner resolving to that same
		// window can be dropped.
		Window window = WindowOf(surface);
		Window? owner = OwnerOf(host, window);

		if (owner is not null)
		{
			// Only a window whose location was left unchosen is centred on its owner.
			window.Owner = owner;
			// A window left at Manual with NaN Left and Top has no location of its own; Manual
			// with Left set to 100 counts as chosen and keeps it.
			if (!ChoseLocation(window))
			{
				window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			}
		}

		// Registered before showing so that a dialog opened from inside this one while it is modal
		// finds this window as its owner; the finally removes it even when showing throws.
		windowsOfViews[surface.View] = window;
		try
		{
			new ShownDialog(window, host).Show();
		}
		finally
		{
			windowsOfViews.Remove(surface.View);
		}

		// ShowDialog blocks, so this completed task is returned only after the dialog has closed.
		return Task.CompletedTask;
	}

	/// <summary>
	/// The window that shows <paramref name="surface"/>'s view.
	/// </summary>
	/// <exception cref="InvalidOperationException">
	/// No shell shows the view as a window.
	/// </exception>
	private Window WindowOf(DialogSurface surface)
	{
		// The first shell that returns a window wins.
		foreach (IWpfDialogShell shell in this.shells)
		{
			Window? window = shell.Shell(surface.View);
			if (window is not null)
			{
				return window;
			}
		}

		throw new InvalidOperationException(
			surface.ViewModel.GetType().Name + " is registered against "
			+ surface.View.GetType().Name
			+ ", which none of the dialog shells shows as a window.");
	}

	private static bool ChoseLocation(Window window)
	{
		return window.WindowStartupLocation != WindowStartupLocation.Manual
			|| !double.IsNaN(window.Left) || !double.IsNaN(window.Top);
	}

	/// <summary>
	/// The window an owner uses, or the main window for an owner that is not one.
	/// </summary>
	private Window? OwnerOf(DialogHost host, Window dialogWindow)
	{
		// A view that is itself a window owns directly; the view of a dialog still showing lends
		// its window; anything else falls back to the main window, which is null without a running
		// Application.
		Window? owner = host.Owner.View switch
		{
			Window ownerWindow => ownerWindow,
			object viewOfOwner when this.windowsOfViews.TryGetValue(viewOfOwner, out Window? ownersWindow) => ownersWindow,
			_ => Application.Current?.MainWindow,
		};

		// A window cannot own itself.
		return owner == dialogWindow ? null : owner;
	}

	/// <summary>
	/// A window's showing and retirement.
	/// </summary>
	private sealed class ShownDialog
	{
		private readonly Window window;
		private readonly DialogHost host;
		private bool windowClosed;
		private bool finished;

		internal ShownDialog(Window window, DialogHost host)
		{
			this.window = window;
			this.host = host;
		}

		internal void Show()
		{
			// Both handlers are attached before the host is watched, so a close started at any
			// point is seen.
			this.window.Closing += OnClosing;
			this.window.Closed += OnClosed;

			try
			{
				// If the host is already closed, the close is queued now and runs once
				// ShowDialog's loop starts pumping.
				this.WaitForHostClosed();

				// ShowDialog returns once OnClosed has run, so the surface is already retired.
				this.window.ShowDialog();
			}
			finally
			{
				// Set before detaching, so a close still queued on the dispatcher after this
				// returns does nothing.
				this.finished = true;
				this.window.Closing -= OnClosing;
				this.window.Closed -= OnClosed;
			}
		}

		private void OnClosing(object? sender, System.ComponentModel.CancelEventArgs args)
		{
			// Only a refused close needs handling; an accepted one continues to OnClosed.
			if (!args.Cancel)
			{
				return;
			}

			// Cancelling OnClosing refuses the close, but a confirming host has just closed
			// itself.
			Task? previous = this.host.Closed;
			this.host.Reopen();

			// A new Closed task needs its own continuation; the old one is already being watched.
			if (!ReferenceEquals(this.host.Closed, previous))
			{
				this.WaitForHostClosed();
			}
		}

		private void OnClosed(object? sender, EventArgs args)
		{
			// Set before closing the host, so the CloseWindow that this queues does nothing.
			this.windowClosed = true;
			if (!this.host.IsClosed)
			{
				// The user closed the window, so the host is closed with it.
				this.host.Close();
			}
		}

		private void WaitForHostClosed()
		{
			// Continues synchronously at the point the host closes, and schedules closing the
			// window for later on the dispatcher.
			this.host.Closed.ContinueWith(
				_ => this.window.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)CloseWindow),
				CancellationToken.None,
				TaskContinuationOptions.ExecuteSynchronously,
				TaskScheduler.Default);
		}

		private void CloseWindow()
		{
			// Skipped once the window is gone or Show has returned, so Close is never called on a
			// closed window.
			if (!this.windowClosed && !this.finished)
			{
				this.window.Close();
			}
		}
	}
}
