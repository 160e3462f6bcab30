/*
 * Turns the object each frame so that its forward axis points opposite to its movement since the
 * last frame. When it has not moved, its rotation is left unchanged.
 */
using UnityEngine;

namespace NorroLin
{
	/// <summary>
	/// 移動後、現在位置と移動前の位置から向きを調整
	/// </summary>
	public class EffectVelocityLookat : MonoBehaviour
	{
		private Vector3 prevPosition;

		void Start ()
		{
			prevPosition = this.transform.position;
		}

		void Update()
		{
			var d = this.transform.position - this.prevPosition;

			if (d.magnitude > 0)
			{
				var p = this.transform.position - d.normalized;
				this.transform.LookAt(p);
			}

			prevPosition = this.transform.position;
		}
	}
}
