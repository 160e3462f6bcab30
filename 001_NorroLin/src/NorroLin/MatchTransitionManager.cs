using System.Collections;
using UnityEngine;
using PathologicalGames;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// The 3D wipe shown between a scene and the summary. Play covers the screen and calls back
	/// once it is covered; Stop uncovers it and calls back once it is clear. The wipes come from
	/// the SpawnPool that PrefabManager fills.
	/// </summary>
	public class MatchTransitionManager : SingletonMono<MatchTransitionManager>
	{
		private static readonly string[] transitionPaths = new string[]
		{
			"Transitions/Prefabs/TransitionSsize.prefab",       // TransitionTypes.Short
			"Transitions/Prefabs/TransitionMsize_ALL.prefab",   // TransitionTypes.Middle
		};

		private const string inStateName = "In";
		private const string outStateName = "Out";

		/// <summary>
		/// Length of a wipe whose prefab carries no clip for it.
		/// </summary>
		private const float defaultAnimationTime = 0.5f;

		private Transform parent;
		private SpawnPool spawnPool;
		private Transform current;
		private Animator currentAnimator;
		private Coroutine playing;

		public void Init(Transform parent, SpawnPool spawnPool)
		{
			this.parent = parent;
			this.spawnPool = spawnPool;
		}

		/// <summary>
		/// Covers the screen with the wipe of the type; speed 1 plays the clip at its own length.
		/// </summary>
		public void Play(TransitionTypes type, float speed, System.Action callback)
		{
			Release();
			GameObject prefab = BundleResource.Load<GameObject>(transitionPaths[(int)type]);
			if (spawnPool != null)
			{
				current = spawnPool.Spawn(prefab);
			}
			else
			{
				current = GameObjectHelper.Instantiate(prefab).transform;
			}
			if (parent != null)
			{
				current.SetParent(parent);
			}
			current.gameObject.SetActive(true);
			currentAnimator = current.GetComponentInChildren<Animator>();
			StartPlaying(inStateName, speed, callback, false);
		}

		/// <summary>
		/// Uncovers the screen and puts the wipe back into the pool.
		/// </summary>
		public void Stop(float speed, System.Action callback)
		{
			StartPlaying(outStateName, speed, callback, true);
		}

		private void StartPlaying(string stateName, float speed, System.Action callback, bool isRelease)
		{
			if (playing != null)
			{
				StopCoroutine(playing);
			}
			playing = StartCoroutine(PlayAnimation(stateName, speed, callback, isRelease));
		}

		private IEnumerator PlayAnimation(string stateName, float speed, System.Action callback, bool isRelease)
		{
			float length = defaultAnimationTime;
			bool hasState = currentAnimator != null && currentAnimator.runtimeAnimatorController != null
				&& AnimatorHelper.IsExistState(currentAnimator, stateName);
			if (hasState)
			{
				length = AnimatorHelper.GetAnimationClip(currentAnimator.runtimeAnimatorController.animationClips, stateName).length;
				currentAnimator.speed = 0f;
			}
			if (speed <= 0f)
			{
				speed = 1f;
			}

			float time = 0f;
			while (true)
			{
				if (hasState)
				{
					currentAnimator.Play(stateName, 0, Mathf.Clamp01(time / length));
					currentAnimator.Update(0f);
				}
				if (time >= length)
				{
					break;
				}
				yield return null;
				time += Time.deltaTime * speed;
			}

			playing = null;
			if (isRelease)
			{
				Release();
			}
			if (callback != null)
			{
				callback();
			}
		}

		private void Release()
		{
			if (current == null)
			{
				return;
			}
			if (spawnPool != null)
			{
				spawnPool.Despawn(current);
			}
			else
			{
				Destroy(current.gameObject);
			}
			current = null;
			currentAnimator = null;
		}
	}
}
