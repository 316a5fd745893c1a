namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum representing the positions where a banner ad can be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Display the banner at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Display the banner at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Display the banner at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Display the banner at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Display the banner at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Display the banner at the bottom right of the screen.
        /// </summary>
        BottomRight = 5
    };
}
