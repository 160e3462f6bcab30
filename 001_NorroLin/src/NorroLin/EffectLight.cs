/*
 * Holds a light rig a short distance beyond the target player as seen from the camera, at ground
 * height and facing the player, and blends its lights toward the stadium's FX intensity. Init
 * records each child Light's starting intensity as the lerp origin used by SetIntensity. For that
 * reason Create should be used instead of adding the component alone.
 */
using UnityEngine;

namespace NorroLin
{
	/// <summary>
	/// ライトの調整
	/// カメラから見て対象の選手の少し手前で固定
	/// </summary>
	public class EffectLight : MonoBehaviour
	{
		public Transform targetCamera;
		public Transform targetPlayer;
		
		private Light[] lights;
		private float[] initIntensity;
		
		
		public static EffectLight Create( GameObject go )
		{
			var component = go.AddComponent<EffectLight>();
			component.Init();
			
			return component;
		}
		private void Init()
		{
			lights = gameObject.GetComponentsInChildren<Light>();
			
			if( lights != null )
			{
				initIntensity = new float[ lights.Length ];
				
				for( int i = 0; i < lights.Length; ++i )
				{
					initIntensity[ i ] = lights[ i ].intensity;
				}
			}
		}
		
		private void Update()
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
			
			if (targetPlayer != null)
			{
				// Example: camera at (0,5,0) and player at (0,1,10) give the flattened direction
				// (0,0,1). The rig then sits at (0,0,13) and looks at (0,0,10).
				Vector3 moveDir = targetPlayer.position - cameraPosition;
				moveDir.y = 0;
				moveDir.Normalize();
				Vector3 targetPos = targetPlayer.position + (moveDir * 3f);
				targetPos.y = 0;
				transform.position = targetPos;
				
				Vector3 lookAtPoint = targetPlayer.position;
				lookAtPoint.y = 0;
				transform.LookAt( lookAtPoint );
			}
		}
		
		/// <summary>
		/// 貯めている初期値からスタジアムのデータから算出して変更する
		/// </summary>
		/// <param name="fxLerp">Fx lerp.</param>
		public void SetIntensity(float fxLerp)
		{
			//ライトがない
			if(lights == null)
			{
				return;
			}
			
			StadiumLightingData stadiumLightingData = Torravan.SingletonMono<StadiumManager>.instance.GetStadiumLightingData();
			
			if(stadiumLightingData == null)
			{
				return;
			}
			
			for (int i = 0; i < lights.Length; ++i)
			{
				var light = lights[i];
				// fxLerp 0 keeps the recorded intensity and 1 gives FXLightIntensity. For example,
				// recorded 2 and stadium 4 with fxLerp 0.5 give 3. Mathf.Lerp clamps fxLerp to
				// 0..1.
				float intensity = Mathf.Lerp(initIntensity[i], stadiumLightingData.FXLightIntensity, fxLerp);
				light.intensity = intensity;
			}
		}
	}
}
