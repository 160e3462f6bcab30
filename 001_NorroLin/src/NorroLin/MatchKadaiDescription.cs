/*
 * Shows a task's description on a label that slides with a position tween. Show activates the
 * object, fills the text from the task config and plays forward. Hide reverses and deactivates
 * when done, or with isForce snaps to the start position and deactivates at once.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiDescription : MonoBehaviour
	{
		[SerializeField]
		private TweenPosition m_TweenPosition;

		[SerializeField]
		private UILabel m_Label;

		public static MatchKadaiDescription Create(GameObject go)
		{
			var matchKadaiDescription = go.GetComponent<MatchKadaiDescription>();
			matchKadaiDescription.Init();
			return matchKadaiDescription;
		}

		private void Init()
		{
			m_TweenPosition.ResetToBeginning();
		}

		private void Reset()
		{
			Transform t = transform;
			m_TweenPosition = t.GetComponent<TweenPosition>();
			m_Label = t.FindChild("Label").GetComponent<UILabel>();
		}

		public void PreRender()
		{
		}

		public void Show(int kadaiId)
		{
			gameObject.SetActive(true);

			var configKadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
			// With no config for the id, the label keeps the text from the previous Show.
			if (configKadaiItem != null)
			{
				m_Label.text = configKadaiItem.description;
			}

			// Clearing first removes a pending deactivate handler from an earlier Hide.
			m_TweenPosition.onFinished.Clear();
			m_TweenPosition.PlayForward();
		}

		public void Hide(bool isForce)
		{
			if (!isForce)
			{
				m_TweenPosition.SetOnFinished(() => { gameObject.SetActive(false); });
				m_TweenPosition.PlayReverse();
			}
			else
			{
				m_TweenPosition.ResetToBeginning();
				transform.localPosition = m_TweenPosition.from;
				gameObject.SetActive(false);
			}
		}
	}
}
