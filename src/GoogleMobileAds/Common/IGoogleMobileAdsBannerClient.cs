using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    //
    // This interface abstracts the platform specific details of mapping an AdView and its events
    // to the platform agnostic equivalent.
    //
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create a native banner ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load a new ad for the banner view.
        void LoadAd(AdRequest request);

        // Display the banner view on the screen.
        void ShowBannerView();

        // Hide the banner view from the screen
        void HideBannerView();

        // Destroy the banner & its view.
        void DestroyBannerView();
    }
}
