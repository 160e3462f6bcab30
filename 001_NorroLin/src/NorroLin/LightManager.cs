using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Stage light control of the match: once the stadium is loaded, puts the stadium lighting and
	/// the effect lights of the scene at their base intensity (no effect blending).
	/// </summary>
	public class LightManager : SingletonMono<LightManager>
	{
		public static LightManager Create(GameObject go)
		{
			return go.AddComponent<LightManager>();
		}

		private void Start()
		{
			const float fxLerp = 0f;
			if (StadiumManager.instance != null)
			{
				StadiumManager.instance.ApplyColorIntensity(fxLerp);
			}
			EffectLight[] effectLights = gameObject.GetComponentsInChildren<EffectLight>(true);
			for (int i = 0; i < effectLights.Length; i++)
			{
				effectLights[i].SetIntensity(fxLerp);
			}
		}
	}
}
