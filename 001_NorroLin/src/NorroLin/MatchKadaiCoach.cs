/*
 * Shows a timed popup with a coach portrait, a task plate and an ability-get widget when a task is
 * dropped or completed, and hides it on a tap or a timeout. Create loads the prefab, and Init
 * builds the child components. ShowDrop or ShowCompletion waits for its delay, then Show resets
 * the timers, activates the contents and moves Step into the tap-ignore wait. Update advances
 * Step: taps are ignored for the first second, then a tap or the time limit calls Hide, which
 * starts the children's out animations. Once the portrait and plate have deactivated themselves,
 * OnFinishAnimation hides the contents and runs the full-complete callback; Hide(true) ends at
 * once and runs neither callback.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiCoach : GameBehaviour
	{
		/// <summary>
		/// Update acts only in the two wait steps and WaitFinish, and Hide returns early in Init
		/// and Finished.
		/// </summary>
		private enum Step
		{
			Init,
			WaitTapIgnore,
			WaitTapDetection,
			WaitFinish,
			Finished,
		}

		public const string KantokuImageBase = "Init/KantokuImage/400x400/";

		// ドロップ完了アニメーションは最低でもこの時間だけ流す.
		private const float DropCompleteAnimationMinTime = 1f;

		// ドロップ完了アニメーションの制限時間.
		// 座標が変なときや自動で消えないときに何もできなくなるのを防ぐ.
		private const float DropCompleteAnimationMaxTime = 5f;

		// プログレスバーのアニメーションにかかる時間
		private const float ProgressAnimationTime = 2.5f;

		[SerializeField]
		private Transform m_Contents;

		[SerializeField]
		private UIWidget m_Anchor;

		/// <summary>
		/// Disabled in Init and OnFinishAnimation, enabled only by Show, so it is on exactly while
		/// a popup is up.
		/// </summary>
		[SerializeField]
		private Collider m_Collider;

		[SerializeField]
		private Transform m_KadaiManagerImageTransform;

		[SerializeField]
		private Transform m_KadaiPlateTransform;

		[SerializeField]
		private GameObject m_WidgetAbilityGetPrefab;

		private MatchKadaiCoachImage m_KadaiManagerImage;
		private MatchKadaiPlate m_KadaiPlate;
		private WidgetAbilityGet m_WidgetAbilityGet;
		/// <summary>
		/// Scales deltaTime in both timers and is passed as the widget's animator speed; Init sets
		/// it to 1 and nothing here changes it, so the timers count real seconds.
		/// </summary>
		private float m_PlaybackSpeed;

		/// <summary>
		/// Starts at Init, the enum's default, so a Hide before any Show does nothing.
		/// </summary>
		private Step m_Step;
		/// <summary>
		/// When false, WaitTapDetection never ends by itself and the popup stays until an outside
		/// Hide call.
		/// </summary>
		private bool m_IsAutoHide = true;

		/// <summary>
		/// With the default limits, taps in the first 1s are ignored and the popup auto-hides 5s
		/// after that, about 6s after it appeared; Show zeroes both timers.
		/// </summary>
		private float m_TapIgnoreTime;
		private float m_TapIgnoreTimer;
		private float m_TapDetectionTime;
		private float m_TapDetectionTimer;

		/// <summary>
		/// Show overwrites both on every call; the begin callback fires when a non-forced hide
		/// starts, the full one after the portrait and plate have finished hiding.
		/// </summary>
		private System.Action m_BeginHideCallback;
		private System.Action m_FullCompleteCallback;

		/// <summary>
		/// Init must run before any Show or PreRender, because it creates the child components
		/// those methods use.
		/// </summary>
		public static MatchKadaiCoach Create(GameObject parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/KadaiCoach/MatchKadaiCoach.prefab");
			GameObject go = NGUITools.AddChild(parent, prefab);
			var matchKadaiCoach = go.GetComponent<MatchKadaiCoach>();
			matchKadaiCoach.Init();
			return matchKadaiCoach;
		}

		private void Init()
		{
			// ゲーム画面によってアンカー位置が違うため、Viewアンカーであることを拾うためにやる.
			NGUIUtil.SetAnchor(m_Anchor, SingletonMono<UIManager>.instance.uiCamera.transform);

			m_Collider.enabled = false;
			m_PlaybackSpeed = 1f;

			m_KadaiManagerImage = MatchKadaiCoachImage.Create(m_KadaiManagerImageTransform.gameObject);
			m_KadaiPlate = MatchKadaiPlate.Create(m_KadaiPlateTransform.gameObject);

			// The widget is created inactive; PlayInAnimation activates it again.
			var instance = NGUITools.AddChild(gameObject, m_WidgetAbilityGetPrefab);
			m_WidgetAbilityGet = instance.GetComponent<WidgetAbilityGet>();
			m_WidgetAbilityGet.gameObject.SetActive(false);

			// Contents stay hidden until PreRender or Show activates them.
			m_Contents.gameObject.SetActive(false);
		}

		private void Reset()
		{
		}

		public void PreRender()
		{
			// アニメーターの秒数を取得するために一度コンテンツをアクティブにして、
			// 全てのアニメーションをプレイする.
			m_Contents.gameObject.SetActive(true);

			m_KadaiManagerImage.PreRender();
			m_KadaiPlate.PreRender();
			m_WidgetAbilityGet.PreRender();

			// Contents are switched off again once DropCompleteAnimationMinTime has passed.
			StartCoroutine(WaitForPreRender(DropCompleteAnimationMinTime));
		}

		private System.Collections.IEnumerator WaitForPreRender(float duration)
		{
			yield return new WaitForSeconds(duration);
			m_Contents.gameObject.SetActive(false);
		}

		//////////////////////////////////////
		// 以下、クエスト用オーダー取得
		//////////////////////////////////////
		public void ShowDrop(int kadaiId, Transform effectTo, bool isMatch, float delay, System.Action effectCallback, System.Action appearancedCallback, bool isAutoHide, System.Action beginHideCallback, System.Action fullCompleteCallback)
		{
			// Returns at once; the work happens in the coroutine after the delay, with
			// effectCallback and appearancedCallback going to the plate and the rest to Show.
			StartCoroutine(ShowDropCoroutine(kadaiId, effectTo, isMatch, delay, effectCallback, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback));
		}

		private System.Collections.IEnumerator ShowDropCoroutine(int kadaiId, Transform effectTo, bool isMatch, float delay, System.Action effectCallback, System.Action appearancedCallback, bool isAutoHide, System.Action beginHideCallback, System.Action fullCompleteCallback)
		{
			yield return new WaitForSeconds(delay);

			// Show activates the contents and starts the tap timers before the children begin
			// their in animations.
			Show(DropCompleteAnimationMinTime, DropCompleteAnimationMaxTime, isAutoHide, beginHideCallback, fullCompleteCallback);

			m_KadaiManagerImage.Show();
			m_KadaiPlate.ShowDrop(kadaiId, effectTo, isMatch, effectCallback, appearancedCallback);
			MatchKadaiSoundPlayer.PlayDropSound();

			// No callback here; the matching out animation is started by Hide.
			m_WidgetAbilityGet.PlayInAnimation(m_PlaybackSpeed, null);
		}

		//////////////////////////////////////
		// 以下、クエスト用オーダー達成
		//////////////////////////////////////
		public void ShowCompletion(int kadaiId, KadaiItem.ShowType showType, Transform effectFrom, bool isMatch, float delay, System.Action appearancedCallback, bool isAutoHide, System.Action beginHideCallback, System.Action fullCompleteCallback)
		{
			StartCoroutine(ShowCompletionCoroutine(kadaiId, showType, effectFrom, isMatch, delay, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback));
		}

		private System.Collections.IEnumerator ShowCompletionCoroutine(int kadaiId, KadaiItem.ShowType showType, Transform effectFrom, bool isMatch, float delay, System.Action appearancedCallback, bool isAutoHide, System.Action beginHideCallback, System.Action fullCompleteCallback)
		{
			yield return new WaitForSeconds(delay);
			// Same timing as the drop path, but the ability widget is not played.
			Show(DropCompleteAnimationMinTime, DropCompleteAnimationMaxTime, isAutoHide, beginHideCallback, fullCompleteCallback);

			m_KadaiManagerImage.Show();
			m_KadaiPlate.ShowCompletion(kadaiId, showType, effectFrom, isMatch, appearancedCallback);
			MatchKadaiSoundPlayer.PlayCompletionSound();
		}

		private void Show(float ignoreTime, float detectionTime, bool isAutoHide, System.Action beginHideCallback, System.Action fullCompleteCallback)
		{
			m_TapIgnoreTime = ignoreTime;
			m_TapDetectionTime = detectionTime;
			m_IsAutoHide = isAutoHide;
			m_BeginHideCallback = beginHideCallback;
			m_FullCompleteCallback = fullCompleteCallback;

			m_TapIgnoreTimer = 0f;
			m_TapDetectionTimer = 0f;

			m_Contents.gameObject.SetActive(true);

			m_Step = Step.WaitTapIgnore;
			m_Collider.enabled = true;
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;

			// UpdateWaitTapIgnore returns false once the timer reaches the limit, which opens tap
			// detection from the next frame.
			case Step.WaitTapIgnore:
				if (!UpdateWaitTapIgnore())
				{
					m_Step = Step.WaitTapDetection;
				}
				break;

			case Step.WaitTapDetection:
				if (m_IsAutoHide)
				{
					// True only on the frame the primary button or touch goes down, anywhere on
					// screen.
					bool isTapped = Input.GetMouseButtonDown(0);
					if (isTapped || !UpdateWaitTapDetection())
					{
						Hide(false);
					}
				}
				break;

			case Step.WaitFinish:
				// Each child deactivates itself when its reverse tween ends, so both being
				// inactive means the out animations are over; the ability widget is not checked.
				bool isCompletedAnimation = !m_KadaiManagerImage.gameObject.activeInHierarchy
					&& !m_KadaiPlate.gameObject.activeInHierarchy;
				if (isCompletedAnimation)
				{
					m_Step = Step.Finished;
					OnFinishAnimation(false);
				}
				break;

			case Step.Finished:
				break;
			}
		}

		private bool UpdateWaitTapIgnore()
		{
			m_TapIgnoreTimer += Time.deltaTime * m_PlaybackSpeed;
			return m_TapIgnoreTimer < m_TapIgnoreTime;
		}

		private bool UpdateWaitTapDetection()
		{
			m_TapDetectionTimer += Time.deltaTime * m_PlaybackSpeed;
			return m_TapDetectionTimer < m_TapDetectionTime;
		}

		/// <summary>
		/// A forced finish suppresses the full-complete callback.
		/// </summary>
		private void OnFinishAnimation(bool isForce)
		{
			m_Collider.enabled = false;
			m_Contents.gameObject.SetActive(false);
			if (!isForce && m_FullCompleteCallback != null)
			{
				m_FullCompleteCallback();
			}
		}

		public void Hide(bool isForce)
		{
			// Hide(true) is still accepted in WaitFinish, which cuts running out animations short.
			if (m_Step == Step.Init || m_Step == Step.Finished)
			{
				return;
			}

			// A forced hide goes straight to Finished because it finishes below rather than
			// waiting in Update.
			m_Step = (isForce) ? Step.Finished : Step.WaitFinish;
			m_KadaiManagerImage.Hide(isForce);
			m_KadaiPlate.Hide(isForce);

			// The widget is only active after a drop, so a completion popup skips it.
			if (m_WidgetAbilityGet.gameObject.activeInHierarchy)
			{
				if (!isForce)
				{
					m_WidgetAbilityGet.PlayOutAnimation(m_PlaybackSpeed, null);
				}
				else
				{
					m_WidgetAbilityGet.Hide(true);
				}
			}

			if (!isForce && m_BeginHideCallback != null)
			{
				m_BeginHideCallback();
			}

			if (isForce)
			{
				OnFinishAnimation(isForce);
			}
		}
	}
}
