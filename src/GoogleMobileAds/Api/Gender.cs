namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum representing supported values for setting user gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Gender male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Gender female.
        /// </summary>
        Female = 2
    };
}
