// Stand-in for Unity Standard Assets' SmoothFollow camera rig: what it follows and from how far; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour {
		public Transform target;
		public float distance, height;
	}
}
