// Stand-in for the namespaces of outside packages that the scripts name in `using` lines but never use.
namespace UnityEngine.Purchasing
{
	internal static class Espacio
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal static class Espacio
	{
	}
}

namespace UnityEngine.PostProcessing
{
	internal static class Espacio
	{
	}
}

namespace AppAdvisory.Ads
{
	internal static class Espacio
	{
	}
}
