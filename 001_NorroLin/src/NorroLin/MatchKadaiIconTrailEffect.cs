/*
 * Moves a pair of trail renderers from one point to another and destroys itself shortly after
 * arrival. Create instantiates the prefab, sets both trails to render queue 4000 and deactivates
 * the object. PlayAnimation places it at the start point, activates it and starts an iTween move.
 * When the move ends, OnComplete calls the stored callback.
 */
using System;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiIconTrailEffect : MonoBehaviour
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		private const int RenderQueue = 4000;

		[SerializeField]
		private TrailRenderer m_TrailRenderer;
		[SerializeField]
		private TrailRenderer m_TrailRenderer2;

		private Action m_CompleteCallback;

		// ------------------------------------
		// public [method]
		// ------------------------------------

		public static MatchKadaiIconTrailEffect Create(GameObject parent, GameObject prefab)
		{
			GameObject instance = NGUITools.AddChild(parent, prefab);

			MatchKadaiIconTrailEffect component = instance.GetComponent<MatchKadaiIconTrailEffect>();
			component.Init();
			return component;
		}

		private void Init()
		{
			m_TrailRenderer.material.renderQueue = RenderQueue;
			m_TrailRenderer2.material.renderQueue = RenderQueue;

			gameObject.SetActive(false);
		}

		private void Reset()
		{
			Transform top = transform;
			m_TrailRenderer = top.FindChild("Trail").GetComponent<TrailRenderer>();
			m_TrailRenderer2 = m_TrailRenderer.transform.FindChild("Trail2").GetComponent<TrailRenderer>();
		}

		public void PreRender()
		{
			Destroy(gameObject);
		}

		public void PlayAnimation(Vector3 from, Vector3 to, float duration, Action callback)
		{
			m_CompleteCallback = callback;

			// The start position is set while the object is still inactive, so the trail draws no
			// line from where it was spawned.
			transform.position = from;
			gameObject.SetActive(true);

			float speedPlayback = Torravan.SingletonMono<JuegoSceneManager>.instance.speedPlayback;

			// Tween time is duration multiplied by the scene playback speed, so 0.5 at speed 2
			// lasts 1 second. iTween sends OnComplete to this object by name, which is how the
			// private method gets called.
			iTween.MoveTo(gameObject, iTween.Hash("position", to,
													"delay", 0,
													"time", duration * speedPlayback,
													"easeType", iTween.EaseType.easeInCubic,
													"oncomplete", "OnComplete"));
		}

		private void OnComplete()
		{
			if (m_CompleteCallback != null)
			{
				m_CompleteCallback();
			}

			Destroy(gameObject, 0.05f);
		}
	}
}
