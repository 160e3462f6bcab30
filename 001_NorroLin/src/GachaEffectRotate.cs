/*
 * Spins its transform every frame by x, y and z degrees, unscaled by frame time.
 */
using UnityEngine;

public class GachaEffectRotate : MonoBehaviour
{
		public float x;
		public float y;
		public float z;

		void Start ()
		{
		}

		void Update ()
		{
				transform.Rotate (x, y, z);
		}
}
