// Stand-in for GoogleMobileAds.Api.MobileAds and AdRequest: initialisation does nothing and a
// request carries nothing; ads load at once.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public AdRequest Build() => new AdRequest();
        }
    }
}
