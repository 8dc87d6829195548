/*
 * Serializable pair of a target GameObject and an on/off flag, which is on by default.
 */
using System;
using UnityEngine;

namespace TouchControlsKit {
	[Serializable]
	public class Receiver {
		public GameObject receiver;
		public Boolean enabled = true;
	}
}
