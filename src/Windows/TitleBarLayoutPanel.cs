/*
 * Lays out exactly three children in one row. The left child sits at the left edge and the right
 * child at the right edge. The middle child goes into the gap between them according to
 * MiddleChildHorizontalAlignment. Measure throws unless there are three children, while Arrange
 * returns quietly. Each child is placed vertically by its own VerticalAlignment. With
 * UseLayoutRounding, the rectangles are snapped through devicePixelSnapSource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuareFen.Wpf.Display;

namespace QuareFen.Wpf.Windows
{

	public class TitleBarLayoutPanel : Panel
	{

		public HorizontalAlignment MiddleChildHorizontalAlignment
		{
			get { return (HorizontalAlignment)GetValue(MiddleChildHorizontalAlignmentProperty); }
			set { SetValue(MiddleChildHorizontalAlignmentProperty, value); }
		}

		public static readonly DependencyProperty MiddleChildHorizontalAlignmentProperty =
			DependencyProperty.Register("MiddleChildHorizontalAlignment", typeof(HorizontalAlignment), typeof(TitleBarLayoutPanel),
				new FrameworkPropertyMetadata(
					HorizontalAlignment.Center,
					FrameworkPropertyMetadataOptions.AffectsArrange,
					null,
					CoerceMiddleChildHorizontalAlignment));

		/// <summary>
		/// Stretch, the only other HorizontalAlignment value, is coerced to Center.
		/// </summary>
		private static object CoerceMiddleChildHorizontalAlignment(DependencyObject d, object baseValue)
		{
			var alignment = (HorizontalAlignment)baseValue;
			return alignment is HorizontalAlignment.Left or HorizontalAlignment.Center or HorizontalAlignment.Right
				? alignment
				: HorizontalAlignment.Center;
		}
		private readonly DevicePixelSnapSource devicePixelSnapSource = new();

		protected override Size MeasureOverride(Size availableSize)
		{
			if (InternalChildren.Count != 3)
				throw new InvalidOperationException("TitleBarLayoutPanel must have exactly three children.");

			var leftChild = InternalChildren[0];
			var middleChild = InternalChildren[1];
			var rightChild = InternalChildren[2];

			// The side children get the full available size, and the middle child gets the rest.
			// Example: width 800, left 200, right 150 gives the middle 450. An infinite width
			// stays infinite for the middle.
			leftChild.Measure(availableSize);
			rightChild.Measure(availableSize);

			double availableWidthForMiddle = Math.Max(0, availableSize.Width - (leftChild.DesiredSize.Width + rightChild.DesiredSize.Width));
			middleChild.Measure(new Size(availableWidthForMiddle, availableSize.Height));

			double autoHeight = Math.Max(leftChild.DesiredSize.Height, Math.Max(middleChild.DesiredSize.Height, rightChild.DesiredSize.Height));

			// The requested width can exceed the available width when the children do not fit.
			double requestedWidth = leftChild.DesiredSize.Width + middleChild.DesiredSize.Width + rightChild.DesiredSize.Width;

			return new Size(requestedWidth, autoHeight);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			if (InternalChildren.Count != 3)
				return finalSize;

			var leftChild = InternalChildren[0];
			var middleChild = InternalChildren[1];
			var rightChild = InternalChildren[2];

			double leftWidth = leftChild.DesiredSize.Width;
			double middleWidth = middleChild.DesiredSize.Width;
			double rightWidth = rightChild.DesiredSize.Width;

			// The right child is always pinned to the right edge, even when it overlaps the left
			// child.
			double rightStart = finalSize.Width - rightWidth;
			double leftMiddleAvailable = Math.Max(0, rightStart - leftWidth);

			double middleStart;
			double middleActualWidth;
			
			var alignment = MiddleChildHorizontalAlignment;

			// No gap: the middle child gets width 0. Example: width 300, left 200, right 150 gives
			// rightStart 150, a gap of 0 and a start of 200 for every alignment.
			if (leftMiddleAvailable <= 0)
			{
				middleStart = alignment == HorizontalAlignment.Right
					? Math.Max(leftWidth, rightStart)
					: leftWidth;
				middleActualWidth = 0;
			}
			else if (leftMiddleAvailable >= middleWidth)
			{
				// Center uses the whole panel width, not the gap, and the clamp then keeps the
				// middle child between its neighbours. Example: width 1000, left 500, right 100,
				// middle 300 requests 350, which is clamped into [500, 600] and becomes 500.
				double requestedStart = alignment switch
				{
					HorizontalAlignment.Left => leftWidth,
					HorizontalAlignment.Right => rightStart - middleWidth,
					_ => (finalSize.Width - middleWidth) / 2.0
				};

				// The Math.Max keeps the upper bound from falling below the lower one, because
				// Math.Clamp throws when min exceeds max.
				middleStart = Math.Clamp(
					requestedStart,
					leftWidth,
					Math.Max(leftWidth, rightStart - middleWidth));

				middleActualWidth = middleWidth;
			}
			else
			{
				// The middle child is narrowed to the gap. Right alignment ends it at rightStart,
				// and the other alignments start it at the left child's edge.
				middleActualWidth = Math.Max(0, Math.Min(middleWidth, leftMiddleAvailable));

				if (alignment == HorizontalAlignment.Right)
				{
					double desiredRight = rightStart - middleActualWidth;
					middleStart = Math.Max(leftWidth, desiredRight);
				}
				else
				{
					middleStart = leftWidth;
				}
			}

			double leftHeight = leftChild.DesiredSize.Height;
			double middleHeight = middleChild.DesiredSize.Height;
			double rightHeight = rightChild.DesiredSize.Height;

			// Top, or any child that is not a FrameworkElement, stays at y 0 with its desired
			// height. Stretch takes the full panel height.
			double leftY = 0;
			double leftActualHeight = leftHeight;
			if (leftChild is FrameworkElement leftFe)
			{
				switch (leftFe.VerticalAlignment)
				{
					case VerticalAlignment.Center:
						leftY = (finalSize.Height - leftHeight) / 2.0;
						break;
					case VerticalAlignment.Bottom:
						leftY = finalSize.Height - leftHeight;
						break;
					case VerticalAlignment.Stretch:
						leftActualHeight = finalSize.Height;
						break;
				}
			}

			var leftRect = new Rect(0, leftY, leftWidth, leftActualHeight);

			double middleY = 0;
			double middleActualHeight = middleHeight;
			if (middleChild is FrameworkElement middleFe)
			{
				switch (middleFe.VerticalAlignment)
				{
					case VerticalAlignment.Center:
						middleY = (finalSize.Height - middleHeight) / 2.0;
						break;
					case VerticalAlignment.Bottom:
						middleY = finalSize.Height - middleHeight;
						break;
					case VerticalAlignment.Stretch:
						middleActualHeight = finalSize.Height;
						break;
				}
			}

			var middleRect = new Rect(middleStart, middleY, middleActualWidth, middleActualHeight);

			double rightY = 0;
			double rightActualHeight = rightHeight;
			if (rightChild is FrameworkElement rightFe)
			{
				switch (rightFe.VerticalAlignment)
				{
					case VerticalAlignment.Center:
						rightY = (finalSize.Height - rightHeight) / 2.0;
						break;
					case VerticalAlignment.Bottom:
						rightY = finalSize.Height - rightHeight;
						break;
					case VerticalAlignment.Stretch:
						rightActualHeight = finalSize.Height;
						break;
				}
			}

			var rightRect = new Rect(rightStart, rightY, rightWidth, rightActualHeight);

			if (UseLayoutRounding)
			{
				// The DPI scale must be set before RoundRectangle reads DevicePixelSnap.
				devicePixelSnapSource.SetDpiScaleFrom(this);
				var dpiScale = VisualTreeHelper.GetDpi(this);
				double scaleX = dpiScale.DpiScaleX;

				leftRect = RoundRectangle(leftRect, scaleX);
				middleRect = RoundRectangle(middleRect, scaleX);
				rightRect = RoundRectangle(rightRect, scaleX);
			}

			leftChild.Arrange(leftRect);
			middleChild.Arrange(middleRect);
			rightChild.Arrange(rightRect);

			return finalSize;
		}

		/// <summary>
		/// Snaps X, Y, Width and Height independently through the current DevicePixelSnap.
		/// </summary>
		private Rect RoundRectangle(Rect rect, double scale)
		{
			var devicePixelSnap = devicePixelSnapSource.DevicePixelSnap;
			return new Rect(
				devicePixelSnap.SnapValue(rect.X),
				devicePixelSnap.SnapValue(rect.Y),
				devicePixelSnap.SnapValue(rect.Width),
				devicePixelSnap.SnapValue(rect.Height)
			);
		}

	}

}
