using UnityEngine;

namespace Torravan
{
	public static class TransformExtensions
	{
		/// <summary>
		/// Sets only the local x position.
		/// </summary>
		public static void SetLocalPositionX(this Transform transform, float x)
		{
			Vector3 position = transform.localPosition;
			position.x = x;
			transform.localPosition = position;
		}
	}
}
