namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event data for an ad that failed to load. It holds only the error message.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the Mobile Ads SDK error message describing why ad failed to load.
        /// </summary>
        /// <returns>The message.</returns>
        public string Message { get; set; }
    }
}
