namespace Microsoft.UnityPlugins
{
    /// <summary>
    /// Event arguments for Ad error events.
    /// </summary>
    public class AdErrorEventArgs
    {
        /// <summary>
        /// Initialize an object of the AdErrorEventArgs class.
        /// </summary>
        /// <param name="code">The error code of the error event.</param>
        /// <param name="message">The description of the error.</param>
        public AdErrorEventArgs(ErrorCode code, string message)
        {
            // Both values are set only here. The private setters keep the event arguments
            // read-only after construction.
            ErrorCode = code;
            ErrorMessage = message;
        }
        /// <summary>
        /// Gets the error code of the error event.
        /// </summary>
        public ErrorCode ErrorCode { get; private set; }
        /// <summary>
        /// Gets the description of the error.
        /// </summary>
        public string ErrorMessage { get; private set; }
    }

    /// <summary>
    /// Bridge through which Unity code reaches the Microsoft Ads SDK.
    /// </summary>
    public class MicrosoftAdsBridge
    {
        /// <summary>
        /// Gets or sets the interstitial ad factory that is used to create the ad.
        /// </summary>
        public static IInterstitialAdFactory InterstitialAdFactory { get; set; }
    }
}
