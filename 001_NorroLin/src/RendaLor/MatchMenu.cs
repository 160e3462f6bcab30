/*
 * Runs the match section of the home menu: on Awake it finds the four panel buttons and binds each
 * to OnButtonPanel with its ButtonType as the parameter, and OnEnable resets their scale. Setup
 * fills the challenge block from KadaiProxy and the grade block from the current quest status, and
 * BuildHomeBanners builds the top and PvP banners. Pressing a panel sets MatchProxy's match type
 * where needed and asks the current SceneHome to change scene; the PvP panel first requests the
 * PvP status. Update fills the PvP labels once, on the first frame after the component is enabled.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;
using MatchDef = NorroLin.MatchDef;
using Menu;
using UnityEngine;

namespace RendaLor
{
	public class MatchMenu : GameMenuBase {
		/// <summary>
		/// Members 0 to 3 map one-to-one to the child names "ButtonPanel01" to "ButtonPanel04",
		/// built from ToString in SetupButtons. Num is the count of buttons, not a button, so the
		/// loop stops before it.
		/// </summary>
		private enum ButtonType{
			Panel01,
			Panel02,
			Panel03,
			Panel04,
			Num
		}

		[SerializeField] private GameObject progressBar;
		[SerializeField] private UILabel   remainUpPointLabel;
		[SerializeField] private UILabel   nowWinPointLabel;
		[SerializeField] private UILabel   paramTotal;
		[SerializeField] private UILabel   gradeLabel;
		[SerializeField] private GameObject gradeIcon;
		[SerializeField] private GameObject topMatchInfo;
		[SerializeField] private GameObject kadaiManagerItem;
		[SerializeField] private GameObject remainingAbilityParent;
		[SerializeField] private GameObject topBanner;
		[SerializeField] private GameObject pvpBanner;
		[SerializeField] private UILabel pvpBannerText;
		[SerializeField] private UILabel pvpSeasonPoints;
		[SerializeField] private UILabel pvpGlobalRanking;

		private bool isMatchStatusUpdated = false;
		private bool isPvpStatusUpdated = false;

		/// <summary>
		/// Button transforms in ButtonType order. The list is null until SetupButtons runs, which
		/// is why OnEnable checks it first.
		/// </summary>
		private List<Transform> buttonTransTbl;

		#region Unity method

		/// <summary>
		/// Puts every found button back to scale one each time the menu is shown, so a scale
		/// changed while it was active does not carry over; null entries are skipped.
		/// </summary>
		private void OnEnable() {
			if(buttonTransTbl != null) {
				for(int i = 0; i < buttonTransTbl.Count; i++) {
					if(buttonTransTbl[i] != null) {
						buttonTransTbl[i].localScale = Vector3.one;
					}
				}
			}
		}

		private void Awake() {
			SetupButtons();
		}

		#endregion Unity method

		/// <summary>
		/// Replaces the table on every call. Renaming an enum member or the child object breaks the
		/// lookup: FindChild returns null and t.gameObject throws.
		/// </summary>
		public void SetupButtons() {
			buttonTransTbl = new List<Transform>();
			Transform panel = gameObject.transform.FindChild("MenuMatchPanel");

			int num = (int)ButtonType.Num;
			for(int i = 0; i < num; i++) {
				ButtonType type = (ButtonType)i;
				string name = "Button" + type.ToString();
				Transform t = null;

				t = panel.FindChild(name);
				buttonTransTbl.Add(t);

				// The ButtonType is boxed as the click parameter, which OnButtonPanel casts back
				// to pick the action.
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(t.gameObject, OnButtonPanel, type);
			}
		}

		public override void Setup() {
			BuildChallengeInfo();
			BuildGradeInfo();
		}

		/// <summary>
		/// Both banners have automatic scene change and web view turned off. Only the PvP banner
		/// gets a press callback.
		/// </summary>
		public override void BuildHomeBanners() {
			Banner.Options opts = new Banner.Options();
			opts.bannerProperties = EventProxy.instance.GetHomeMatchTopBannerSortedList();
			opts.autoExecSceneChange = false;
			opts.autoExecWebView = false;
			Banner.Create(topBanner, opts);

			Banner.Options opts2 = new Banner.Options();
			opts2.bannerProperties = EventProxy.instance.GetHomeMatchPvpBannerSortedList();
			opts2.autoExecSceneChange = false;
			opts2.autoExecWebView = false;
			opts2.onPressed = new Banner.CallbackOnPressed(OnPressedPvpBanner);
			Banner.Create(pvpBanner, opts2);
			// The label takes the first banner's title; with an empty list it keeps whatever text
			// it had.
			if(opts2.bannerProperties.Count > 0) {
				pvpBannerText.text = opts2.bannerProperties[0].GetTitleText();
			}
		}

		private void OnPressedPvpBanner(ConfigRedirectType redirectType, object param) {
		}

		#region callback

		private void OnButtonPanel(object param) {
			DebugUtils.Log( "MatchMenu:" + DebugUtils.GetMethod() + " " + param );
			// The unboxing cast needs a boxed ButtonType, as SetupButtons supplies; any other type
			// throws.
			ButtonType button = (ButtonType)param;
			// The current scene object must carry a SceneHome component, or homeScene is null and
			// the switch below throws.
			GameObject home = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			SceneHome homeScene = home.GetComponent<SceneHome>();
			
			switch(button) {
			case ButtonType.Panel01:
				// quest league
				SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
				homeScene.GotoScene( SceneManager.SceneName.MatchTop );
				break;
			case ButtonType.Panel02:
				// exhibition
				SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Exhibition;
				homeScene.GotoScene( SceneManager.SceneName.MatchTop );
				break;
			case ButtonType.Panel03:
				// event list
				homeScene.GotoScene( SceneManager.SceneName.EventList );
				break;
			case ButtonType.Panel04:
				// pvp
				OnClickPvp(homeScene);
				break;
			}
		}
		#endregion callback

		private void OnClickPvp(SceneHome home) {
			// After the status request succeeds, the target scene is chosen from the login DTO's
			// pvpState, not from the returned dto. The three open states lead to the opening scene
			// and any other state leads to the league top.
			SingletonMono<PvpLeagueProxy>.instance.GetStatus(
				dto => {
					var state = SingletonMono<HomeProxy>.instance.LoginOutDto.pvpState;
					if (state == PvpEntryState.OPEN_ENTRYABLE
						|| state == PvpEntryState.OPEN_BEFORE_ENTRY
						|| state == PvpEntryState.OPEN_NOT_ENTRYABLE) {
						home.GotoScene(SceneManager.SceneName.PvpLeagueOpening);
					} else {
						home.GotoScene(SceneManager.SceneName.PvpLeagueTop);
					}
				},
				() => { }
			);
		}

		private void BuildChallengeInfo(){
			// チャレンジ
			int kadaiNumMax = SingletonMono<KadaiProxy>.instance.GetRemainKadaiNumFromCurrentKadaiManager();

			// The counter widget must be a child named exactly "WidgetCoachRemainingAbility" under
			// remainingAbilityParent.
			Transform remainingAbilityTrans = remainingAbilityParent.transform.FindChild("WidgetCoachRemainingAbility");
			WidgetCoachRemainingAbility rem = remainingAbilityTrans.GetComponent<WidgetCoachRemainingAbility>();
			rem.SetCount( kadaiNumMax );
			
			// The label shows the number of active challenges, while the widget above shows the
			// remaining count.
			int kadaiNowNum = SingletonMono<KadaiProxy>.instance.GetPlayerActiveKadaisNum();
			paramTotal.text = SingletonMono<LocalizationProxy>.instance.GetKey("Home.ChallengeCount", kadaiNowNum.ToString());

			KadaiManagerItem.Options kado = new KadaiManagerItem.Options();
			// The manager item shows the config of the manager currently selected in KadaiProxy,
			// at normal face and unit scale.
			kado.configKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(SingletonMono<KadaiProxy>.instance.currentKadaiManagerId);
			kado.faceType = KadaiManagerItem.FaceType.Normal;
			kado.scale = Vector2.one;
			KadaiManagerItem.Create(kadaiManagerItem, kado);
		}

		private void BuildGradeInfo(){
			// MatchProxy's status is only the fallback: when a login DTO exists, its
			// currentQuestStatus replaces it.
			GetQuestStatusOutDto status = SingletonMono<MatchProxy>.instance.getQuestStatusOutDto;
			LoginOutDto login = SingletonMono<HomeProxy>.instance.LoginOutDto;
			if(login != null) {
				status = login.currentQuestStatus;
			}

			// The division id drives both the grade number in the label and the grade icon.
			int divisionId = SingletonMono<MatchProxy>.instance.GetCurrentDivisionId(status);
			int grade = MenuUtil.ConvertDivisionIdToGrade(divisionId);
			gradeLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.ClubGrade", grade.ToString());

			WidgetGradeIcon.Options opt = new WidgetGradeIcon.Options();
			opt.divisionId = divisionId;
			opt.position = new Vector3(0,0,0);
			WidgetGradeIcon.Create(gradeIcon, opt);

			// 得点情報
			DivisionStats divProgress = status.stats;
			int nextDivisionId = SingletonMono<HomeProxy>.instance.GetNextDivisionId(status.currentDivisionId);
			// GetNextDivisionId returns -1 when no division follows, which marks the top division.
			bool isLastDivision = nextDivisionId == -1;

			WidgetMatchProgressBar.Options barOpt = new WidgetMatchProgressBar.Options();
			// The bar gets the promotion and demotion thresholds, the current points and the
			// remaining matches from the same status, so all values describe one division.
			barOpt.maxPoint    = SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(status);
			barOpt.upPoint     = divProgress.minPointsToPromote;
			barOpt.downPoint   = divProgress.maxPointsToDemote;
			barOpt.nowPoint    = divProgress.currentPoints;
			barOpt.nowDivisionId = divisionId;
			barOpt.nextDivisionId = nextDivisionId;
			barOpt.remainMatch = status.stats.remainingMatches;
			barOpt.isLastDivision = isLastDivision;
			barOpt.useHome = true;
			WidgetMatchProgressBar.Create( progressBar, barOpt );
			
			topMatchInfo.SetActive( true );
			// The remaining points are minPointsToPromote minus currentPoints: 30 - 22 = 8 shows
			// "8", while 30 - 30 = 0 hides the label, as does being in the last division. Nothing
			// here shows the label again once it is hidden.
			if (!isLastDivision){
				int remainValue = divProgress.minPointsToPromote - divProgress.currentPoints;
				if (remainValue > 0){
					remainUpPointLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Home.RemainUpPoint", remainValue.ToString());
				} else {
					remainUpPointLabel.gameObject.SetActive(false);
				}
			} else {
				remainUpPointLabel.gameObject.SetActive(false);
			}
			nowWinPointLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Home.NowWinPoint", divProgress.currentPoints.ToString());
		}

		private void BuildPvpInfo() {
			pvpSeasonPoints.text = SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Point",UnityEngine.Random.Range(1000, 999999999).ToString());
			pvpGlobalRanking.text = SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Ranking", UnityEngine.Random.Range(1000, 999999999).ToString());
		}

		/// <summary>
		/// isPvpStatusUpdated makes the PvP labels fill only once per component instance.
		/// </summary>
		private void Update() {
			if(!isPvpStatusUpdated) {
				BuildPvpInfo();
				isPvpStatusUpdated = true;
			}
		}

		public void HomeDataReady() {
		}

		void SetupEventLabels() {
		}

	}
}
