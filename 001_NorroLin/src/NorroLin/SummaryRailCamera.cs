using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// The summary camera. It runs on a rail along the long side of the pitch, level with the
	/// point it looks at, and eases towards that point each frame: the whole pitch when wide,
	/// the ball when following, and close to the ball before a scene starts.
	/// </summary>
	public class SummaryRailCamera : SingletonMono<SummaryRailCamera>
	{
		/// <summary>
		/// Camera offsets from the point looked at, in the pitch's space.
		/// </summary>
		private static readonly Vector3 WideOffset = new Vector3(0f, 55f, -45f);
		private static readonly Vector3 FollowOffset = new Vector3(0f, 18f, -16f);
		private static readonly Vector3 ZoomOffset = new Vector3(0f, 3f, -4f);

		/// <summary>
		/// Share of the remaining gap closed per second of summary playback.
		/// </summary>
		private const float TraceSpeed = 6.0f;

		public Camera currentCamera { get; private set; }

		private Transform m_Space;
		private Transform m_Target;
		private Vector3 m_TargetPoint;
		private Vector3 m_Lookat;
		private Vector3 m_Offset;
		private bool m_IsPause;

		private float m_MoveTime;
		private float m_MoveTimer;
		private Vector3 m_MoveFrom;
		private Vector3 m_MoveFromOffset;
		private System.Action m_MoveCallback;

		public static SummaryRailCamera Create(GameObject go, Transform space)
		{
			SummaryRailCamera rail = go.AddComponent<SummaryRailCamera>();
			rail.Init(space);
			return rail;
		}

		private void Init(Transform space)
		{
			m_Space = space;
			currentCamera = GameObjectHelper.TryAddComponent<Camera>(gameObject);
			SetWide();
		}

		/// <summary>
		/// Whole pitch, at once.
		/// </summary>
		public void SetWide()
		{
			m_MoveCallback = null;
			m_MoveTime = 0f;
			m_Target = null;
			m_TargetPoint = Vector3.zero;
			m_Offset = WideOffset;
			m_Lookat = m_TargetPoint;
			Apply();
		}

		/// <summary>
		/// Follows target from now on, coming in from the current view over time seconds.
		/// </summary>
		public void SetFollow(Transform target, float time)
		{
			m_Target = target;
			StartMove(FollowOffset, time, null);
		}

		/// <summary>
		/// Glides to look at point (in the pitch's space) over time seconds of playback.
		/// </summary>
		public void MoveTo(Vector3 point, float time, System.Action callback)
		{
			m_Target = null;
			m_TargetPoint = point;
			StartMove(m_Offset, time, callback);
		}

		/// <summary>
		/// Closes in on point over time seconds of playback.
		/// </summary>
		public void ZoomTo(Vector3 point, float time, System.Action callback)
		{
			m_Target = null;
			m_TargetPoint = point;
			StartMove(ZoomOffset, time, callback);
		}

		/// <summary>
		/// Restarts the easing of the look point from where the camera looks now.
		/// </summary>
		public void InitLookat()
		{
			m_Lookat = GetTargetPoint();
		}

		public void SetPause(bool isPause)
		{
			m_IsPause = isPause;
		}

		public bool IsMoving()
		{
			return m_MoveTime > 0f && m_MoveTimer < m_MoveTime;
		}

		private void StartMove(Vector3 offset, float time, System.Action callback)
		{
			m_MoveFrom = m_Lookat;
			m_MoveFromOffset = m_Offset;
			m_Offset = offset;
			m_MoveTime = time;
			m_MoveTimer = 0f;
			m_MoveCallback = callback;
			if (time <= 0f)
			{
				FinishMove();
			}
		}

		private void FinishMove()
		{
			m_MoveTime = 0f;
			System.Action callback = m_MoveCallback;
			m_MoveCallback = null;
			if (callback != null)
			{
				callback();
			}
		}

		private Vector3 GetTargetPoint()
		{
			if (m_Target != null)
			{
				return (m_Space != null) ? m_Space.InverseTransformPoint(m_Target.position) : m_Target.position;
			}
			return m_TargetPoint;
		}

		private void LateUpdate()
		{
			if (m_IsPause)
			{
				return;
			}
			float speed = (JuegoSceneManager.instance != null) ? JuegoSceneManager.instance.speedPlayback : 1f;
			float delta = Time.deltaTime * speed;
			Vector3 target = GetTargetPoint();

			if (0f < m_MoveTime)
			{
				m_MoveTimer += delta;
				float t = Mathf.Clamp01(m_MoveTimer / m_MoveTime);
				m_Lookat = Vector3.Lerp(m_MoveFrom, target, t);
				Vector3 offset = Vector3.Lerp(m_MoveFromOffset, m_Offset, t);
				Apply(offset);
				if (1f <= t)
				{
					FinishMove();
				}
				return;
			}

			m_Lookat = Vector3.Lerp(m_Lookat, target, Mathf.Clamp01(TraceSpeed * delta));
			Apply();
		}

		private void Apply()
		{
			Apply(m_Offset);
		}

		private void Apply(Vector3 offset)
		{
			// The rail keeps the camera level with the look point along the pitch.
			Vector3 lookat = m_Lookat;
			Vector3 position = lookat + offset;
			if (m_Space != null)
			{
				lookat = m_Space.TransformPoint(lookat);
				position = m_Space.TransformPoint(position);
			}
			transform.position = position;
			transform.LookAt(lookat);
		}
	}
}
