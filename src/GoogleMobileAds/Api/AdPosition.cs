namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     The positions of the ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// No explicit values, so the order fixes each member's number.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
