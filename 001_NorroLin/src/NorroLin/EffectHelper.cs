/*
 * Starts an effect GameObject by playing every ParticleSystem on it and its children. Then, if it
 * has an Animator with a controller, it plays from time 0 the first clip whose name contains
 * "anim_".
 */
using UnityEngine;

namespace NorroLin
{
	public class EffectHelper
	{
		/// <summary>
		/// パーティクルを再生
		/// </summary>
		public static void StartParticle(GameObject go)
		{
			//パーティクルを再生
			ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>();
			
			foreach (ParticleSystem p in particles)
			{
				p.Play();
			}

			//アニメーションを再生
			Animator animator = go.GetComponent<Animator>();
			
			if (animator != null)
			{
				if (animator.runtimeAnimatorController != null)
				{
					RuntimeAnimatorController rac = animator.runtimeAnimatorController;
					//実行してみてデフォルトになる状態を抽出して実行
					foreach (AnimationClip clip in rac.animationClips)
					{
						// Only the first matching clip is played. If no clip matches, the Animator
						// is left untouched.
						if (clip.name.IndexOf ("anim_") >= 0) 
						{
							animator.Play (clip.name, -1, 0f);

							// 更新：AnimatorStateInfo stateInfoがフレーム毎に更新されるを強制する
							animator.Update (0.001f);

							break;
						}
					}
				}
			}
		}
	}
}
