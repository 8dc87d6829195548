// Stand-in for the Microsoft Ads plugin types that MicrosoftAdsBridge.cs names (nothing is called on them).
namespace Microsoft.UnityPlugins
{
	public enum ErrorCode
	{
	}

	public interface IInterstitialAdFactory
	{
	}
}
