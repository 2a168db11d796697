using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum for the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gender male.
        /// </summary>
        Male,

        /// <summary>
        /// Gender female.
        /// </summary>
        Female
    }
}
