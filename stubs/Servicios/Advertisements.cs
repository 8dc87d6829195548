// Stand-in for the Unity Ads service: always supported and ready; a shown ad is printed and answered with Resultado.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult Resultado = ShowResult.Finished;
		public static int Mostrados;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool IsReady()
		{
			return true;
		}

		public static bool IsReady(string placement)
		{
			return true;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string placement, ShowOptions options)
		{
			Mostrados++;
			Debug.Log("Ads: " + (placement ?? "interstitial") + " shown");
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(Resultado);
			}
		}
	}
}
