// Stand-in for the ad plugin's AdSize and AdRequest, which src/GoogleMobileAds/Common/ names:
// empty, since nothing calls their members.
namespace GoogleMobileAds.Api {
    public class AdSize {
    }

    public class AdRequest {
    }
}
