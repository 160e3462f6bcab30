using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The 3D side of the summary: the pitch the summary players and ball stand on, its camera,
	/// and the action lines drawn each turn. The player and ball managers live on its object.
	/// </summary>
	public class MatchSummary3DManager : SingletonMono<MatchSummary3DManager>
	{
		private const string FieldPrefabPath = "Init/MatchBundles/MatchSummary/Prefabs/Field/MatchSummary_Field.prefab";

		/// <summary>
		/// Seconds of playback the ball marker stays before the summary goes on.
		/// </summary>
		private const float BallPositionEffectTime = 1.0f;

		private GameObject m_Field;
		private GameObject m_LineRoot;
		private MatchSummaryCameraManager m_CameraManager;
		private List<SummaryActionLine> m_Lines = new List<SummaryActionLine>();
		private List<SummaryActionLine> m_PausedLines = new List<SummaryActionLine>();
		private bool m_IsPause;

		public Camera Camera
		{
			get { return m_CameraManager.GetCamera(); }
		}

		public static MatchSummary3DManager Create(GameObject parent)
		{
			GameObject go = new GameObject("MatchSummary3D");
			go.transform.SetParent(parent.transform);
			go.transform.localPosition = Vector3.zero;
			MatchSummary3DManager component = go.AddComponent<MatchSummary3DManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			// SummaryPlayerManager.Create takes the manager from this object.
			gameObject.AddComponent<SummaryPlayerManager>();

			m_Field = GameObjectHelper.Instantiate(BundleResource.Load<GameObject>(FieldPrefabPath));
			m_Field.transform.SetParent(transform);
			m_Field.transform.localPosition = Vector3.zero;
			m_Field.SetActive(false);

			m_CameraManager = MatchSummaryCameraManager.Create(gameObject, m_Field.transform);
			m_CameraManager.SetVisible(false);
		}

		/// <summary>
		/// Puts the summary players and ball on the pitch; the action lines are drawn in the same
		/// space, as their points are the players' local positions.
		/// </summary>
		public void PreLoad()
		{
			TurnSummary turnSummary = SingletonMono<TurnSummary>.instance;
			turnSummary.ChangeParent(m_Field.transform);

			m_LineRoot = new GameObject("ActionLines");
			m_LineRoot.transform.SetParent(turnSummary.ball.transform.parent);
			m_LineRoot.transform.localPosition = Vector3.zero;
			m_LineRoot.transform.localRotation = Quaternion.identity;
			m_LineRoot.transform.localScale = Vector3.one;
		}

		public void Show()
		{
			m_Field.SetActive(true);
			m_CameraManager.SetVisible(true);
			m_CameraManager.Clear();
		}

		public void Hide()
		{
			CleanAllLines();
			m_Field.SetActive(false);
			m_CameraManager.SetVisible(false);
		}

		public void Clear()
		{
			CleanAllLines();
			m_CameraManager.Clear();
			if (SummaryBallManager.instance != null)
			{
				SummaryBallManager.instance.HideEffect();
			}
		}

		/// <summary>
		/// Shows or hides the user's players on the pitch while the substitution screen is up.
		/// </summary>
		public void SetActiveOnSubstitution(bool isActive)
		{
			foreach (var pair in SingletonMono<TurnSummary>.instance.playerData[MatchDef.TeamSide.Player])
			{
				SummaryPlayer[] players = pair.Value.player.GetComponentsInChildren<SummaryPlayer>(true);
				for (int i = 0; i < players.Length; i++)
				{
					players[i].gameObject.SetActive(isActive);
				}
			}
		}

		/// <summary>
		/// Only a pause with the camera holds the lines and the camera; a pause without it stops
		/// the turn alone, while the turn's lines are drawn and the camera moves.
		/// </summary>
		public void SetPause(bool isPause, bool withCamera)
		{
			if (!withCamera)
			{
				return;
			}
			m_IsPause = isPause;
			if (isPause)
			{
				for (int i = 0; i < m_Lines.Count; i++)
				{
					if (m_Lines[i] != null && m_Lines[i].IsMoving())
					{
						m_Lines[i].SetPause(true);
						m_PausedLines.Add(m_Lines[i]);
					}
				}
			}
			else
			{
				for (int i = 0; i < m_PausedLines.Count; i++)
				{
					if (m_PausedLines[i] != null)
					{
						m_PausedLines[i].SetPause(false);
					}
				}
				m_PausedLines.Clear();
			}
			m_CameraManager.SetPause(isPause);
		}

		/// <summary>
		/// Marks where the ball is, then calls back.
		/// </summary>
		public void ShowBallPositionEffect(System.Action callback)
		{
			StartCoroutine(ShowBallPositionEffectCoroutine(callback));
		}

		private IEnumerator ShowBallPositionEffectCoroutine(System.Action callback)
		{
			SummaryBallManager.instance.ShowEffect();
			float timer = 0f;
			while (timer < BallPositionEffectTime)
			{
				yield return null;
				if (!m_IsPause)
				{
					timer += Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
				}
			}
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// From the wide view to following the ball.
		/// </summary>
		public void Zoom()
		{
			m_CameraManager.Follow(SingletonMono<TurnSummary>.instance.ball.transform);
		}

		/// <summary>
		/// Takes the camera to where the ball goes this turn, in the time of a turn.
		/// </summary>
		public void MoveCamera(Transform ball, Vector3 nextBallPos, System.Action callback)
		{
			m_CameraManager.MoveTo(nextBallPos, SingletonMono<TurnSummary>.instance.turnTime, callback);
		}

		/// <summary>
		/// Closes in on the ball before the next scene, then calls back.
		/// </summary>
		public void ZoomForJuegoScene(Vector3 ballLocalPosition, System.Action callback)
		{
			m_CameraManager.ZoomTo(ballLocalPosition, callback);
		}

		/// <summary>
		/// Draws an action of a team from one point to another (both in the pitch's space); the
		/// callback runs once the line has been drawn.
		/// </summary>
		public void DrawActionLine(MatchDef.TeamSide side, PlayerActionType action, Vector3 from, Vector3 to, System.Action callback)
		{
			SummaryActionLine line = SummaryActionLine.Create(m_LineRoot, side, action);
			m_Lines.Add(line);
			line.SetDistance(from, to, callback);
		}

		public void CleanAllLines()
		{
			for (int i = 0; i < m_Lines.Count; i++)
			{
				if (m_Lines[i] != null)
				{
					Destroy(m_Lines[i].gameObject);
				}
			}
			m_Lines.Clear();
			m_PausedLines.Clear();
		}

		public bool IsMoving()
		{
			if (m_CameraManager.IsMoving())
			{
				return true;
			}
			for (int i = 0; i < m_Lines.Count; i++)
			{
				if (m_Lines[i] != null && m_Lines[i].IsMoving())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The last turn has been played out: no player, ball, line or camera is still moving.
		/// </summary>
		public bool IsFinished()
		{
			TurnSummary turnSummary = SingletonMono<TurnSummary>.instance;
			return turnSummary.IsFinishTurn() && !turnSummary.IsMove() && !IsMoving();
		}
	}
}
