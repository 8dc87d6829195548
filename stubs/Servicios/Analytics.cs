// Stand-in for the Unity Analytics service: each custom event is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string name, IDictionary<string, object> data)
		{
			string campos = data == null ? "" : string.Join(", ", data.Select(p => p.Key + ": " + p.Value));
			Debug.Log("Analytics: " + name + " {" + campos + "}");
		}
	}
}
