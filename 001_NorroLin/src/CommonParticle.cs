/*
 * Spawns a screen particle effect, chosen by effect type, under a given parent. Create turns the
 * type into a bundle path with GetPath, loads the prefab through BundleResource, clones it with
 * the local Instantiate, and attaches a CommonParticle component whose Init is empty.
 */
using UnityEngine;
using Torravan;

public class CommonParticle : MonoBehaviour
{
	public static CommonParticle Create(GameObject parent, FOX3api.ConfigScreenEffectType type)
	{
		//. 1. create GameObject
		string path = GetPath (type);

		var prefab = BundleResource.Load<GameObject> (path);
		var go = Instantiate(prefab, parent.transform);

		var instance = go.AddComponent<CommonParticle>();
		instance.Init();

		return instance;
	}

	private static GameObject Instantiate(GameObject prefab, Transform parent)
	{
		var go = Object.Instantiate<GameObject>(prefab);

		go.transform.SetParent(parent);
		// SetParent keeps the world position by default, so the prefab's local position, rotation
		// and scale are copied again after parenting.
		go.transform.localPosition = prefab.transform.localPosition;
		go.transform.localRotation = prefab.transform.localRotation;
		go.transform.localScale    = prefab.transform.localScale;

		// 親Prefabのパーティクルが再生されない問題対応
		go.SetActive(false);
		go.SetActive(true);

		return go;
	}

	static string GetPath(FOX3api.ConfigScreenEffectType type)
	{
		switch (type) {

		case FOX3api.ConfigScreenEffectType.EFFECT_SNOW:
			return "Init/CommonEffect/Particles/Prefabs/Particle_Snow.prefab";

		case FOX3api.ConfigScreenEffectType.EFFECT_CHERRY:
			return "Init/CommonEffect/Particles/Prefabs/Particle_Sakura.prefab";

		case FOX3api.ConfigScreenEffectType.EFFECT_PAULOWNIA:
			return "Init/CommonEffect/Particles/Prefabs/Particle_Momizi.prefab";

		case FOX3api.ConfigScreenEffectType.EFFECT_RAIN:
			return "Init/CommonEffect/Particles/Prefabs/Particle_Rain.prefab";

		case FOX3api.ConfigScreenEffectType.EFFECT_CONFETTI:
			return "Init/CommonEffect/Particles/Prefabs/Particle_Confetti.prefab";

		default:
			// An unknown type asserts and returns null, and Create still passes that null path on
			// to BundleResource.Load.
			Torravan.DebugUtils.Assert (false, "Unknown particle type: " + type);
			return null;
		}
	}

	void Init()
	{
	}
}
