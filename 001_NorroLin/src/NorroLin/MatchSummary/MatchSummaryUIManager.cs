using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The 2D side of the summary, over the summary pitch: the opening and closing captions of a
	/// summary, the substitution pop-up, the group challenges, the time-out button that opens the
	/// substitution screen, and the player cards captured for the pitch icons.
	/// </summary>
	public class MatchSummaryUIManager : SingletonMono<MatchSummaryUIManager>
	{
		private const string PrefabPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/MatchSummaryUI.prefab";
		private const string PlayerItemsCreatorPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/SummaryPlayerItemsCreator.prefab";
		private const string SubstitutionScreenPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/Substitution/SummarySubstitutionScreen.prefab";
		private const string BeginTelopPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/Telop/SceneChangeBeginTelop.prefab";
		private const string EndTelopPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/Telop/SceneChangeEndTelop.prefab";

		/// <summary>
		/// Seconds of playback a caption stays, a group challenge is lit, and the fade lasts.
		/// </summary>
		private const float TelopTime = 1.2f;
		private const float GroupKadaiTime = 0.8f;
		private const float FadeTime = 0.3f;

		/// <summary>
		/// Root of the summary's widgets.
		/// </summary>
		public Transform Contents { get; private set; }

		/// <summary>
		/// The time-out button, which opens the substitution screen.
		/// </summary>
		public Transform JuegoTimeout { get; private set; }

		public RenderTexture PlayerItemsTexture
		{
			get { return (m_PlayerItemsCreator != null) ? m_PlayerItemsCreator.PlayerItemsTexture : null; }
		}

		public System.Action OnPreShowSubstitutionScreen;
		public System.Action OnHideSubstitutionScreen;

		private Transform m_Footer;
		private SummaryPlayerItemsCreator m_PlayerItemsCreator;
		private SummarySubstitutionScreen m_SubstitutionScreen;
		private GameObject m_Telop;
		private Coroutine m_FadeCoroutine;

		public static MatchSummaryUIManager Create(GameObject sceneUI)
		{
			GameObject go = NGUITools.AddChild(sceneUI, BundleResource.Load<GameObject>(PrefabPath));
			go.name = "MatchSummaryUI";
			MatchSummaryUIManager component = go.GetComponent<MatchSummaryUIManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			Contents = transform.FindChild("Contents");
			JuegoTimeout = Contents.FindChild("JuegoTimeout");
			m_Footer = Contents.FindChild("Footer");
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(JuegoTimeout.gameObject, OnClickTimeout);
			JuegoTimeout.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Builds what the first summary needs: the card capture for the pitch icons.
		/// </summary>
		public void PreLoad()
		{
			GameObject go = NGUITools.AddChild(gameObject, BundleResource.Load<GameObject>(PlayerItemsCreatorPath));
			go.name = "SummaryPlayerItemsCreator";
			m_PlayerItemsCreator = SummaryPlayerItemsCreator.Create(go);
		}

		public void CreatePlayerItems(System.Action completeCallback)
		{
			m_PlayerItemsCreator.CreatePlayerItems(completeCallback);
		}

		/// <summary>
		/// camera3D is the summary pitch camera; the widgets placed over the pitch take it from
		/// their own managers.
		/// </summary>
		public void Show(Camera camera3D)
		{
			StopFade();
			SetAlpha(1f);
			gameObject.SetActive(true);
			SetVisibleTimeoutButton(false);
		}

		public void Hide()
		{
			StopFade();
			DestroyTelop();
			gameObject.SetActive(false);
		}

		public void Clear()
		{
			DestroyTelop();
			SetVisibleTimeoutButton(false);
		}

		public void SetVisibleFooter(bool visible, bool animated)
		{
			m_Footer.gameObject.SetActive(visible);
		}

		public void SetVisibleTimeoutButton(bool visible)
		{
			JuegoTimeout.gameObject.SetActive(visible);
		}

		public bool IsShowingSubstitutionScreen()
		{
			return m_SubstitutionScreen != null && m_SubstitutionScreen.IsShowing();
		}

		/// <summary>
		/// The substitutions made before this summary, of both teams; none calls back at once.
		/// </summary>
		public void ShowSubstitutions(Dictionary<int, int> userPlayers, List<OpponentSub> opponentPlayers, System.Action callback)
		{
			bool hasUser = userPlayers != null && 0 < userPlayers.Count;
			bool hasOpponent = opponentPlayers != null && 0 < opponentPlayers.Count;
			if (!hasUser && !hasOpponent)
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}
			SubstitutionEffectsWindow window = SubstitutionEffectsWindow.Create(Contents.gameObject);
			window.ShowPlayers(SingletonMono<UserProxy>.instance.GetLocalClubName(), SingletonMono<MatchProxy>.instance.GetOpponentClubName(), userPlayers, opponentPlayers, callback);
		}

		/// <summary>
		/// Opening caption: the match time and whether the user attacks or defends.
		/// </summary>
		public void ShowSceneChangeBeginTelop(MatchTime time, MatchDef.MatchPhase phase, Transform ball, System.Action callback)
		{
			string text = MatchDef.ToPeriodString(time.MatchPeriod) + " " + time.Minutes.ToString("D2") + ":" + time.Seconds.ToString("D2");
			StartCoroutine(ShowTelop(BeginTelopPath, phase, text, callback));
		}

		/// <summary>
		/// Closing caption, before the summary hands over to the next scene.
		/// </summary>
		public void ShowSceneChangeEndTelop(MatchDef.MatchPhase phase, Transform chanceGauge, Transform ball, System.Action callback)
		{
			StartCoroutine(ShowTelop(EndTelopPath, phase, null, callback));
		}

		private IEnumerator ShowTelop(string path, MatchDef.MatchPhase phase, string text, System.Action callback)
		{
			DestroyTelop();
			m_Telop = NGUITools.AddChild(Contents.gameObject, BundleResource.Load<GameObject>(path));
			Transform phaseObject = m_Telop.transform.FindChild(phase.ToString());
			if (phaseObject != null)
			{
				phaseObject.gameObject.SetActive(true);
			}
			UILabel label = m_Telop.GetComponentInChildren<UILabel>();
			if (label != null && text != null)
			{
				label.text = text;
			}
			yield return StartCoroutine(WaitPlayback(TelopTime));
			DestroyTelop();
			if (callback != null)
			{
				callback();
			}
		}

		private void DestroyTelop()
		{
			if (m_Telop != null)
			{
				GameObjectHelper.SafeDestroy(m_Telop);
				m_Telop = null;
			}
		}

		/// <summary>
		/// Each group challenge in turn: the owner's challenge reaching its targets, the targets
		/// lit, then the lights put out.
		/// </summary>
		public void ShowGroupKadai(List<GroupKadai> groupKadais, System.Action callback)
		{
			ShowGroupKadai(groupKadais, 0, callback);
		}

		private void ShowGroupKadai(List<GroupKadai> groupKadais, int index, System.Action callback)
		{
			if (groupKadais == null || groupKadais.Count <= index)
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}
			GroupKadai groupKadai = groupKadais[index];
			MatchDef.TeamSide side = (groupKadai.side == GoalSide.USER) ? MatchDef.TeamSide.Player : MatchDef.TeamSide.Opponent;
			List<int> targets = groupKadai.playerPosIds ?? new List<int>();
			SummaryPlayerManager playerManager = SingletonMono<SummaryPlayerManager>.instance;
			playerManager.ShowGroupOwnerKadai(side, groupKadai.ownerPosId, groupKadai.kadaiId, targets, () =>
			{
				playerManager.ShowGroupKadaiTargets(side, targets, groupKadai.kadaiId, GroupKadaiTime, () =>
				{
					playerManager.CloseAllLights(side, GroupKadaiTime, () =>
					{
						ShowGroupKadai(groupKadais, index + 1, callback);
					});
				});
			});
		}

		/// <summary>
		/// Fades the summary's widgets out before the zoom into the next scene.
		/// </summary>
		public void Fade()
		{
			StopFade();
			m_FadeCoroutine = StartCoroutine(FadeCoroutine());
		}

		private IEnumerator FadeCoroutine()
		{
			float timer = 0f;
			while (timer < FadeTime)
			{
				SetAlpha(1f - timer / FadeTime);
				yield return null;
				timer += Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			}
			SetAlpha(0f);
			m_FadeCoroutine = null;
		}

		private void StopFade()
		{
			if (m_FadeCoroutine != null)
			{
				StopCoroutine(m_FadeCoroutine);
				m_FadeCoroutine = null;
			}
		}

		private void SetAlpha(float alpha)
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.alpha = alpha;
			}
		}

		private IEnumerator WaitPlayback(float time)
		{
			float timer = 0f;
			while (timer < time)
			{
				yield return null;
				timer += Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			}
		}

		/// <summary>
		/// The time-out button opens the substitution screen over the paused summary.
		/// </summary>
		private void OnClickTimeout(object param)
		{
			if (IsShowingSubstitutionScreen())
			{
				return;
			}
			if (OnPreShowSubstitutionScreen != null)
			{
				OnPreShowSubstitutionScreen();
			}
			if (m_SubstitutionScreen == null)
			{
				GameObject go = NGUITools.AddChild(gameObject, BundleResource.Load<GameObject>(SubstitutionScreenPath));
				go.name = "SummarySubstitutionScreen";
				m_SubstitutionScreen = SummarySubstitutionScreen.Create(go);
			}
			m_SubstitutionScreen.Show(() =>
			{
				if (OnHideSubstitutionScreen != null)
				{
					OnHideSubstitutionScreen();
				}
			});
		}
	}
}
