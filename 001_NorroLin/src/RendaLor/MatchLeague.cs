/*
 * Drives the league match-top panel: Setup fills it once from MatchProxy's current and previous
 * quest status and the last end-of-match result, and Update then runs a mode state machine. When
 * both a previous status and an official-division end result exist, the win-point bar fills from
 * the previous points toward the points the last result earned, and then either the grade/league
 * result animation plays or the panel moves straight on. MatchResultStatusEffectToNext switches
 * the display to current data and starts a chain of dialogs: tutorial navi, reward, unlocked
 * managers, new kadai, and head-coach expiry. The dialog callbacks set mode to the next step. The
 * fields endDto, nowDto, prevDto, newPlayerKadaiList and mode are shared by every step. sceneTop
 * is looked up only while mode is Init, so anything that uses it depends on an Update frame having
 * run before Setup.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

namespace RendaLor
{
	/// <summary>
	/// Expects child objects named Information, InfoHeadCoach, HeadCoach/OwnTeam,
	/// HeadCoach/EnemyTeam and HeadCoach/SkillsPentagon under its own GameObject. UpdatePanelText
	/// finds them by path and checks most of them for null only where shown.
	/// </summary>
	public class MatchLeague : MonoBehaviour
	{
		[SerializeField]
		private GameObject	progressBar;
		[SerializeField]
		private UILabel		uiLabelGrade;
		[SerializeField]
		private GameObject	nowGradeIconObj;
		/// <summary>
		/// Start button; OnClickGo is bound to it, and its LabelItemNum child shows the stamina the
		/// selected match needs.
		/// </summary>
		[SerializeField] public GameObject goBtn;
		/// <summary>
		/// Result animation created by ForceMatchResultStatusEffect and destroyed on the Navi-mode
		/// tap.
		/// </summary>
		private MatchResultStatus matchResultStatus;

		/// <summary>
		/// Makes UpdatePanelText run only once per instance; it is set only after the whole panel
		/// is built.
		/// </summary>
		private bool		bUpdatePanelText	= false;
		/// <summary>
		/// True when HomeProxy.GetNextDivisionId returns -1 for the division being shown.
		/// </summary>
		private bool isLastDivision = false;
		/// <summary>
		/// Cached by UpdatePanelText so that Normal mode can refresh the remaining time every
		/// frame.
		/// </summary>
		private UILabel uiKadaiHeadCoachExpirationRemainLabel = null;				//!< 現在の監督の残り時間ラベル
		/// <summary>
		/// Fetched only in Update's Init case; Setup moves mode away from Init, so it stays null if
		/// Setup ran before the first Update.
		/// </summary>
		private SceneMatchTop sceneTop = null;
		/// <summary>
		/// Scene UI root; the MatchResultStatus prefab is added as its child.
		/// </summary>
		private GameObject ui;
		WidgetMatchProgressBar widgetMatchProgressBar;
		Menu.MenuNavi menuNavi;
		/// <summary>
		/// Set by OnTapButton and polled in Navi mode to tear the result animation down.
		/// </summary>
		bool isTap = false;

		/// <summary>
		/// Read only in TutorialNavi mode, where a true value opens the unlock-manager dialog; this
		/// class never writes it.
		/// </summary>
		public static bool endNavi = false;
		
		/// <summary>
		/// Update switches on this; the dialog callbacks and MatchResultStatusEffectToNext choose
		/// the follow-up states.
		/// </summary>
		private enum Mode
		{
			Init,
			ProgressBarEffect,
			ClubGradeEffect,
			Navi,
			HeadCoachExpire,
			Reward,
			UnlockKadaiManager,
			TutorialNavi,
			NewKadaiDialog,
			Normal,
		}
		
		private Mode mode = Mode.Init;
		
		/// <summary>
		/// Chosen in UpdatePanelText by comparing the previous and current league index, then the
		/// division id. Every value except None and Normal plays the result animation.
		/// </summary>
		private enum ClubGradeEffectMode
		{
			None,
			Normal,
			UpGrade,
			DownGrade,	// ▼
			StayGrade,	// -
			UpLeagueDivision,
			DownLeagueDivision,
		}
		
		private ClubGradeEffectMode clubGradeEffectMode = ClubGradeEffectMode.None;
		
		/// <summary>
		/// Playing animates the bar in Update; End hands over to the grade-effect step on the same
		/// frame it is seen.
		/// </summary>
		private enum ProgressMode
		{
			None,
			Playing,
			End,
		}
		
		private ProgressMode progressMode = ProgressMode.None;
		/// <summary>
		/// Runs from 0 to 1 at PROGRESSBAR_SPEED per second, so a full fill takes about two
		/// seconds.
		/// </summary>
		private float progressRate = 0.0f;
		/// <summary>
		/// Point shown on the bar this frame, interpolated from progressStartPoint toward
		/// progressEndPoint.
		/// </summary>
		private float progressNowPoint		= 0;
		private float progressStartPoint	= 0;
		private float progressEndPoint		= 0;
		/// <summary>
		/// Points earned by the previous match, taken from GetPrevMatchWinPoint.
		/// </summary>
		private int   progressDeltaPoint	= 0;
		private int   progressUpPoint		= 0;
		private int   progressDownPoint		= 0;

		/// <summary>
		/// Stays -1 when no animation runs; progressPrevLeague then keeps its previous value and is
		/// used only in the effect step, which does nothing in that case.
		/// </summary>
		private int   progressPrevDivision = 0;
		private int   progressNowDivision = 0;
		private int   progressPrevLeague = 0;
		private int   progressNowLeague = 0;

		/// <summary>
		/// Depth the menu header gets while the result animation is shown; it is also given to the
		/// enemy head-coach icon widget.
		/// </summary>
		private const int MatchResultStatusEffectHeaderDepth = 9;
		private const float ICON_MOVE_SEC = 1.0f;
		/// <summary>
		/// With this rate, a frame of 0.02 s adds 0.01 to progressRate.
		/// </summary>
		private const float PROGRESSBAR_SPEED = 0.5f;
		private const float NAVI_DISP_SEC = 3.0f;
		/// <summary>
		/// Header depth saved by ForceMatchResultStatusEffect and written back when the Navi tap
		/// closes the animation.
		/// </summary>
		private int keepDepth = 39;
		
		private Transform nextGradeTrans = null;
		
		/// <summary>
		/// nowDto always holds the current quest status; prevDto and endDto are non-null only right
		/// after a league match.
		/// </summary>
		private GetQuestStatusOutDto nowDto;
		private DivisionStats nowStats;
		private GetQuestStatusOutDto prevDto;
		private DivisionStats prevStats;
		private EndOfficialDivisionMatchOutDto endDto;

		/// <summary>
		/// Kept so that OnClickGradeUnlockKadaiManager can close this dialog with a completion
		/// callback.
		/// </summary>
		private ListDialog gradeUnlockKadaiManagerDialog = null;									//!< 初監督開放ダイアログ
		/// <summary>
		/// Managers listed in the grade-unlock dialog; cleared when that dialog's button is
		/// pressed.
		/// </summary>
		private List<ConfigKadaiManager> gradeUnlockKadaiManagerDivisionManagerList = null;			//!< すべてのカテゴリ一のリスト
		/// <summary>
		/// Written before the dialog closes so that OnFinishGradeUnlockKadaiManager can read the
		/// chosen id.
		/// </summary>
		private ConfigKadaiManager gradeUnlockKadaiManagerSelectConfigKadaiManager = null;			//!< 現在選択している監督

		/// <summary>
		/// Stays null until PrepareNewKadaiFromPrevQuest runs in MatchResultStatusEffectToNext, so
		/// IsNewKadaiForPrevQuest is false before then.
		/// </summary>
		private List<KadaiProxy.PlayerKadai> newPlayerKadaiList = null;								//!< 新しい課題リスト
		
		/// <summary>
		/// Public entry point; repeated calls do nothing after the first because of the
		/// bUpdatePanelText guard.
		/// </summary>
		public void Setup()
		{
			UpdatePanelText();
		}

		/// <summary>
		/// Reads MatchProxy's data, decides whether to animate and which grade effect to use, and
		/// draws the bar, league icon, record, head-coach info, both team summaries and the start
		/// button. At the end it sets mode to ProgressBarEffect.
		/// </summary>
		private void UpdatePanelText()
		{
			if (bUpdatePanelText)
			{
				return;
			}
			
			//抜け対策
			if(MatchProxy.MatchTypes.QuestLeague == SingletonMono<MatchProxy>.instance.matchType )
			{
				// The mask is turned off again in MatchResultStatusEffectToNext, once the result
				// sequence has passed.
				SingletonMono<Menu.MenuCollisionMask>.instance.On();
			}
			
			ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
			
			
			nowDto = SingletonMono<MatchProxy>.instance.getQuestStatusOutDto;
			nowStats = nowDto.stats;
			prevDto = SingletonMono<MatchProxy>.instance.PrevGetQuestStatusOutDto;
			prevStats = null;
			// The as-cast yields null when the stored end result is of another type, which sends
			// the code down the no-animation branch.
			endDto = SingletonMono<MatchProxy>.instance.EndMatchOutDto as EndOfficialDivisionMatchOutDto;

			bool isMoveEffectMode = false;
			//リーグ別問わず、常に表示しているデータは 今回のものを入れる！
			progressNowDivision = nowDto.currentDivisionId;
			progressNowLeague = nowDto.currentLeagueDivisionId;	
			
			progressPrevDivision = -1;
			int divisionId = -1;
			int leagueDivisionId = -1;
			int nextDivisionId = -1;

			// Animation needs both the status from before the match and its result; if either is
			// missing, the current data is shown directly.
			if (prevDto == null || endDto == null)
			{//アニメーション無し
				nextDivisionId = SingletonMono<HomeProxy>.instance.GetNextDivisionId( progressNowDivision );
				divisionId = progressNowDivision;
				leagueDivisionId = progressNowLeague;
				isMoveEffectMode = false;
			}
			else
			{//アニメーション時
				prevStats = prevDto.stats;
								
				//前のデータが外れてしまう場合は 前のデータを入れ込む！
				progressPrevDivision = prevDto.currentDivisionId;
				progressPrevLeague = prevDto.currentLeagueDivisionId;
				
				// In animation mode, the previous division decides the next-division id and the
				// isLastDivision flag for the first bar drawing; RenewNowProgress recomputes both
				// from the current division later.
				nextDivisionId = SingletonMono<HomeProxy>.instance.GetNextDivisionId(progressPrevDivision);
				divisionId = progressPrevDivision;
				leagueDivisionId = progressPrevLeague;
				isMoveEffectMode = true;
			}

			if (nextDivisionId == -1)
			{
				isLastDivision = true;
			}
			else
			{
				isLastDivision = false;
			}
			
			// In animation mode this shows the previous league; RenewNowProgress replaces it with
			// the current league once the effect step ends.
			MakeLeagueIcon(leagueDivisionId);
			
			if( !isMoveEffectMode )
			{
				// With End and effect None, the first ProgressBarEffect frame calls
				// MatchResultStatusEffectToNext immediately.
				progressMode = ProgressMode.End;
				UpdateWinPointProgressBar(
					SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(nowDto),
										  nowStats.minPointsToPromote,
										  nowStats.maxPointsToDemote,
										  nowStats.currentPoints,
										  isLastDivision,
										  divisionId,
					                      nextDivisionId,
					nowDto.stats.remainingMatches
				);
				clubGradeEffectMode = ClubGradeEffectMode.None;
				SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.None;
			}
			else
			{
				// Start progress bar effect
				
				progressNowPoint = prevStats.currentPoints;
				progressStartPoint = progressNowPoint;

				progressUpPoint   = prevStats.minPointsToPromote;
				progressDownPoint = prevStats.maxPointsToDemote;
				progressDeltaPoint = GetPrevMatchWinPoint();
				// For example, previous points 10 and a win worth 3 give a start of 10 and an end
				// of 13.
				progressEndPoint = prevStats.currentPoints + progressDeltaPoint;
				
				// A zero or negative delta skips the fill, so lost points are never animated; the
				// bar jumps to current values in RenewNowProgress.
				if (progressDeltaPoint <= 0)
				{
					progressMode = ProgressMode.End;
				}
				else
				{
					progressMode = ProgressMode.Playing;
				}
				
				// The compared values are the league indexes from HomeProxy, not the raw league
				// ids.
				int prevLemgue = SingletonMono<HomeProxy>.instance.GetIndexFromLeagueId(progressPrevLeague);
				int nowLeague = SingletonMono<HomeProxy>.instance.GetIndexFromLeagueId(progressNowLeague);
				if( prevLemgue == nowLeague )
				{
					//リーグが同じなら（グレードもしくは内部リーグが違う)
					if(progressPrevDivision == progressNowDivision)
					{//グレードが同じなら 維持(Endに来た際にリーグIDをたしかめる)
						//最後の試合の為、昇格・降格による 維持演出
						if( IsLastPrevMatch() )
						{
							clubGradeEffectMode = ClubGradeEffectMode.StayGrade;
							SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.Stay;
						}
						else//違うなら
						{
							clubGradeEffectMode = ClubGradeEffectMode.Normal;
							SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.Normal;
						}
					}
					else if( progressPrevDivision < progressNowDivision )
					{//降格したか？
						clubGradeEffectMode = ClubGradeEffectMode.UpGrade;//降格だが、待遇は逆
						SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.Up;
					}
					else if( progressPrevDivision > progressNowDivision )
					{//昇格したか？
						clubGradeEffectMode = ClubGradeEffectMode.DownGrade;//昇格だが、待遇は逆
						SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.Down;
					}
					//ここでは、グレード時の場合のみで、Normal表記を出しているが
					//WidgetMatchProgressBar.UpdateGradeIcon() で必ずリーグ表示を行うので表記が消えることは無い・・・はず
				}
				else if(prevLemgue < nowLeague )
				{//リーグを上がる
					clubGradeEffectMode = ClubGradeEffectMode.UpLeagueDivision;
					SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.UpLeague;
				}
				else if(prevLemgue > nowLeague )
				{//リーグが下がる
					clubGradeEffectMode = ClubGradeEffectMode.DownLeagueDivision;
					SingletonMono<MatchProxy>.instance.GradeResult = MatchProxy.GradeResultMode.DownLeague;
				}	

				// The fill starts from the previous points, drawn with the previous division's
				// thresholds and next division.
				progressRate = 0;
				
				UpdateWinPointProgressBar(
					SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(prevDto),
					progressUpPoint,
					progressDownPoint,
					progressNowPoint,
					isLastDivision,
					divisionId,
					nextDivisionId,
					prevDto.stats.remainingMatches
				);
			}
			
			// The win/draw/lose record always shows the current totals, even while the bar still
			// shows previous points.
			UpdateInformations(nowStats);





			Transform infoHeadCoach = base.gameObject.transform.FindChild("InfoHeadCoach");

			// アイコン
			Transform cgPath = infoHeadCoach.FindChild("ButtonKadaiHeadCoach");
			// Tapping the head-coach icon calls OnClickKadaiHeadCoach, which does nothing while
			// sceneTop is null.
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(cgPath.gameObject, OnClickKadaiHeadCoach);


			
			// 残り時間
			cgPath = infoHeadCoach.FindChild("RemainTime/Label");
			uiKadaiHeadCoachExpirationRemainLabel = cgPath.GetComponent<UILabel>();
			UpdateHeadCoachExpiration();
			
			// 残り課題数
			cgPath = infoHeadCoach.FindChild("RemainKadai/Label");
			UILabel uiLabel = cgPath.GetComponent<UILabel>();
			int remainKadaiNum = SingletonMono<KadaiProxy>.instance.GetRemainKadaiNumFromCurrentKadaiManager();
			// Number of kadai remaining for the current manager, taken from KadaiProxy.
			uiLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RemainKadaiNum", remainKadaiNum.ToString());
			
			// さぁ行け !!
			List<FOX3api.DivisionOfficialMatch> matchList = SingletonMono<MatchProxy>.instance.GetOfficalMatchList();
			int matchCurrentMatchId = SingletonMono<MatchProxy>.instance.GetCurrentOfficalMatchId();
			// The current official match is found by its id, and the same entry is stored on
			// MatchProxy as the selected match.
			int currentIndex = SingletonMono<MatchProxy>.instance.GetOfficalMatchIndexFromId(matchCurrentMatchId);
			FOX3api.PublicUser opponentInfo = matchList[currentIndex].opponent;
			SingletonMono<MatchProxy>.instance.selectQuestLeagueMatch = matchList[currentIndex];

			FOX3api.FoxUser foxUser = SingletonMono<GameWork>.instance.foxUser;
			
			
			// 自分
			Transform tmpTransform;
			UILabel tmpLabel;

			// 自分			
			Transform ownTeamTransform = base.gameObject.transform.FindChild("HeadCoach/OwnTeam");			
			tmpTransform = ownTeamTransform.FindChild("Name/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			tmpLabel.text = foxUser.name;
			
			// 自分：ポテンシャル ※数値を入れている場所にアイコンがある
			FOX3api.Deck targetDeck = SingletonMono<DeckProxy>.instance.GetLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId);
			
			tmpTransform = ownTeamTransform.FindChild("Rank/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			tmpLabel.text = SingletonMono<DeckProxy>.instance.GetDeckPotentialRating(targetDeck).ToString();
			
			// 自分：フォーメーション
			FOX3api.ConfigFormationDefinition targetConfigFormationDefinition = SingletonMono<DeckProxy>.instance.GetDeckFormationDefinition(targetDeck);
			
			tmpTransform = ownTeamTransform.FindChild("Formation/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();		
			tmpLabel.text = targetConfigFormationDefinition.name;
			
			//監督アイコン
			tmpTransform = ownTeamTransform.FindChild("HeadCoachIcon");
			FOX3api.ConfigKadaiManager kadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(SingletonMono<KadaiProxy>.instance.currentKadaiManagerId);
			KadaiManagerItem.Options kadaiManagerOption = new KadaiManagerItem.Options();
			kadaiManagerOption.configKadaiManager = kadaiManager;
			kadaiManagerOption.faceType = KadaiManagerItem.FaceType.Normal;
			kadaiManagerOption.scale = new Vector2(0.43f,0.43f);
			KadaiManagerItem its = KadaiManagerItem.Create(tmpTransform.gameObject, kadaiManagerOption);
			UIWidget ssss =  its.gameObject.GetComponent<UIWidget>();
			ssss.depth = 19;
			
			// 相手			
			Transform enemyTransform = base.gameObject.transform.FindChild("HeadCoach/EnemyTeam");			
			tmpTransform = enemyTransform.FindChild("Name/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			
			// When the opponent data is incomplete, the enemy labels keep whatever text the prefab
			// had.
			if((opponentInfo != null) && (opponentInfo.players != null) && (opponentInfo.players.decks != null))
			{
				tmpLabel.text = opponentInfo.name;
				
				int awayTeamDeckId = opponentInfo.players.awayTeamDeckId;
				FOX3api.Deck secondDeck = null;
				// If the away deck id is not in the opponent's deck map, secondDeck stays null and
				// rank, formation, pentagon and icon are all left unset.
				if(opponentInfo.players.decks.ContainsKey(awayTeamDeckId))
				{
					secondDeck = opponentInfo.players.decks[awayTeamDeckId];
				}
				
				if(secondDeck != null && targetDeck != null)
				{			
					// 相手：ポテンシャル ※数値を入れている場所にアイコンがある
					tmpTransform = enemyTransform.FindChild("Rank/Label");			
					tmpLabel = tmpTransform.GetComponent<UILabel>();
					tmpLabel.text = SingletonMono<DeckProxy>.instance.GetDeckPotentialRating(secondDeck).ToString();
					// 相手：フォーメーション
					tmpTransform = enemyTransform.FindChild("Formation/Label");			
					tmpLabel = tmpTransform.GetComponent<UILabel>();
					FOX3api.ConfigFormationDefinition secondDeckConfigFormationDefinition = SingletonMono<DeckProxy>.instance.GetDeckFormationDefinition(secondDeck);
					tmpLabel.text = secondDeckConfigFormationDefinition.name;
					
					// 相手：ペンタゴン
					Transform pentagonTransform = base.gameObject.transform.FindChild("HeadCoach/SkillsPentagon");
					SkillsPentagon skillsPentagon = pentagonTransform.gameObject.GetComponent<SkillsPentagon>();
					skillsPentagon.Init();
					skillsPentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;
					skillsPentagon.diffMode = SkillsPentagon.PentagonDiffMode.NoDiff;
					// The own deck is passed first and the opponent's second, in NoDiff mode for
					// decks.
					skillsPentagon.SetParametersCompare(targetDeck.deckStats,secondDeck.deckStats,false);
					
					
					//監督アイコン
					tmpTransform = enemyTransform.FindChild("HeadCoachIcon");
					FOX3api.ConfigKadaiManager enemyKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(opponentInfo.players.kadaiManager.managerId);
					KadaiManagerItem.Options enemyKadaiManagerOption = new KadaiManagerItem.Options();
					enemyKadaiManagerOption.configKadaiManager = enemyKadaiManager;
					enemyKadaiManagerOption.faceType = KadaiManagerItem.FaceType.Normal;
					enemyKadaiManagerOption.scale = new Vector2(0.43f,0.43f);
					KadaiManagerItem enemyits = KadaiManagerItem.Create(tmpTransform.gameObject, enemyKadaiManagerOption);
					UIWidget enemyssss =  enemyits.gameObject.GetComponent<UIWidget>();
					enemyssss.depth = MatchLeague.MatchResultStatusEffectHeaderDepth;
				}
			}
			
			// アイコン
			Transform playStartBtnTransform = goBtn.transform;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(playStartBtnTransform.gameObject, OnClickGo);
			
			Transform labelTransform = playStartBtnTransform.FindChild("LabelItemNum");
			if (labelTransform != null)
			{
				UILabel labelItemNumUILabel = labelTransform.GetComponent<UILabel>();				// テキストラベル
				if (labelItemNumUILabel != null)
				{
					// The label shows the stamina needed by the selected match's config.
					int requiredStamina = matchList[currentIndex].config.requiredStamina;			// 課題挑戦に必要な回復アイテムの個数
					labelItemNumUILabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RecoveryItemNum", requiredStamina.ToString());
				}
			}


			// Update starts the bar animation, or moves straight on if progressMode is already
			// End.
			mode = Mode.ProgressBarEffect;
			
			//End処理
			bUpdatePanelText = true;
		}

		/// <summary>
		/// Needs sceneTop, which is set only by Update's Init case.
		/// </summary>
		private void OnClickGo(object param)
		{
			sceneTop.OnClickSubmit(param);
		}
		
		void Awake()
		{
		}
		
		void Start()
		{
		}

		// リーグアイコンを新規設定してラベルの名前を変更（プログレスバーまで変更を行って情報更新する）
		private void RenewNowProgress()
		{
			int divisionId =  progressNowDivision;
			int leagueDivisionId = progressNowLeague;	
			
			MakeLeagueIcon(leagueDivisionId);
			
			int nextDivisionId = SingletonMono<HomeProxy>.instance.GetNextDivisionId(progressNowDivision);
			// -1 from GetNextDivisionId marks the top division.
			isLastDivision = ( nextDivisionId == - 1);
			progressNowPoint = nowStats.currentPoints;
			progressUpPoint = nowStats.minPointsToPromote;
			progressDownPoint = nowStats.maxPointsToDemote;
			
			UpdateWinPointProgressBar(
				SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(nowDto),
				progressUpPoint,
				progressDownPoint,
				progressNowPoint,
				isLastDivision,
				divisionId,
				nextDivisionId,
				nowDto.stats.remainingMatches
			);
		}
		
		
		/// <summary>
		/// Returns an empty string when HomeProxy has no division for the id.
		/// </summary>
		private string GetLeagueDivisionName(int leagueDivisionId)
		{
			// Get master data.
			FOX3api.LeagueDivision leagueDivision = SingletonMono<HomeProxy>.instance.GetLeagueDivision(leagueDivisionId);
			if (leagueDivision != null)
			{
				return leagueDivision.name;
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// The league division id drives both the icon and the grade label.
		/// </summary>
		private void MakeLeagueIcon(int divisionId){
			
			// 再帰的な子供をすべて削除
			WidgetLeagueDivisionIcon[] aLastIcons = nowGradeIconObj.GetComponentsInChildren<WidgetLeagueDivisionIcon>();
			// Destroy takes effect at the end of the frame in Unity, so the old icons remain until
			// then beside the new one.
			if (aLastIcons != null) {
				for (int i = 0; i < aLastIcons.Length; ++ i) {
					// GameObject
					Destroy(aLastIcons[i].gameObject);
				}
			}
			
			// The new icon takes the holder widget's depth, width and height, so the prefab layout
			// sets its size.
			UIWidget widget = nowGradeIconObj.GetComponent<UIWidget>();
			
			{
				// アイコンを作成
				WidgetLeagueDivisionIcon.Options options = new WidgetLeagueDivisionIcon.Options();
				options.divisionId = divisionId;
				options.position = new Vector3(0,0,0);
				options.depth = widget.depth;
				options.width = widget.width;
				options.height = widget.height;
				WidgetLeagueDivisionIcon.Create(nowGradeIconObj, options);
			}

			// 文字列設定
			uiLabelGrade.text = GetLeagueDivisionName(divisionId);
		}
		
		/// <summary>
		/// Runs the panel state machine; most dialog modes only wait here while their callbacks
		/// decide the next mode.
		/// </summary>
		void Update()
		{
			switch(mode)
			{
				case Mode.Init:
					if (sceneTop == null)
					{
						GameObject goSceneObj =  SingletonMono<Torravan.SceneManager>.instance.GetNowSceneGameObject();
						sceneTop = goSceneObj.GetComponent<SceneMatchTop>();
					}
				
					break;
				case Mode.ProgressBarEffect:
				{
					switch(progressMode)
					{
						case ProgressMode.None:
							break;
						case ProgressMode.Playing:
						{
							// progressNowPoint is interpolated linearly, so the fill moves at a
							// steady speed whatever the point delta.
							progressRate += Time.deltaTime * PROGRESSBAR_SPEED;
							if (progressRate >= 1.0f)
							{
								// Snaps to the exact end value so the last drawing shows a whole
								// number of points, not an overshoot from the rate going past 1.
								progressNowPoint = progressEndPoint;
								UpdateWinPointProgressBar(
									SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(prevDto),
									progressUpPoint,
									progressDownPoint,
									progressNowPoint,
									isLastDivision,
									-1,
									-1,
									prevDto.stats.remainingMatches
								);
							
								progressMode = ProgressMode.End;
							}
							else
							{
								// For example, start 10, delta 3 and rate 0.5 draw 11.5 points.
								progressNowPoint = progressStartPoint + (progressDeltaPoint * progressRate);
								
								UpdateWinPointProgressBar(
									SingletonMono<MatchProxy>.instance.GetMaximumPointsWinInDivision(prevDto),
									progressUpPoint,
									progressDownPoint,
									progressNowPoint,
									isLastDivision,
									-1,
									-1,
									prevDto.stats.remainingMatches
								);
							}
						}
						break;
						case ProgressMode.End:
							// In the no-animation branch progressPrevDivision is -1; these grades
							// are then computed but not used, because the effect mode is None.
							int gradeBefore = MenuUtil.ConvertDivisionIdToGrade(progressPrevDivision);
							int gradeAfter = MenuUtil.ConvertDivisionIdToGrade(progressNowDivision);
							int leagueDivisionIdBefore = progressPrevLeague;
							int leagueDivisionIdAfter = progressNowLeague;
							// All five effect modes pass the same before/after grades and league
							// ids; MatchResultStatus gets the pair and the mode only selects
							// whether it runs.
							switch(clubGradeEffectMode)
							{
								case ClubGradeEffectMode.None:
									MatchResultStatusEffectToNext();
									break;
						
								case ClubGradeEffectMode.Normal:
									MatchResultStatusEffectToNext();
									break;
								
								case ClubGradeEffectMode.DownGrade:
									//降格
									StartMatchResultStatusEffect(gradeBefore, gradeAfter,
									                             leagueDivisionIdBefore, leagueDivisionIdAfter);
									break;
								case ClubGradeEffectMode.StayGrade:
									//維持
									StartMatchResultStatusEffect(gradeBefore, gradeAfter,
									                             leagueDivisionIdBefore, leagueDivisionIdAfter);
									break;
								case ClubGradeEffectMode.UpGrade:
									//昇格
									StartMatchResultStatusEffect(gradeBefore, gradeAfter,
									                             leagueDivisionIdBefore, leagueDivisionIdAfter);
									break;
								case ClubGradeEffectMode.UpLeagueDivision:
									//リーグ昇格
									StartMatchResultStatusEffect(gradeBefore, gradeAfter,
									                             leagueDivisionIdBefore, leagueDivisionIdAfter);
									break;
								case ClubGradeEffectMode.DownLeagueDivision:
									//リーグ降格
									StartMatchResultStatusEffect(gradeBefore, gradeAfter,
									                             leagueDivisionIdBefore, leagueDivisionIdAfter);
									break;
								default:
									break;
							}
							// The None and Normal cases have already moved on through
							// MatchResultStatusEffectToNext; the effects wait in ClubGradeEffect.
							if (mode == Mode.ProgressBarEffect) mode = Mode.ClubGradeEffect;
							break;
					}
				}
				break;
				
				// Waits until the animation calls startNavi, which switches to Navi mode.
				case Mode.ClubGradeEffect: // 待ち
					break;
				case Mode.Navi:
				{
					// The header depth is restored and the animation and navi are destroyed before
					// moving on, so the dialogs that follow appear over the normal header.
					if(isTap)
					{
						sceneTop.myMenuHeader.SetDepth(keepDepth);
						Destroy(matchResultStatus.gameObject);
						matchResultStatus = null;
						menuNavi.Destroy();
						menuNavi = null;
						MatchResultStatusEffectToNext();
					}
				}
				break;
				case Mode.NewKadaiDialog:
					break;
				case Mode.HeadCoachExpire:
					break;
				case Mode.Reward:
					break;
				case Mode.UnlockKadaiManager:
					break;
				case Mode.TutorialNavi:
					// Entered only from the first-promotion tutorial branch of
					// MatchResultStatusEffectToNext.
					if(endNavi)
					{
						//GetUnlockKadaiManagerNum = 0監督が存在しているので、チュートリアルのみ満たして強制的に出力する
						if(GetUnlockKadaiManagerNum() == 0)
						{//その際に、存在しないので強制的にリストにすべてを格納する
							// endDto is replaced by a new result whose unlock list holds every
							// available manager, so StartUnlockKadaiManager has rows to show.
							List<ConfigKadaiManager> kadaiManagerList = SingletonMono<KadaiProxy>.instance.GetAvailableKadaiManagers(true);
							endDto = new EndOfficialDivisionMatchOutDto();
							endDto.unlockedKadaiManagers = new List<int>();
							foreach(ConfigKadaiManager conf in kadaiManagerList)
							{
								endDto.unlockedKadaiManagers.Add(conf.id);
							}
						}
						
						StartUnlockKadaiManager();
						mode = Mode.UnlockKadaiManager;
					}
					break;
				case Mode.Normal:
					// Refreshes the head-coach remaining-time label every frame while idle.
					UpdateHeadCoachExpiration();
					break;
				default:
					break;
			}
		}

		// 報酬受取ダイアログ
		private void StartReward()
		{
			ListDialog.InitParam arg = ListDialog.InitParam.Create(
				DialogBase.ButtonType.One,
				ListDialog.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.RewardTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.RewardMessage"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
				OnRewardDialogPressed,
				OnRewardDialogListInit,
				"Normal"
			);
			ListDialog.Create(this.gameObject, arg);
		}
		
		#region 報酬受取ダイヤログ
		
		/// <summary>
		/// The param is the dialog's window object; one row is added under Scroll/ScrollView/Table
		/// for each reward player and each reward item.
		/// </summary>
		private void OnRewardDialogListInit(object param)
		{
			GameObject window = (GameObject)param;
			Transform dialogTransform = window.transform.FindChild("Dialog");
			
			Transform tmpTransform;
			Transform scroll = dialogTransform.FindChild("Scroll");
			Transform scrollView = scroll.FindChild("ScrollView");
			Transform table = scrollView.FindChild("Table");
			
			GameObject tableObject = table.gameObject;//ここにデータを追記して
			UITable tableComponent = tableObject.GetComponent<UITable>();
			
			//
			// プレイヤーの追加
			//
			if (endDto.areaReward.configPlayerIds != null)
			{
				GameObject rewardPlayerPrefab = null;
				for (int i = 0; i < endDto.areaReward.configPlayerIds.Count; ++i)
				{
					PlayerReturnType player = endDto.areaReward.configPlayerIds[i];
					ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.player.playerId);
					// A player with no config is logged and skipped, so the list can have fewer
					// rows than the reward count.
					if (configPlayer == null)
					{
						DebugUtils.LogError("Not found configPlayer. id=" + player.player.playerId);
						continue;
					}
					
					// The row prefab is loaded at most once per list, and only when a row is
					// actually needed.
					if (rewardPlayerPrefab == null)
					{
						rewardPlayerPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchTop/MatchGradeRewardPlayer");
					}
					
					GameObject rewardPlayerObj = NGUITools.AddChild(tableObject, rewardPlayerPrefab);
					Transform rewardPlayerTrans = rewardPlayerObj.transform;
					Transform topPanelTrans = rewardPlayerTrans.FindChild("Top");
					Transform PlayerReturnTypeIconTrans = topPanelTrans.FindChild("Icon");
					PlayerItem playerItem = PlayerItem.Create(PlayerReturnTypeIconTrans.gameObject, SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(player.player), null);
					playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);
					tmpTransform = topPanelTrans.FindChild("Label");
					UILabel playerLabel = tmpTransform.GetComponent<UILabel>();
					playerLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.GradeReward", configPlayer.name);
				}
			}
			
			//
			// アイテムの追加
			//
			if (endDto.areaReward.items != null)
			{
				GameObject rewardItemPrefab = null;
				for (int i = 0; i < endDto.areaReward.items.Count; ++i)
				{
					int itemId = endDto.areaReward.items[i];
					ItemProxy.ItemInformation itemInfo = SingletonMono<ItemProxy>.instance.GetInformationById(itemId);
					if (itemInfo == null)
					{
						DebugUtils.LogError("Not found item information. id=" + itemId);
						continue;
					}
					
					if (rewardItemPrefab == null)
					{
						rewardItemPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchTop/MatchGradeRewardItem");
					}
					
					GameObject rewardItemObject = NGUITools.AddChild(tableObject, rewardItemPrefab);
					Transform rewordItemTrans = rewardItemObject.transform;
					Transform topPanelTrans = rewordItemTrans.FindChild("Top");
					Transform iconTrans = topPanelTrans.FindChild("Icon");
					WidgetCommonItem.Create(iconTrans.gameObject, new WidgetCommonItem.Options()
					{
						itemId = itemId
					});
					tmpTransform = topPanelTrans.FindChild("Label");
					UILabel itemLabel = tmpTransform.GetComponent<UILabel>();
					itemLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.GradeReward", itemInfo.configItem.description);
				}
			}
			
			// UITable lays out its children only on Reposition, so this runs after all rows are
			// added.
			tableComponent.Reposition();
		}
		
		private void OnRewardDialogPressed(object param)
		{
			DialogBase.CurrentClose();
			
			// Continues in the order MatchResultStatusEffectToNext uses after the reward step; the
			// new-kadai dialog is shown here only once the tutorial is finished.
			if (GetUnlockKadaiManagerNum() > 0)
			{
				StartUnlockKadaiManager();
				
			}
			else if( IsNewKadaiForPrevQuest() && SingletonMono<TutorialProxy>.instance.IsTutorialFinished ) 			// 新着課題チェック.
			{
				MakeNewKadaiDialog();
				mode = Mode.NewKadaiDialog;
				mode = Mode.UnlockKadaiManager;
			}
			else if (sceneTop.IsHeadCoachExpire(true))
			{
				// The stored result is cleared before the head-coach change starts.
				SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
				sceneTop.CallHeadCoachChange();
				mode = Mode.HeadCoachExpire;
			}
			else
			{
				SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
				mode = Mode.Normal;
			}
		}
		
		#endregion
		
		// 監督アンロックダイヤログ
		private void StartUnlockKadaiManager()
		{
			// During the league tutorial the dialog has one button, whose press reaches the
			// default case of OnUnlockKadaiManagerDialogPressed.
			DialogBase.ButtonType buttonType = SingletonMono<TutorialProxy>.instance.IsMatchLeagueTutorialFinished ? DialogBase.ButtonType.Two : DialogBase.ButtonType.One;
			ListDialog.InitParam arg = ListDialog.InitParam.Create(
				buttonType,
				new Vector2(720f, ListDialog.InitParam.defaultSize.y),	// 幅をコミックに伴い拡大
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.UnlockHeadCoachTitle"),
				null,
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.UnlockHeadCoachChange"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Next"),
				OnUnlockKadaiManagerDialogPressed,
				OnUnlockKadaiManagerDialogListInit,
				"Normal"
			);
			ListDialog.Create(this.gameObject, arg);
		}
		
		#region 監督アンロックダイヤログ
		
		/// <summary>
		/// One row per unlocked manager id in endDto. The list is non-null here: the callers check
		/// GetUnlockKadaiManagerNum first, or TutorialNavi mode fills it.
		/// </summary>
		private void OnUnlockKadaiManagerDialogListInit(object param)
		{
			// コミック重なり対応で 親→子 へ変更
			GameObject window = (GameObject)param;
			Transform dialogTransform = window.transform.FindChild("Dialog");
			GameObject tableObject = dialogTransform.FindChild("Scroll/ScrollView/Table").gameObject;
			
			UITable tableComponent = tableObject.GetComponent<UITable>();
			
			GameObject itemObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/UnlockHeadCoachDialog.prefab");
			Debug.Assert(itemObject);
			
			int count = endDto.unlockedKadaiManagers.Count;
			for (int i = 0 ; i < count ; ++i)
			{
				GameObject obj = NGUITools.AddChild(tableObject, itemObject);
				UnlockHeadCoachDialog eventItem = obj.GetComponent<UnlockHeadCoachDialog>();
				
				UnlockHeadCoachDialog.Options options = new UnlockHeadCoachDialog.Options();
				options.configKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(endDto.unlockedKadaiManagers[i]);
				eventItem.Setup(options);
			}
			
			tableComponent.Reposition();
		}
		
		private void OnLoadCoachItem(GameObject go, int itemNumber)
		{
			go.transform.localPosition = new Vector3(0, 0, 0);
			
			ConfigKadaiManager configManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(endDto.unlockedKadaiManagers[itemNumber]);
			
			WidgetKadaiHeadCoachStatus.Options options = new WidgetKadaiHeadCoachStatus.Options();
			options.configKadaiManager = configManager;
			
			WidgetKadaiHeadCoachStatus window = go.GetComponent<WidgetKadaiHeadCoachStatus>();
			if (window == null)
			{
				window = go.AddComponent<WidgetKadaiHeadCoachStatus>();
			}
			window.Init(options);
		}
		
		/// <summary>
		/// Used as the close callback for single-button dialogs shown during the tutorial.
		/// </summary>
		private void OnFinishUnlockKadaiDialogTutorial(object param)
		{
			SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(null, null, null);
		}
		
		/// <summary>
		/// Left button of the unlock dialog: moves to the manager-change screen after the dialog
		/// closes.
		/// </summary>
		private void OnFinishUnlockKadaiDialog(object param)
		{
			sceneTop.GotoChangeManager();
		}
		
		/// <summary>
		/// The param is the pressed button's position. The stored end result is cleared before any
		/// branch, so the result sequence does not replay.
		/// </summary>
		private void OnUnlockKadaiManagerDialogPressed(object param)
		{
			DialogBase.ButtonPosition buttonPosition = (DialogBase.ButtonPosition)param;
			SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
			switch (buttonPosition)
			{
				// チュートリアル中はこのボタンだけになる
				default:
					DialogBase.currentDialog.Close(OnFinishUnlockKadaiDialogTutorial);
					break;
				
				// 変更する
				case DialogBase.ButtonPosition.Left:
					DialogBase.currentDialog.Close(OnFinishUnlockKadaiDialog);
					break;
				
				// 今回はやめておく
				case DialogBase.ButtonPosition.Right:
				{
					DialogBase.CurrentClose();
					
					// Right button: the chain goes on to new kadai, then head-coach expiry, else
					// idles in Normal.
					if (IsNewKadaiForPrevQuest())				// 新着課題チェック.
					{
						MakeNewKadaiDialog();
						mode = Mode.NewKadaiDialog;
					}
					else if (sceneTop.IsHeadCoachExpire(true))
					{
						sceneTop.CallHeadCoachChange();
						mode = Mode.HeadCoachExpire;
					}
					else
					{
						mode = Mode.Normal;
					}
				}
				break;
			}
		}
		
		#endregion
		
		// 初監督開放ダイヤログ
		private void GradeUnlockKadaiManagerDialog(int divisionId)
		{
			// 入れ替え監督リストを取得
			gradeUnlockKadaiManagerDivisionManagerList = SingletonMono<KadaiProxy>.instance.GetUnlockKadaiManager(divisionId);
			DebugUtils.Assert(gradeUnlockKadaiManagerDivisionManagerList != null, "gradeUnlockKadaiManagerDivisionManagerList is null for division " + divisionId);
			DebugUtils.Assert(gradeUnlockKadaiManagerDivisionManagerList.Count > 0, "gradeUnlockKadaiManagerDivisionManagerList is empty for division " + divisionId);

			// The title shows the grade number that MenuUtil converts from the division id.
			int grade = MenuUtil.ConvertDivisionIdToGrade(divisionId);

			ListDialog.InitParam arg = ListDialog.InitParam.Create(
				DialogBase.ButtonType.One,
				new Vector2(720f, ListDialog.InitParam.defaultSize.y),	// 幅をコミックに伴い拡大
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.GradeUnlockHeadCoachTitle", grade.ToString()),
				null,
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
				OnGradeUnlockKadaiManagerDialogPressed,
				OnGradeUnlockKadaiManagerDialogListInit,
				"Normal"
			);
			gradeUnlockKadaiManagerDialog = ListDialog.Create(this.gameObject, arg);
		}
		
		#region
		
		private void OnGradeUnlockKadaiManagerDialogListInit(object param)
		{
			GameObject window = (GameObject)param;
			Transform dialogTransform = window.transform.FindChild("Dialog");
			GameObject tableObject = dialogTransform.FindChild("Scroll/ScrollView/Table").gameObject;
			UITable tableComponent = tableObject.GetComponent<UITable>();
			
			GameObject itemObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/UnlockHeadCoachDialog.prefab");
			Debug.Assert(itemObject);
			
			int count = gradeUnlockKadaiManagerDivisionManagerList.Count;
			for (int i = 0 ; i < count ; ++i)
			{
				GameObject obj = NGUITools.AddChild(tableObject, itemObject);
				UnlockHeadCoachDialog eventItem = obj.GetComponent<UnlockHeadCoachDialog>();
				
				UnlockHeadCoachDialog.Options options = new UnlockHeadCoachDialog.Options();
				options.configKadaiManager = gradeUnlockKadaiManagerDivisionManagerList[i];
				// Each row hands its own manager config back as the callback parameter, and
				// OnClickGradeUnlockKadaiManager casts it back.
				options.callbackFunc = OnClickGradeUnlockKadaiManager;
				options.callbackParam = options.configKadaiManager;
				eventItem.Setup(options);
			}
			
			tableComponent.Reposition();
		}

		/// <summary>
		/// Closing with the dialog button advances the league tutorial and drops the listed
		/// managers.
		/// </summary>
		private void OnGradeUnlockKadaiManagerDialogPressed(object param)
		{
			Torravan.SingletonMono<TutorialHelper>.instance.ProgressMatchLeagueTutorial();
			DialogBase.CurrentClose();
			gradeUnlockKadaiManagerDivisionManagerList = null;
		}

		/// <summary>
		/// Stores the choice first, because the close callback receives no selection and reads this
		/// field instead.
		/// </summary>
		private void OnClickGradeUnlockKadaiManager(object param)
		{
			gradeUnlockKadaiManagerSelectConfigKadaiManager = (FOX3api.ConfigKadaiManager)param;
			
			gradeUnlockKadaiManagerDialog.Close(OnFinishGradeUnlockKadaiManager);
		}

		private void OnFinishGradeUnlockKadaiManager(object param)
		{
			// The static fields tell SceneKadaiHeadCoach to open in view mode on the chosen
			// manager.
			SceneKadaiHeadCoach.viewMode = true;
			SceneKadaiHeadCoach.viewManagerId = gradeUnlockKadaiManagerSelectConfigKadaiManager.id;
			sceneTop.JumpScene(SceneManager.SceneName.KadaiHeadCoach);
		}

		#endregion

		/// <summary>
		/// The progress bar passes the tapped icon's division id as a boxed int.
		/// </summary>
		private void OnClickGradeIcon(object param)
		{
			int divisionId = (int)param;
			GradeUnlockKadaiManagerDialog(divisionId);
		}
		
		/// <summary>
		/// Saves the header depth into keepDepth, sets it to the effect constant, and adds the
		/// result animation under the scene UI root. startNavi is passed to StartAnimation, and
		/// calling it moves the panel into Navi mode. Needs sceneTop and ui to be set.
		/// </summary>
		public void ForceMatchResultStatusEffect(int gradeBefore, int gradeAfter, int leagueBefore, int leagueAfter)
		{			
			Torravan.DebugUtils.Log("MatchProxy.instance.GradeResult=" + Torravan.SingletonMono<MatchProxy>.instance.GradeResult);

			keepDepth = sceneTop.myMenuHeader.GetDepth();
			sceneTop.myMenuHeader.SetDepth(MatchLeague.MatchResultStatusEffectHeaderDepth);

			GameObject matchResultStatusPrefab = BundleResource.Load<GameObject>("AnimationData/MatchResultStatus/MatchResultStatus");
			GameObject subwindow = NGUITools.AddChild(ui, matchResultStatusPrefab);
			matchResultStatus = subwindow.GetComponent<MatchResultStatus>();
			
			matchResultStatus.StartAnimation(null, 
			                                 startNavi,
			                                 gradeBefore,
			                                 gradeAfter,
			                                 leagueBefore,
			                                 leagueAfter
			                                 );
		}
		
		private void StartMatchResultStatusEffect(int gradeBefore, int gradeAfter, int leagueDivisionIdBefore, int leagueDivisionIdAfter)
		{
			
			ForceMatchResultStatusEffect(gradeBefore, gradeAfter, leagueDivisionIdBefore, leagueDivisionIdAfter);
		}
		
		#region MatchResultStatusEffect
		
		/// <summary>
		/// Ends the result step: it switches the display to current data, prepares the new-kadai
		/// list, and clears the previous status and end result on MatchProxy so the sequence is not
		/// replayed. It then starts the first follow-up that applies, in this order:
		/// first-promotion tutorial, reward, manager unlock, new kadai, head-coach expiry. If none
		/// applies, mode stays Normal.
		/// </summary>
		private void MatchResultStatusEffectToNext()
		{


			//新しいリーグへ更新
			RenewNowProgress();
			PrepareNewKadaiFromPrevQuest();

			SingletonMono<MatchProxy>.instance.PrevGetQuestStatusOutDto = null;
			SingletonMono<Menu.MenuCollisionMask>.instance.Off();
			SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;

			mode = Mode.Normal;
			// The tutorial branch needs the general tutorial finished, the league tutorial not yet
			// finished, and this result to be an UpGrade.
			if( SingletonMono<TutorialProxy>.instance.IsTutorialFinished && !SingletonMono<TutorialProxy>.instance.IsMatchLeagueTutorialFinished && clubGradeEffectMode == ClubGradeEffectMode.UpGrade)
			{//初昇格時
				SingletonMono<TutorialHelper>.instance.ProgressMatchLeagueTutorial();
				mode = Mode.TutorialNavi;
			}
			else if (GetRewardNum() > 0)
			{
				StartReward();
				mode = Mode.Reward;
			}
			else if (GetUnlockKadaiManagerNum() > 0)
			{
				StartUnlockKadaiManager();
				mode = Mode.UnlockKadaiManager;
			}
			else if (IsNewKadaiForPrevQuest()) 
			{
				MakeNewKadaiDialog();
				mode = Mode.NewKadaiDialog;
			}
			else if (sceneTop.IsHeadCoachExpire(true))
			{
				SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
				sceneTop.CallHeadCoachChange();
				mode = Mode.HeadCoachExpire;
			}
		}

		/// <summary>
		/// Valid only after UpdateWinPointProgressBar has created the bar widget.
		/// </summary>
		public UIWidget GetFirstWidgetGradeIcon()
		{
			return widgetMatchProgressBar.BeforeGradeIcon.GetIconWidget();
		}
		
		public UIWidget GetGoButtonIcon()
		{
			return SimpleButtonUtility.GetButtonWidget(goBtn);
		}
		
		/// <summary>
		/// Hides the tap button; the Navi case of Update does the teardown on its next frame.
		/// </summary>
		public void OnTapButton(object param)
		{
			isTap = true;
			matchResultStatus.tapButtonObj.SetActive(false);

			Torravan.SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(null, null, null);
		}

		/// <summary>
		/// Opens the result navi with a collision mask and binds the animation's tap button to
		/// OnTapButton before showing it.
		/// </summary>
		private void startNavi()
		{
			Menu.MenuNavi.Options option = new Menu.MenuNavi.Options();
			option.useCollisionMask = true;
			menuNavi = Menu.MenuNavi.Create(this.gameObject, option, Menu.MenuNavi.Mode.Common);
			
			menuNavi.UpdateFromMatchResult(true);
			menuNavi.Open();
				
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(matchResultStatus.tapButtonObj, OnTapButton);
			matchResultStatus.tapButtonObj.SetActive(true);

				
			mode = Mode.Navi;
		}

		#endregion

		
		/// <summary>
		/// Does nothing until UpdatePanelText has cached the label.
		/// </summary>
		private void UpdateHeadCoachExpiration()
		{
			if (uiKadaiHeadCoachExpirationRemainLabel != null)
			{
				uiKadaiHeadCoachExpirationRemainLabel.text = SingletonMono<KadaiProxy>.instance.CalcExpirationRemainString(SingletonMono<KadaiProxy>.instance.GetCurrentKadaiManagerExpire());
			}
		}

		// 勝ち点プログレスバー
		private void UpdateWinPointProgressBar(int maxPoint, int upPoint, int downPoint, float nowPoint, bool isLastDivision, int nowDivisionId, int nextDivisionId, int remainMatch)
		{
			WidgetMatchProgressBar.Options options = new WidgetMatchProgressBar.Options();
			options.maxPoint = maxPoint;
			options.upPoint = upPoint;
			options.downPoint = downPoint;
			options.nowPoint = nowPoint;
			
			options.nowDivisionId = nowDivisionId;
			options.nextDivisionId = nextDivisionId;
			options.remainMatch = remainMatch;
			options.isLastDivision = isLastDivision;
			
			options.useHome = false;
			
			options.nowGradeIconCallbackFunc = OnClickGradeIcon;
			options.nextGradeIconCallbackFunc = OnClickGradeIcon;
			
			if (widgetMatchProgressBar == null)
			{
				widgetMatchProgressBar = WidgetMatchProgressBar.Create(progressBar, options);
			}
			else
			{
				widgetMatchProgressBar.UpdateWidget(options);
			}
		}

		// 監督アイコン押下
		public void OnClickKadaiHeadCoach(object param)
		{
			if( sceneTop == null ){
				return;
			}
			
			SimpleButtonBase.current.SetEnable(false, false);
			
			sceneTop.OnClickMiddle(null);
		}
		
		private bool IsLastPrevMatch()
		{
			// Reads MatchProxy directly, so it is meaningful only before
			// MatchResultStatusEffectToNext clears the previous status.
			GetQuestStatusOutDto prevStatus = SingletonMono<MatchProxy>.instance.PrevGetQuestStatusOutDto;
			if (prevStatus == null)
			{
				return false;
			}
			
			// No more matches after the prev match
			if (prevStatus.stats.remainingMatches <= 1)
			{
				return true;
			}
			
			return false;
		}
		
		private int GetPrevMatchWinPoint()
		{
			// With no end result, the delta is 0, which makes UpdatePanelText skip the fill.
			if (endDto == null)
			{
				// NG!!
				return 0;
			}

			switch (endDto.clearedType)
			{
				// Any cleared type that is not listed gets the loss value from MatchProxy.
				default:							return SingletonMono<MatchProxy>.instance.GetConstPointsLose();		// DEFAULT TO LOSE!!
				case ClearedType.LoseClear:			return SingletonMono<MatchProxy>.instance.GetConstPointsLose();
				case ClearedType.DrawClear:			return SingletonMono<MatchProxy>.instance.GetConstPointsDraw();
				case ClearedType.WinClear:			return SingletonMono<MatchProxy>.instance.GetConstPointsWin();
			}
		}
		
		// 新規に解放された監督の人数
		private int GetUnlockKadaiManagerNum()
		{
			if (endDto == null)
			{
				return 0;
			}
			if (endDto.unlockedKadaiManagers == null)
			{
				return 0;
			}
			return endDto.unlockedKadaiManagers.Count;
		}
		
		// Reward があるか
		private int GetRewardNum()
		{
			if (endDto == null)
			{
				return 0;
			}
			if (endDto.areaReward == null)
			{
				return 0;
			}
			
			int num = 0;
			if (endDto.areaReward.configPlayerIds != null)
			{
				num += endDto.areaReward.configPlayerIds.Count;
			}
			if (endDto.areaReward.items != null)
			{
				num += endDto.areaReward.items.Count;
			}
			if (endDto.areaReward.presents != null)
			{
				num += endDto.areaReward.presents.Count;
			}
			return num;
		}
		
		private void MakeFakeOutDto()
		{
			// MatchProxy.GetLeagueInDtoで送られる値
			EndOfficialDivisionMatchOutDto dtoOut = new EndOfficialDivisionMatchOutDto();
			
			dtoOut.areaReward = new PlayersAndItemsReward();
			dtoOut.areaReward.configPlayerIds = new List<PlayerReturnType>();
			PlayerReturnType ptype = new PlayerReturnType();
			ptype.player = new PlayerReward();
			ptype.inventoryId = -1;
			ptype.playerTypeId = 10128;
			ptype.player.level = 1;
			ptype.player.parameters = null;
			ptype.player.playerId = 10128;
			ptype.player.rarity = 3;
			ptype.player.skillLevel = 1;
			dtoOut.areaReward.configPlayerIds.Add(ptype);
			
			PlayerReturnType ptype2 = new PlayerReturnType();
			ptype2.player = new PlayerReward();
			ptype2.inventoryId = -1;
			ptype2.playerTypeId = 10107;
			ptype2.player.level = 1;
			ptype2.player.parameters = null;
			ptype2.player.playerId = 10107;
			ptype2.player.rarity = 3;
			ptype2.player.skillLevel = 1;
			dtoOut.areaReward.configPlayerIds.Add(ptype2);
			
			dtoOut.areaReward.items = new List<int>();
			dtoOut.areaReward.items.Add(401);
			// 今のとこ使用されていない
			dtoOut.areaReward.presents = null;
			
			dtoOut.navigatorComment = "おめでとう";
			dtoOut.navigatorImage = "normal";
			dtoOut.nextDivisionId = 2;
			dtoOut.clearedType = ClearedType.WinClear;
			
			List<ConfigKadaiManager> configKadaiManagers = SingletonMono<KadaiProxy>.instance.GetUnlockKadaiManager(3);
			dtoOut.unlockedKadaiManagers = new List<int>();
			for (int i = 0 ; i < configKadaiManagers.Count ; ++i)
			{
				dtoOut.unlockedKadaiManagers.Add(configKadaiManagers[i].id);
			}
			
			
			for (int i = 0 ; i < configKadaiManagers.Count ; ++i)
			{
				dtoOut.unlockedKadaiManagers.Add(configKadaiManagers[i].id);
			}
			
			for (int i = 0 ; i < configKadaiManagers.Count ; ++i)
			{
				dtoOut.unlockedKadaiManagers.Add(configKadaiManagers[i].id);
			}
			
			SingletonMono<MatchProxy>.instance.EndMatchOutDto = dtoOut;
		}
		
		/// <summary>
		/// Writes the win, draw and loss counts through the RecordValue localization key.
		/// </summary>
		private void UpdateInformations(FOX3api.DivisionStats stats)
		{
			Transform informationTransform = base.gameObject.transform.FindChild("Information");
			
			Transform tmpTransform;
			UILabel tmpLabel;
			
			// 勝ち
			tmpTransform = informationTransform.FindChild("Scores/WIN/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			tmpLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RecordValue", stats.win.ToString());
			
			// 引き分け
			tmpTransform = informationTransform.FindChild("Scores/DRAW/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			tmpLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RecordValue", stats.draw.ToString());
			
			// 負け
			tmpTransform = informationTransform.FindChild("Scores/LOSE/Label");			
			tmpLabel = tmpTransform.GetComponent<UILabel>();
			tmpLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RecordValue", stats.lost.ToString());
		}
		
		public void OnSelect()
		{
			DebugUtils.Log("MatchLeague:OnSelect");
		}
		
		private bool IsNewKadaiForPrevQuest()
		{
			if( newPlayerKadaiList != null && newPlayerKadaiList.Count > 0 )
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A missing result or dropped list gives an empty list, so IsNewKadaiForPrevQuest returns
		/// false.
		/// </summary>
		private void PrepareNewKadaiFromPrevQuest()
		{
			if( endDto != null && endDto.droppedKadaiList != null ){
				newPlayerKadaiList = SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromDroppedKadaiList( endDto.droppedKadaiList );
			}else{
				newPlayerKadaiList = new List<KadaiProxy.PlayerKadai>();
			}
		}
		
		/// <summary>
		/// A two-button dialog listing newPlayerKadaiList; OnNewKadaiDialogPressed handles the
		/// buttons.
		/// </summary>
		private void MakeNewKadaiDialog()
		{
			DialogBase.ButtonType buttonType = DialogBase.ButtonType.Two;
			ChallengeKadaiAcquisitionDialog.InitParam arg = ChallengeKadaiAcquisitionDialog.InitParam.Create(
				buttonType,
				new Vector2(720f, ListDialog.InitParam.defaultSize.y),	// 幅をコミックに伴い拡大
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.NewKadaiTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.NewKadaiMessage"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
			    SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Dialog.GotoChallenge"),// 移動
				OnNewKadaiDialogPressed,
				OnNewKadaiDialogListInit,
				"Normal"
			);
			ChallengeKadaiAcquisitionDialog.Create(this.gameObject, arg);
		}
		
		/// <summary>
		/// One acquisition plate per new kadai under the dialog's table, laid out by Reposition
		/// afterwards.
		/// </summary>
		private void OnNewKadaiDialogListInit(object param)
		{
			GameObject window = (GameObject)param;
			Transform dialogTransform = window.transform.FindChild("Dialog");
			GameObject tableObject = dialogTransform.FindChild("Scroll/ScrollView/Table").gameObject;
			UITable tableComponent = tableObject.GetComponent<UITable>();

			GameObject itemObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchTop/WidgetChallengeKadaiAcquisitionPlate.prefab");

			int count = newPlayerKadaiList.Count;
			for (int i = 0 ;i < count ; i++) 
			{
				GameObject obj = NGUITools.AddChild(tableObject, itemObject);
				WidgetChallengeKadaiAcquisitionPlate eventItem = obj.GetComponent<WidgetChallengeKadaiAcquisitionPlate>();

				WidgetChallengeKadaiAcquisitionPlate.Options options = new WidgetChallengeKadaiAcquisitionPlate.Options();
				options.playerKadai = newPlayerKadaiList[i];
				eventItem.Setup(options);

			}

			tableComponent.Reposition();

		}

		/// <summary>
		/// Switches the match type to Exhibition and reloads MatchTop, so the screen reopens in
		/// that mode.
		/// </summary>
		private void OnFinissNewKadaiDialog(object param)
		{

			SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Exhibition;
			sceneTop.JumpScene(SceneManager.SceneName.MatchTop);
		}

		/// <summary>
		/// Left closes the dialog and goes on to head-coach expiry or Normal, Right jumps to the
		/// challenge screen, and any other position takes the tutorial close path.
		/// </summary>
		private void OnNewKadaiDialogPressed(object param)
		{
			DialogBase.ButtonPosition buttonPosition = (DialogBase.ButtonPosition)param;
			SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
			switch (buttonPosition)
			{
				// チュートリアル中はこのボタンだけになる
			default:
				DialogBase.currentDialog.Close(OnFinishUnlockKadaiDialogTutorial);
				break;
				
				// 変更する
			case DialogBase.ButtonPosition.Left:
			{
					DialogBase.CurrentClose();
					
					if ( sceneTop.IsHeadCoachExpire(true) )
					{
						sceneTop.CallHeadCoachChange();
						mode = Mode.HeadCoachExpire;
					}
					else
					{
						mode = Mode.Normal;
					}
				}
				break;
				// 移動
			case DialogBase.ButtonPosition.Right:
				DialogBase.currentDialog.Close(OnFinissNewKadaiDialog);
				break;
			}
		}
	}
}
