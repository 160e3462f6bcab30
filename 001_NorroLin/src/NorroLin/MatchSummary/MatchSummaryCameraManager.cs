using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// Owns the summary camera (a SummaryRailCamera) and moves it for the summary: the wide view
	/// of the pitch, following the ball turn by turn, and the zoom onto the ball before the next
	/// scene.
	/// </summary>
	public class MatchSummaryCameraManager : SingletonMono<MatchSummaryCameraManager>
	{
		private const string CameraPrefabPath = "Init/MatchBundles/MatchSummary/Prefabs/Camera/MatchSummary_Camera.prefab";

		/// <summary>
		/// Seconds of playback for going from the wide view to following the ball, and for the
		/// final zoom.
		/// </summary>
		private const float ZoomTime = 0.5f;
		private const float JuegoZoomTime = 0.8f;

		private SummaryRailCamera m_Rail;

		/// <summary>
		/// space is the pitch the summary objects stand on; the camera works in its coordinates.
		/// </summary>
		public static MatchSummaryCameraManager Create(GameObject go, Transform space)
		{
			MatchSummaryCameraManager component = go.AddComponent<MatchSummaryCameraManager>();
			component.Init(space);
			return component;
		}

		private void Init(Transform space)
		{
			GameObject prefab = BundleResource.Load<GameObject>(CameraPrefabPath);
			GameObject cameraObject = (prefab != null) ? GameObjectHelper.Instantiate(prefab) : new GameObject("MatchSummaryCamera");
			cameraObject.transform.SetParent(transform);
			m_Rail = SummaryRailCamera.Create(cameraObject, space);
		}

		public Camera GetCamera()
		{
			return m_Rail.currentCamera;
		}

		public void SetVisible(bool visible)
		{
			m_Rail.gameObject.SetActive(visible);
		}

		/// <summary>
		/// Back to the wide view, at once.
		/// </summary>
		public void Clear()
		{
			m_Rail.SetPause(false);
			m_Rail.SetWide();
		}

		public void InitLookat()
		{
			m_Rail.InitLookat();
		}

		public void Follow(Transform target)
		{
			m_Rail.SetFollow(target, ZoomTime);
		}

		public void MoveTo(Vector3 point, float time, System.Action callback)
		{
			m_Rail.MoveTo(point, time, callback);
		}

		public void ZoomTo(Vector3 point, System.Action callback)
		{
			m_Rail.ZoomTo(point, JuegoZoomTime, callback);
		}

		public void SetPause(bool isPause)
		{
			m_Rail.SetPause(isPause);
		}

		public bool IsMoving()
		{
			return m_Rail.IsMoving();
		}
	}
}
