/*
 * Every frame, pins local X and/or Y to the configured values for whichever lock flags are set.
 * The position is written back only when a lock is on.
 */
using UnityEngine;

namespace RendaLor
{
	public class MatchFooter : MonoBehaviour
	{
		public bool lockX;

		public float xPosition;

		public bool lockY;

		public float yPosition;

		private void Update()
		{
			Vector3 t = gameObject.transform.localPosition;

			bool f = false;

			if (lockX) {
				t.x = xPosition;
				f = true;
			}

			if (lockY) {
				t.y = yPosition;
				f = true;
			}

			if (f) {
				gameObject.transform.localPosition = t;
			}
		}
	}
}
