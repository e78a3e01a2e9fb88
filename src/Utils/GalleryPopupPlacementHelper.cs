/*
 * Markup extension whose value is a popup placement callback; the constructor reads the
 * application's FlowDirection resource once, and that value picks the placement.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace QuareFen.Wpf.Utils;
public class GalleryPopupPlacementHelper : MarkupExtension
{
    private FlowDirection flowDirection;
    public GalleryPopupPlacementHelper()
    {
        flowDirection = (FlowDirection)Application.Current.TryFindResource("FlowDirection");
    }

    public CustomPopupPlacementCallback SimplePlacementCallback => GetSimplePlacement;

    public CustomPopupPlacement[] GetSimplePlacement(Size popupSize, Size targetSize, Point offset)
    {
        // Left-to-right places the popup at the target's origin; otherwise X is moved by the popup
        // width, e.g. a 240-wide popup gets X = -240. PrimaryAxis None gives no preferred axis for
        // repositioning.
        if (this.flowDirection == FlowDirection.LeftToRight)
        {
            return
                new CustomPopupPlacement[]
                {
                    new CustomPopupPlacement()
                    {
                        Point = new Point(0, 0),
                        PrimaryAxis = PopupPrimaryAxis.None
                    }
                };
        }
        else
        {
            return
                new CustomPopupPlacement[]
                {
                    new CustomPopupPlacement()
                    {
                        Point = new Point(-popupSize.Width, 0),
                        PrimaryAxis = PopupPrimaryAxis.None
                    }
                };
        }
    }

    /// <summary>
    /// XAML receives the callback itself, not this extension instance.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this.SimplePlacementCallback;
    }
}
