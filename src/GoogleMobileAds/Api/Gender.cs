namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A collection of valid gender values to use with
    /// AdRequestBuilder.SetGender(.)
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
