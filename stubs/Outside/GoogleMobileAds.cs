// Stand-in for the Google Mobile Ads library (GoogleMobileAds.Api): interstitials are recorded, nothing is
// shown or fetched. (AdFailedToLoadEventArgs of this namespace is in src/GoogleMobileAds/Api.)
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        /// <summary>How many times this ad has been shown.</summary>
        public int shownCount { get; private set; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        /// <summary>Counts a show when loaded, then unloads; does nothing when not loaded.</summary>
        public void Show()
        {
            if (!loaded) return;
            shownCount++;
            loaded = false;
        }
    }
}
