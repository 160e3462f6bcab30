/*
 * Dresses a player object from model data in two passes. The head bone is taken from the Animator,
 * or the object's own transform when there is no Animator or it has no head bone. Fresh head and
 * hair prefabs are attached there, and their main textures are set; hair also gets its tint. Then
 * body skin and kit textures go onto every skinned mesh renderer under the object, skipping
 * renderers inside the head and hair models. Calling Init again redresses the object, because the
 * last head and hair are kept in fields and destroyed before new ones are attached.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Sits on the scene player prefab and dresses it from the model data: head and hair models
	/// on the head bone, skin, hair tint and the team kit textures on the materials.
	/// </summary>
	public class PlayerCreator : MonoBehaviour
	{
		/// <summary>
		/// Kept between calls so the next Init can destroy this model, and so body renderers inside
		/// it are skipped.
		/// </summary>
		private GameObject m_Head;
		private GameObject m_Hair;

		/// <summary>
		/// The bundles hold one texture per path, so needHighColorTexture loads the same ones.
		/// </summary>
		public void Init(PlayerProxy.PlayerModelData modelData, bool needHighColorTexture)
		{
			Transform headBone = transform;
			Animator animator = GetComponent<Animator>();
			if (animator != null)
			{
				Transform bone = animator.GetBoneTransform(HumanBodyBones.Head);
				if (bone != null)
				{
					headBone = bone;
				}
			}

			// Head and hair models
			Texture2D headTexture = LoadTexture(modelData.HeadData.TexturePath, needHighColorTexture);
			// AttachModel returns null for an empty path or a prefab that fails to load;
			// SetMainTexture then does nothing.
			m_Head = AttachModel(modelData.HeadData.ModelPath, headBone, m_Head);
			SetMainTexture(m_Head, headTexture, null);

			Texture2D hairTexture = LoadTexture(modelData.HairData.TexturePath, needHighColorTexture);
			m_Hair = AttachModel(modelData.HairData.GeometryPath, headBone, m_Hair);
			// The head passes null, which leaves its material colour as it is; the hair's material
			// colour takes the tint when it has a value.
			SetMainTexture(m_Hair, hairTexture, modelData.HairData.Tint);

			// Body skin and team kit, on the materials of the body itself
			PlayerProxy.PlayerUniformModelData uniform = modelData.UniformData;
			// Keys are shader property names. A null texture (empty path or failed load) is
			// skipped below, so that slot keeps the material's existing texture.
			var textures = new Dictionary<string, Texture2D>()
			{
				{ "_MainTex", LoadTexture(modelData.BodyData.TexturePath, needHighColorTexture) },
				{ "_JerseyTex", LoadTexture(uniform.JerseyTexturePath, needHighColorTexture) },
				{ "_ShortsTex", LoadTexture(uniform.ShortsTexturePath, needHighColorTexture) },
				{ "_ShoesTex", LoadTexture(uniform.ShoesTexturePath, needHighColorTexture) },
				{ "_CrestTex", LoadTexture(uniform.CrestTexturePath, needHighColorTexture) },
				{ "_GloveTex", LoadTexture(uniform.GloveTexturePath, needHighColorTexture) },
			};
			// Passing true includes inactive renderers, so hidden parts are textured too.
			SkinnedMeshRenderer[] bodyRenderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);
			for (int i = 0; i < bodyRenderers.Length; i++)
			{
				// Head and hair hang under the head bone, which lies under this object, so they
				// would be found here; skipping them stops the body textures from overwriting
				// their own.
				if (IsPartOf(bodyRenderers[i].transform, m_Head) || IsPartOf(bodyRenderers[i].transform, m_Hair))
				{
					continue;
				}
				Material material = bodyRenderers[i].material;
				if (material == null)
				{
					continue;
				}
				foreach (var pair in textures)
				{
					if (pair.Value != null)
					{
						material.SetTexture(pair.Key, pair.Value);
					}
				}
			}
		}

		private static Texture2D LoadTexture(string path, bool needHighColorTexture)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			return BundleResource.Load<Texture2D>(path);
		}

		private static GameObject AttachModel(string path, Transform parent, GameObject old)
		{
			if (old != null)
			{
				Destroy(old);
			}
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			GameObject prefab = BundleResource.Load<GameObject>(path);
			if (prefab == null)
			{
				return null;
			}
			// The local transform is reset so the model sits exactly on the bone, whatever the
			// prefab's root transform holds.
			GameObject model = GameObjectHelper.Instantiate(prefab);
			model.transform.SetParent(parent);
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.identity;
			model.transform.localScale = Vector3.one;
			return model;
		}

		private static void SetMainTexture(GameObject model, Texture2D texture, Color? tint)
		{
			if (model == null)
			{
				return;
			}
			Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
			for (int i = 0; i < renderers.Length; i++)
			{
				Material material = renderers[i].material;
				if (material == null)
				{
					continue;
				}
				if (texture != null)
				{
					material.mainTexture = texture;
				}
				if (tint.HasValue)
				{
					material.color = tint.Value;
				}
			}
		}

		private static bool IsPartOf(Transform t, GameObject model)
		{
			// IsChildOf is also true for the model's own transform. A null model means nothing is
			// attached, so nothing is skipped.
			return model != null && t.IsChildOf(model.transform);
		}
	}
}
