/*
 * Lists the banner placements for the ads API. Values run from Top = 0 to Center = 6, so any
 * stored integer depends on this order.
 */
namespace GoogleMobileAds.Api
{
    // Ad position for banner ad.
    public enum AdPosition
    {
        Top = 0,             // The top of the screen.
        Bottom,              // The bottom of the screen.
        TopLeft,             // The top left of the screen.
        TopRight,            // The top right of the screen.
        BottomLeft,          // The bottom left of the screen.
        BottomRight,         // The bottom right of the screen.
        Center,              // The center of the screen.
    }
}
