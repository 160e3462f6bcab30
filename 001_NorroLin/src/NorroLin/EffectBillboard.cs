/*
 * Turns the object each frame to face the JuegoCameraManager camera. If there is no manager it
 * faces targetCamera, and if neither exists it faces the world origin. With onlyRotationY set, the
 * look target is held at the object's own height, so the object turns only around Y.
 */
using UnityEngine;

namespace NorroLin
{
	/// <summary>
	/// カメラにビルボードする
	/// </summary>
	public class EffectBillboard : MonoBehaviour
	{
		public bool onlyRotationY;
		/// <summary>
		/// マネージャーからカメラを取得出来なかったとき用
		/// </summary>
		public Transform targetCamera;
		
		private void Update ()
		{
			Vector3 cameraPosition	= Vector3.zero;

			if(Torravan.SingletonMono<JuegoCameraManager>.instance != null)
			{
				cameraPosition = Torravan.SingletonMono<JuegoCameraManager>.instance.GetCamera().gameObject.transform.position;
			}
			else if (targetCamera)
			{
				cameraPosition = targetCamera.position;
			}

			if (onlyRotationY)
			{
				cameraPosition.y = transform.position.y;
			}

			transform.LookAt(cameraPosition);
		}
	}
}
