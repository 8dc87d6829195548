// Stand-in for the Unity engine's Social API: a reported score is printed and answered as a success.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: score " + score + " reported to " + board);
			if (callback != null)
			{
				callback(true);
			}
		}
	}
}
