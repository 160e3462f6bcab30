/*
 * Shows a task's icon, name and category sprite on a sliding panel, with separate drop and
 * completion layouts. Show fills the layout for the progress type and plays the slide-in. The
 * tween's finish handler then runs the appearanced callback and, for a drop, plays a drop start
 * effect, or for a completion, the line tweens. ShowDropIcon scales the icon and then launches the
 * drop effect toward a target; ShowCompletionTrailEffect launches it from a source and marks the
 * icon achieved on arrival. Effects are created under one parent, which a forced Hide empties.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiStatus : GameBehaviour
	{
		[SerializeField]
		private TweenPosition m_TweenPosition;

		[SerializeField]
		private Transform m_KadaiItemBase;
		[SerializeField]
		private TweenScale m_KadaiItemTweenScale;

		[SerializeField]
		private Transform m_DropAndCompletionEffect;

		[SerializeField]
		private UISprite m_AbilityTypeIcon;

		[SerializeField]
		private Transform m_Drop;
		[SerializeField]
		private UILabel m_DropKadaiName;
		[SerializeField]
		private GameObject m_DropStartEffectPrefab;

		[SerializeField]
		private Transform m_Complete;
		[SerializeField]
		private UILabel m_CompleteKadaiName;
		[SerializeField]
		private Transform m_LineEffect;
		[SerializeField]
		private UITweener[] m_LineCompleteTweens;

		private KadaiItem m_KadaiItem;

		public static MatchKadaiStatus Create(GameObject go)
		{
			var matchKadaiStatus = go.GetComponent<MatchKadaiStatus>();
			matchKadaiStatus.Init();
			return matchKadaiStatus;
		}

		private void Init()
		{
			m_KadaiItem = KadaiItem.Create(m_KadaiItemBase.gameObject);
			m_KadaiItem.AdjustDepth(10);

			m_TweenPosition.ResetToBeginning();

			// Line tweens are rewound and disabled so they stay still until
			// ShowCompletionLineEffect enables them.
			foreach (var tween in m_LineCompleteTweens)
			{
				tween.ResetToBeginning();
				tween.enabled = false;
			}
		}

		private void Reset()
		{
		}

		/// <summary>
		/// Creates one instance of each effect type and runs its PreRender.
		/// </summary>
		public void PreRender()
		{
			{
				var instance = MatchKadaiDropStartEffect.Create(m_DropAndCompletionEffect.gameObject, m_DropStartEffectPrefab);
				instance.PreRender();
			}

			{
				var instance = MatchKadaiDropAndCompletionEffect.Create(m_DropAndCompletionEffect.gameObject);
				instance.PreRender();
			}
		}

		public void Show(int kadaiId, MatchKadaiProgressTypes type, KadaiItem.ShowType showType, System.Action appearancedCallback)
		{
			gameObject.SetActive(true);

			// The id must have a config: its name and category are read below without a null
			// check.
			var configKadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
			bool isDrop = false;
			bool isComplete = false;
			switch (type)
			{
			case MatchKadaiProgressTypes.Drop:
				// SetOnFinished replaces the tween's handlers, which also discards a deactivate
				// handler left by an earlier Hide.
				m_TweenPosition.SetOnFinished(delegate
				{
					if (appearancedCallback != null)
					{
						appearancedCallback();
					}

					var instance = MatchKadaiDropStartEffect.Create(m_DropAndCompletionEffect.gameObject, m_DropStartEffectPrefab);
					instance.PlayAnimation(1f);
				});
				isDrop = true;
				m_DropKadaiName.text = configKadaiItem.name;
				break;
			case MatchKadaiProgressTypes.Complete:
				m_TweenPosition.SetOnFinished(delegate
				{
					if (appearancedCallback != null)
					{
						appearancedCallback();
					}
					ShowCompletionLineEffect();
				});
				isComplete = true;
				m_CompleteKadaiName.text = configKadaiItem.name;
				// The line effect stays hidden until the slide-in ends.
				m_LineEffect.gameObject.SetActive(false);
				break;
			// For an unknown type, both layouts end up inactive and no finish handler is set.
			default:
				DebugUtils.Assert(false, "Unknown type: " + type);
				break;
			}

			m_KadaiItem.SetKadai(configKadaiItem);
			m_KadaiItem.SetupShow(showType, true);

			// For the two known types, exactly one of the two layouts is active.
			m_Drop.gameObject.SetActive(isDrop);
			m_Complete.gameObject.SetActive(isComplete);

			m_AbilityTypeIcon.spriteName = AbilityTypeSprite.ToSpriteName(configKadaiItem.category);

			m_TweenPosition.PlayForward();
		}

		public void ShowDropIcon(Transform to, bool isMatch, System.Action effectCallback, System.Action completeCallback)
		{
			// The drop effect starts only when the icon's scale tween ends; rewinding first makes
			// it grow from the start scale on every call.
			m_KadaiItemTweenScale.SetOnFinished(delegate
			{
				var instance = MatchKadaiDropAndCompletionEffect.Create(m_DropAndCompletionEffect.gameObject);
				instance.PlayDropAnimation(to, isMatch, effectCallback, completeCallback);
			});
			m_KadaiItemTweenScale.ResetToBeginning();
			m_KadaiItemTweenScale.PlayForward();
		}

		public void ShowCompletionIcon()
		{
			// Completion skips the scale tween and sets the icon straight to its final scale.
			m_KadaiItemBase.transform.localScale = m_KadaiItemTweenScale.to;
			m_KadaiItemBase.gameObject.SetActive(true);
		}

		private void ShowCompletionLineEffect()
		{
			m_LineEffect.gameObject.SetActive(true);
			foreach (var tween in m_LineCompleteTweens)
			{
				tween.ResetToBeginning();
				tween.enabled = true;
			}
		}

		public void ShowCompletionTrailEffect(Transform from, bool isMatch, System.Action completeCallback)
		{
			var instance = MatchKadaiDropAndCompletionEffect.Create(m_DropAndCompletionEffect.gameObject);
			// When the trail arrives, the icon switches to achieved before the caller is told.
			instance.PlayCompletionAnimation(from, isMatch, () => {
				m_KadaiItem.AchievedIcon();
				if (completeCallback != null)
				{
					completeCallback();
				}
			});
		}

		public void Hide(bool isForce)
		{
			if (!isForce)
			{
				// A normal hide leaves running effects alone.
				m_TweenPosition.SetOnFinished(delegate { gameObject.SetActive(false); });
				m_TweenPosition.PlayReverse();
			}
			else
			{
				// Clearing the scale handler stops a drop effect being created after the hide;
				// every effect instance is destroyed.
				m_KadaiItemTweenScale.onFinished.Clear();
				GameObjectHelper.DestroyAllChildren(m_DropAndCompletionEffect);

				m_TweenPosition.ResetToBeginning();
				transform.localPosition = m_TweenPosition.from;
				gameObject.SetActive(false);
			}
		}
	}
}
