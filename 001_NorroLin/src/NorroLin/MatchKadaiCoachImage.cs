/*
 * Slides a coach portrait in and out with a position tween. Init rewinds the tween and builds a
 * KadaiManagerItem for the current coach id with the normal face, placed at the base widget's
 * top-left. Show plays the tween forward. Hide plays it backward and deactivates on finish, or
 * with isForce snaps to the start and deactivates at once.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiCoachImage : GameBehaviour
	{
		[SerializeField]
		private TweenPosition m_TweenPosition;

		[SerializeField]
		private UIWidget m_ManagerImageBase;

		private KadaiManagerItem m_KadaiManagerItem;

		public static MatchKadaiCoachImage Create(GameObject go)
		{
			var image = go.GetComponent<MatchKadaiCoachImage>();
			image.Init();
			return image;
		}

		private void Init()
		{
			m_TweenPosition.ResetToBeginning();

			int kadaiManagerId = SingletonMono<KadaiProxy>.instance.currentKadaiManagerId;
			KadaiManagerItem.FaceType faceType = KadaiManagerItem.FaceType.Normal;
			m_KadaiManagerItem = KadaiManagerItem.Create(m_ManagerImageBase.gameObject, new KadaiManagerItem.Options()
			{
				configKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(kadaiManagerId),
				faceType = faceType,
				scale = Vector3.one,
				depth = m_ManagerImageBase.depth,
			});

			Vector2 localSize = m_ManagerImageBase.localSize;
			// Half the size in each axis: a 400x400 base puts the item at (-200, 200).
			m_KadaiManagerItem.transform.localPosition = new Vector3(-(localSize.x / 2.0f), (localSize.y / 2.0f));
		}

		private void Reset()
		{
			// Fills the serialized fields from the hierarchy when the component is reset in the
			// editor.
			Transform t = base.GetTransform();
			m_TweenPosition = t.GetComponent<TweenPosition>();
			m_ManagerImageBase = t.FindChild("ManagerImageBase").GetComponent<UIWidget>();
		}

		public void PreRender()
		{
		}

		public void Show()
		{
			Animate();
		}

		private void Animate()
		{
			gameObject.SetActive(true);
			// Drops a deactivate handler left by an earlier Hide, so it cannot fire at the end of
			// this forward play.
			m_TweenPosition.onFinished.Clear();
			m_TweenPosition.PlayForward();
		}

		public void Hide(bool isForce)
		{
			if (!isForce)
			{
				m_TweenPosition.SetOnFinished(delegate { gameObject.SetActive(false); });
				m_TweenPosition.PlayReverse();
			}
			else
			{
				m_TweenPosition.ResetToBeginning();
				// Placing the object at the tween's start keeps the next Show sliding in from
				// there.
				transform.localPosition = m_TweenPosition.@from;
				gameObject.SetActive(false);
			}
		}
	}
}
