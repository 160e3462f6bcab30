/*
 * Flies an icon trail between this object and a target and plays a burst at the far end.
 * PlayDropAnimation runs the trail from here to the target, then calls the effect callback and
 * starts the burst, whose end calls the complete callback. PlayCompletionAnimation runs the same
 * two pieces in reverse: the burst first at the source, then the trail back to here. The isMatch
 * flag picks the coordinates. With true, the target's own position is used and the burst is
 * parented to it. With false, a position is projected from the summary camera into the UI camera
 * and the burst is parented here.
 */
using System;
using UnityEngine;
using NorroLin.MatchSummary;

namespace NorroLin
{
	public class MatchKadaiDropAndCompletionEffect : MonoBehaviour
	{
		[SerializeField]
		private GameObject m_IconTrailPrefab;
		[SerializeField]
		private GameObject m_IconBurstEffectPrefab;

		// ------------------------------------
		// private [method]
		// ------------------------------------

		public static MatchKadaiDropAndCompletionEffect Create(GameObject go)
		{
			MatchKadaiDropAndCompletionEffect component = go.GetComponent<MatchKadaiDropAndCompletionEffect>();
			component.Init();
			return component;
		}

		private void Init()
		{
			gameObject.SetActive(false);
		}

		private void Reset()
		{

		}

		/// <summary>
		/// Spawns one trail and one burst from the serialized prefabs and runs their own PreRender,
		/// which ends with both destroyed.
		/// </summary>
		public void PreRender()
		{
			MatchKadaiIconTrailEffect iconTrailEffect = MatchKadaiIconTrailEffect.Create(gameObject, m_IconTrailPrefab);
			iconTrailEffect.PreRender();

			MatchKadaiIconBurstEffect burstEffect = MatchKadaiIconBurstEffect.Create(gameObject, m_IconBurstEffectPrefab);
			burstEffect.PreRender();
		}

		public void PlayDropAnimation(Transform to, bool isMatch, Action effectCallback, Action completeCallback)
		{
			gameObject.SetActive(true);

			Vector3 targetPos;
			GameObject parent;
			if (isMatch)
			{
				targetPos = to.position;
				parent = to.gameObject;
			}
			else
			{
				// Going from world to screen through the summary camera, then from screen back to
				// world through the UI camera, puts the burst over the same on-screen spot; z is
				// then set to 0.
				Vector3 center = NGUIUtil.WorldToScreenPoint(Torravan.SingletonMono<MatchSummary.MatchSummaryCameraManager>.instance.GetCamera(), to.position);
				targetPos = NGUIUtil.ScreenToWorldPoint(Torravan.SingletonMono<Torravan.UIManager>.instance.uiCamera.GetComponent<Camera>(), center);
				targetPos.z = 0f;
				parent = gameObject;
			}

			MatchKadaiIconTrailEffect iconTrailEffect = MatchKadaiIconTrailEffect.Create(gameObject, m_IconTrailPrefab);
			MatchKadaiIconBurstEffect burstEffect = MatchKadaiIconBurstEffect.Create(parent, m_IconBurstEffectPrefab);
			if (!isMatch)
			{
				burstEffect.transform.position = targetPos;
			}

			iconTrailEffect.PlayAnimation(transform.position, targetPos, 0.5f, () =>
			{
				if (effectCallback != null)
				{
					effectCallback();
				}

				// The effect callback runs before the burst starts, and the complete callback goes
				// only to the burst, so it fires after the burst has finished.
				burstEffect.PlayAnimation(completeCallback);
			});
		}

		public void PlayCompletionAnimation(Transform from, bool isMatch, Action completeCallback)
		{
			gameObject.SetActive(true);

			Vector3 trailStartPosition;
			GameObject parent;
			if (isMatch)
			{
				trailStartPosition = from.position;
				parent = from.gameObject;
			}
			else
			{
				Vector3 center = NGUIUtil.WorldToScreenPoint(Torravan.SingletonMono<MatchSummary.MatchSummaryCameraManager>.instance.GetCamera(), from.position);
				trailStartPosition = NGUIUtil.ScreenToWorldPoint(Torravan.SingletonMono<Torravan.UIManager>.instance.uiCamera.GetComponent<Camera>(), center);
				trailStartPosition.z = 0f;
				parent = gameObject;
			}

			MatchKadaiIconBurstEffect burstEffect = MatchKadaiIconBurstEffect.Create(parent, m_IconBurstEffectPrefab);
			if (!isMatch)
			{
				burstEffect.transform.position = trailStartPosition;
			}

			MatchKadaiIconTrailEffect trail = MatchKadaiIconTrailEffect.Create(gameObject, m_IconTrailPrefab);

			burstEffect.PlayAnimation(() =>
			{
				trail.PlayAnimation(trailStartPosition, transform.position, 0.5f, completeCallback);
			});
		}
	}
}
