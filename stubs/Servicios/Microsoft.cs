// Replacement for the Microsoft Ads plugin types that MicrosoftAdsBridge.cs names (nothing is called on them).
namespace Microsoft.UnityPlugins
{
	public enum ErrorCode
	{
		Unknown,
		NoAdAvailable,
		NetworkConnectionFailure,
		ServerSideError
	}

	public interface IInterstitialAdFactory
	{
	}
}
