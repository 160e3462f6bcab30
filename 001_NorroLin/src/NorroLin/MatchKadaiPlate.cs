/*
 * Groups the status panel and description into one plate. Init creates both children and leaves
 * the plate inactive. ShowDrop and ShowCompletion show both with the matching progress type, then
 * start the icon or trail effect, and Hide forwards to both children. Update deactivates the plate
 * once both children are inactive; the coach waits for that before finishing.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiPlate : MonoBehaviour
	{
		[SerializeField]
		private Transform m_DescriptionTransform;

		[SerializeField]
		private Transform m_StatusTransform;

		private MatchKadaiStatus m_KadaiStatus;
		private MatchKadaiDescription m_KadaiDescription;

		public static MatchKadaiPlate Create(GameObject go)
		{
			var matchKadaiPlate = go.GetComponent<MatchKadaiPlate>();
			matchKadaiPlate.Init();
			return matchKadaiPlate;
		}

		private void Init()
		{
			m_KadaiDescription = MatchKadaiDescription.Create(m_DescriptionTransform.gameObject);
			m_KadaiStatus = MatchKadaiStatus.Create(m_StatusTransform.gameObject);
			gameObject.SetActive(false);
		}

		private void Reset()
		{
			Transform t = transform;
			m_DescriptionTransform = t.FindChild("Description");
			m_StatusTransform = t.FindChild("Status");
		}

		public void PreRender()
		{
			m_KadaiDescription.PreRender();
			m_KadaiStatus.PreRender();
		}

		public void ShowDrop(int kadaiId, Transform to, bool isMatch, System.Action effectCallback, System.Action completeCallback)
		{
			// A drop always uses the OrderNonAssign show type; completion takes the caller's.
			Show(kadaiId, MatchKadaiProgressTypes.Drop, KadaiItem.ShowType.OrderNonAssign);
			m_KadaiStatus.ShowDropIcon(to, isMatch, effectCallback, completeCallback);
		}

		public void ShowCompletion(int kadaiId, KadaiItem.ShowType showType, Transform from, bool isMatch, System.Action completeCallback)
		{
			// The trail effect waits until the status slide-in ends; the caller's callback runs
			// only after the trail ends.
			Show(kadaiId, MatchKadaiProgressTypes.Complete, showType, delegate{
				m_KadaiStatus.ShowCompletionTrailEffect(from, isMatch, completeCallback);
			});
			m_KadaiStatus.ShowCompletionIcon();
		}

		private void Show(int kadaiId, MatchKadaiProgressTypes type, KadaiItem.ShowType showType, System.Action appearancedCallback = null)
		{
			m_KadaiStatus.Show(kadaiId, type, showType, appearancedCallback);
			m_KadaiDescription.Show(kadaiId);

			// Children report inactive in the hierarchy while the plate is off, so activating it
			// last makes the Update check see them as shown.
			gameObject.SetActive(true);
		}

		public void Hide(bool isForce)
		{
			m_KadaiStatus.Hide(isForce);
			m_KadaiDescription.Hide(isForce);
		}

		private void Update()
		{
			// Checks activeInHierarchy, so the plate stays on as long as either child is itself
			// active.
			if (!m_KadaiStatus.gameObject.activeInHierarchy && !m_KadaiDescription.gameObject.activeInHierarchy)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
