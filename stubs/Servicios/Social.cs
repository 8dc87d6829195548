// Stand-in for the Unity engine's Social API: a reported score is printed, kept and answered as a success.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly Dictionary<string, long> Puntuaciones = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Puntuaciones[board] = score;
			Debug.Log("Social: score " + score + " reported to " + board);
			if (callback != null)
			{
				callback(true);
			}
		}
	}
}
