namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Determines the position of ads on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Declaration order sets the values, with Top as 0. Reordering shifts them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
