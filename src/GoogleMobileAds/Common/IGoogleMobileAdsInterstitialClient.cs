using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    //
    // This interface abstracts the platform specific details of mapping an InterstitialAd
    // and its events to the platform agnostic equivalent.
    //
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create a native interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load a new interstitial ad.
        void LoadAd(AdRequest request);

        // Dermine whether an interstital ad is loaded
        bool IsLoaded();

        // Display the interstitial ad on the screen.
        void ShowInterstitial();

        // Destroy the interstitial ad & its view.
        void DestroyInterstitial();

        // Set In-App Purchase Listener Params, allowing this plugin to handle
        // purchases instead of the one provided natively by Google Play Services.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
