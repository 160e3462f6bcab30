/*
 * Keeps an effect object at an Animator's hips bone plus a fixed offset, updating once at creation
 * and then every frame. Once the effect object is gone, the component destroys itself instead of
 * moving anything.
 */
using UnityEngine;


namespace NorroLin
{
	/// <summary>
	/// モデルの腰に追従する処理
	/// </summary>
	public class EffectChildPlayer : MonoBehaviour
	{
		Animator playerAnimator;

		GameObject effect;
		Vector3 offset;

		public static EffectChildPlayer Create(GameObject go, Animator playerAnimator, GameObject effect, Vector3 offset)
		{
			var component = go.AddComponent<EffectChildPlayer>();
			component.Init(playerAnimator, effect, offset);

			return component;
		}

		private void Init(Animator playerAnimator, GameObject effect, Vector3 offset)
		{
			this.playerAnimator = playerAnimator;
			this.effect = effect;
			this.offset = offset;


		    // Positions the effect immediately so it is in place before the first Update.
		    UpdatePotision();
		}

		private void UpdatePotision()
		{
		    //エフェクトが無かったら削除
			if (effect == null)
			{
				Destroy(this);
				return;
			}

		    Transform boneTransform = playerAnimator.GetBoneTransform(HumanBodyBones.Hips);
		    effect.transform.position = boneTransform.position + offset;
		}

	    void Update()
	    {
            UpdatePotision();
		}
	}
}
