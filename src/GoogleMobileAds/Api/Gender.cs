/*
 * Lists the gender values for ad requests, with Unknown as the zero default.
 */
namespace GoogleMobileAds.Api
{
    // Gender.
    public enum Gender
    {
        Unknown = 0,
        Male,
        Female,
    }
}
