// Replacement for the TouchControlsKit package: the d-pad and the buttons that the host presses.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	/// <summary>A d-pad on screen, found by its object's name; it holds its axes until it is released or reset.</summary>
	public class DPadBase : MonoBehaviour
	{
		public float horizontal;
		public void ControlReset() { horizontal = 0; }
	}

	public static class InputManager
	{
		static readonly Dictionary<string, int> pulsados = new Dictionary<string, int>();

		/// <summary>The host presses a button; it is down only in the next frame.</summary>
		public static void Pulsar(string buttonName) { pulsados[buttonName] = Time.frameCount + 1; }

		/// <summary>A new launch has no buttons pending.</summary>
		internal static void Limpiar() { pulsados.Clear(); }

		public static bool GetButtonDown(string buttonName) { return pulsados.TryGetValue(buttonName, out int f) && f == Time.frameCount; }

		/// <summary>A hidden d-pad gives nothing.</summary>
		public static float GetAxis(string controllerName, string axisName)
		{
			GameObject g = GameObject.Find(controllerName);
			DPadBase d = g ? g.GetComponent<DPadBase>() : null;
			if (d == null) return 0;
			return d.horizontal;
		}
	}
}
