/*
 * Builds the challenge category screen for the current head coach. UpdatePanelText runs once
 * through Setup. It lays out one plate per story in a horizontally paged panel, shows the coach's
 * face, name, remaining contract time and class, and colours rarity icons white or gray depending
 * on which story rarities exist. Swipes arrive in CallbackSwipe and are stored in swipeDir. Update
 * consumes them each frame, tweening the panel one page while input is masked until
 * MovedCatagoryPanel lifts the mask. Taps on plates and on the coach button are forwarded to
 * SceneMatchTop once, guarded by bPressed.
 */
using RendaLor;
using FOX3api;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using Menu;

namespace RendaLor
{
	public class MatchChallengeCategorySelect : MonoBehaviour
	{
		/// <summary>
		/// Horizontal spacing between plates: plate i is offset by i * 223 from the prefab's x.
		/// </summary>
		const int CHALLENGE_PLATE_WIDGET_WIDTH = 223;
		/// <summary>
		/// Plates per page, used to work out the page count.
		/// </summary>
		const int STORY_DISP_NUM = 3;
		const float CATEGORY_MOVE_SEC = 0.5f;
		private enum Mode
		{
			Init,
			Normal,
			MoveCategoryArea,
			HeadCoachExpire,	// 監督の有効期限ダイアログ表示中
		}
		private Mode mode = Mode.Init;


		/// <summary>
		/// Ensures UpdatePanelText builds the plates and coach display only once.
		/// </summary>
		bool bUpdatePanelText = false;
		/// <summary>
		/// If not set in the inspector, this takes the first plate's tutorialButton while the
		/// tutorial is unfinished.
		/// </summary>
		public UIWidget tutorialHighlightArea;
		public bool hasUniqueAbility = false;

		/// <summary>
		/// Index 0 to 3 stands for rarity 1 to 4. These icons are for SPECIAL stories, and
		/// orderRarityIcons are for NORMAL stories.
		/// </summary>
		[SerializeField]
		private UISprite[] uniqueRarityIcons;
		[SerializeField]
		private UISprite[] orderRarityIcons;

		private SceneMatchTop sceneTop;

		private GameObject challengeCategoryPlateWidgetPrefab;

		private WidgetCommonArrow widgetCommonArrow;

		// 監督の契約残り時間
		private UILabel uiKadaiHeadCoachExpirationRemainLabel;

		/// <summary>
		/// Set after the first forwarded tap. Later plate or coach taps are then ignored, and
		/// nothing in this class resets it.
		/// </summary>
		private bool bPressed;

		/// <summary>
		/// ストーリーリスト
		/// </summary>
		private List<ConfigChallengeStory> storyList;

		/// <summary>
		/// Zero-based page index, kept between 0 and storyMaxPage - 1 by Update.
		/// </summary>
		public int storyNowPage = 0;
		private int storyMaxPage;

		/// <summary>
		/// カテゴリーを横移動させる時、何ドットか？
		/// </summary>
		private float categoryMoveOfs;

		private GameObject categoryPanel;

		private ChallengeCategorySelectSwipeArea swipeArea;

		/// <summary>
		/// While true, CallbackSwipe drops incoming swipes.
		/// </summary>
		public bool bDoNotMove = false;

		/// <summary>
		/// The latest swipe since the previous frame. Update clears it at the end of every frame.
		/// </summary>
		NGUIDetectSwipe.Direction swipeDir = NGUIDetectSwipe.Direction.None;

		/// <summary>
		/// Setup this instance.
		/// </summary>
		public void Setup()
		{
			UpdatePanelText();
		}

		/// <summary>
		/// カテゴリーにカーソルが合った時のクリック処理
		/// </summary>
		/// <param name="options">Options.</param>
		private void CategoryClick(ChallengeCategoryPlateWidget.Options options)
		{
			DebugUtils.Log("CategoryClick:" + options.index);
			if (!bPressed)
			{
				sceneTop.OnSelectChallenge(options.story);
				bPressed = true;
			}
		}

		/// <summary>
		/// 監督アイコンの押下
		/// </summary>
		/// <param name="param">Parameter.</param>
		private void OnButtonManager(object param)
		{
			DebugUtils.Log("OnButtonManager");
			if (!bPressed)
			{
				sceneTop.OnClickMiddle(null);
				bPressed = true;
			}
		}

		/// <summary>
		/// パネルに表示する文字列データを更新
		/// </summary>
		private void UpdatePanelText()
		{
			if (bUpdatePanelText == true)
			{
				return;
			}

			SetupCategorySwipeArea();

			var challengeKadai = SingletonMono<KadaiProxy>.instance.GetCurrentKadaiManager();

			// A null story list means no plates are built, and the rarity icons are all grayed
			// further down.
			storyList = SingletonMono<KadaiProxy>.instance.GetChallengeStoryByManagerId(challengeKadai.managerId);

			Transform trans = this.transform.FindChild("Contents");
			if (storyList != null)
			{
				// Ceiling division. For example, 7 stories give (7 + 2) / 3 = 3 pages, and 0
				// stories give 0 pages.
				storyMaxPage = (storyList.Count + (STORY_DISP_NUM - 1)) / STORY_DISP_NUM;

				categoryMoveOfs = 669;

				//個数だけ動的に追加
				if (this.challengeCategoryPlateWidgetPrefab == null)
				{
					// The prefab is loaded once and cached in the field.
					this.challengeCategoryPlateWidgetPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchTop/ChallengeCategoryPlateWidget.prefab");
				}

				var trans2 = trans.FindChild("PanelTop");

				categoryPanel = trans2.gameObject;

				for (int i = 0; i < storyList.Count; i++)
				{
					if (storyList[i].abilityType == ConfigAbilityType.SPECIAL)
					{
						hasUniqueAbility = true;
					}

					GameObject challengeCategoryPlateWidget = NGUITools.AddChild(categoryPanel, challengeCategoryPlateWidgetPrefab);
					challengeCategoryPlateWidget.transform.localPosition = new Vector3(challengeCategoryPlateWidget.transform.localPosition.x + i * CHALLENGE_PLATE_WIDGET_WIDTH, challengeCategoryPlateWidget.transform.localPosition.y, challengeCategoryPlateWidget.transform.localPosition.z);
					// The name is suffixed with the story id so plate objects can be told apart.
					challengeCategoryPlateWidget.name = "ChallengeCategoryPlateWidget" + storyList[i].id;

					ChallengeCategoryPlateWidget script = challengeCategoryPlateWidget.GetComponent<ChallengeCategoryPlateWidget>();

					ChallengeCategoryPlateWidget.Options options = new ChallengeCategoryPlateWidget.Options();

					options.story = storyList[i];
					options.index = i;
					options.callback = CategoryClick;

					script.Setup(options);

					if (!TutorialProxy.instance.IsTutorialFinished)
					{
						// Only the first plate's button is kept for the tutorial highlight.
						if (tutorialHighlightArea == null)
						{
							tutorialHighlightArea = script.tutorialButton;
						}
					}
				}
			}

			// Must be created before UpdateArrow, which sets its display.
			widgetCommonArrow = WidgetCommonArrow.Create(trans.gameObject, WidgetCommonArrow.Disp.None);

			WidgetCommonTitleBar.Create(this.gameObject, "Icons_Challenge", SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.CategorySelect.Header"));

			UpdateArrow();

			// 監督アイコン
			var trans3 = this.transform.FindChild("ButtonManager");
			var simpleButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(trans3.gameObject, OnButtonManager);

			// 監督相関
			Transform manager = this.transform.FindChild("HeadCoach");

			Transform im = manager.FindChild("Image");

			var currentKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(challengeKadai.managerId);

			var options2 = new KadaiManagerItem.Options();
			options2.configKadaiManager = currentKadaiManager;
			options2.faceType = KadaiManagerItem.FaceType.Normal;
			options2.scale = new Vector2(0.665f, 0.665f);

			var kmi = KadaiManagerItem.Create(im.gameObject, options2);

			UIWidget uiWidget = kmi.gameObject.GetComponent<UIWidget>();
			// Depth given to the coach face widget.
			uiWidget.depth = 42;

			// 文字
			Transform pram = manager.FindChild("Params");

			// 名前
			UILabel uiNameLabel;
			var trans4 = pram.FindChild("LabelName");
			uiNameLabel = trans4.gameObject.GetComponent<UILabel>();
			uiNameLabel.text = currentKadaiManager.name;

			// 有効期限
			var trans5 = pram.FindChild("LabelRemain");
			uiKadaiHeadCoachExpirationRemainLabel = trans5.gameObject.GetComponent<UILabel>();
			// Called only after the label has been found, because the update does nothing while
			// the label is null.
			UpdateHeadCoachExpiration();

			// クラス
			Transform coach = manager.FindChild("Coaching");

			Transform trans6 = coach.FindChild("Class/WidgetCoachClass");
			WidgetCoachClass wcc = trans6.GetComponent<WidgetCoachClass>();
			wcc.SetIcon(currentKadaiManager.rarity);

			// Every icon is grayed when there are no stories or either icon array is empty.
			if (storyList == null || uniqueRarityIcons.Length == 0 || orderRarityIcons.Length == 0)
			{
				for (int i = 0; i < uniqueRarityIcons.Length; i++)
				{
					uniqueRarityIcons[i].color = Color.gray;
				}
				for (int i = 0; i < orderRarityIcons.Length; i++)
				{
					orderRarityIcons[i].color = Color.gray;
				}
			}
			else
			{
				// n星ユニークアイコンの設定
				for (int i = 1; i <= 4; i++)
				{
					int idx = i - 1;

					// おかしい設定なのでスキップ
					if (idx < 0) { continue; }
					if (idx >= uniqueRarityIcons.Length) { continue; }

					if (IsExistRarityFromStory(i, true))
					{
						uniqueRarityIcons[idx].color = Color.white;
					}
					else
					{
						uniqueRarityIcons[idx].color = Color.gray;
					}
				}
				// n星オーダーアイコンの設定
				for (int i = 1; i <= 4; i++)
				{
					int idx = i - 1;

					// おかしい設定なのでスキップ
					if (idx < 0) { continue; }
					if (idx >= orderRarityIcons.Length) { continue; }

					if (IsExistRarityFromStory(i, false))
					{
						orderRarityIcons[idx].color = Color.white;
					}
					else
					{
						orderRarityIcons[idx].color = Color.gray;
					}
				}
			}
			// Normal mode lets Update act on swipes.
			mode = Mode.Normal;

			bUpdatePanelText = true;
		}

		/// <summary>
		/// 現在のストーリーリストの中にユニーク、またはオーダーの nスター が存在するか？
		/// </summary>
		/// <returns><c>true</c>, if exist rarity was ised, <c>false</c> otherwise.</returns>
		/// <param name="rarity">Rarity.</param>
		/// <param name="unique">If set to <c>true</c> unique.</param>
		private bool IsExistRarityFromStory(int rarity, bool unique)
		{
			ConfigAbilityType type = ConfigAbilityType.NORMAL;
			if (unique)
			{
				type = ConfigAbilityType.SPECIAL;
			}

			for (int i = 0; i < storyList.Count; i++)
			{
				if (
					type == storyList[i].abilityType
					&& rarity == storyList[i].kadaiRarity
					)
				{
					return true;
				}
			}

			return false;
		}

		private void Awake()
		{

		}

		private void Start()
		{

		}

		/// <summary>
		/// iTween calls this by name through "oncomplete". It lifts the input mask and makes swipes
		/// accepted again.
		/// </summary>
		private void MovedCatagoryPanel()
		{
			SingletonMono<MenuCollisionMask>.instance.Off();
			mode = Mode.Normal;
		}

		private void Update()
		{
			switch (mode)
			{
			// Only looks up SceneMatchTop here, and it needs this mode to still be Init when
			// Update runs.
			case Mode.Init:
				if(sceneTop == null)
				{
					var go = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
					sceneTop = go.GetComponent<SceneMatchTop>();
				}
				break;
			case Mode.Normal:
				switch (swipeDir)
				{
					case NGUIDetectSwipe.Direction.Left:
						// A left swipe moves to the next page by sliding the panel left. For
						// example, with 3 pages, a left swipe on page 2 is ignored.
						if (storyNowPage < storyMaxPage - 1)
						{
							iTween.MoveTo(categoryPanel, iTween.Hash(
								"x", categoryPanel.transform.localPosition.x - categoryMoveOfs,
								"y", categoryPanel.transform.localPosition.y,
								"islocal", true,
								"time", CATEGORY_MOVE_SEC,
								"oncomplete", "MovedCatagoryPanel",
								"oncompletetarget", this.gameObject));

							// The page index changes before the tween ends, so UpdateArrow already
							// shows the destination page.
							storyNowPage++;
							// Input stays masked until MovedCatagoryPanel turns the mask off.
							SingletonMono<MenuCollisionMask>.instance.On();

							UpdateArrow();
							SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Swipe);
							// Swipes are ignored until the tween completion callback sets mode
							// back to Normal.
							mode = Mode.MoveCategoryArea;
						}
						break;
					case NGUIDetectSwipe.Direction.Right:
						// A right swipe returns to the previous page and is ignored on page 0.
						if (storyNowPage > 0)
						{
							iTween.MoveTo(categoryPanel, iTween.Hash(
								"x", categoryPanel.transform.localPosition.x + categoryMoveOfs,
								"y", categoryPanel.transform.localPosition.y,
								"islocal", true,
								"time", CATEGORY_MOVE_SEC,
								"oncomplete", "MovedCatagoryPanel",
								"oncompletetarget", this.gameObject));

							storyNowPage--;
							SingletonMono<MenuCollisionMask>.instance.On();

							UpdateArrow();
							SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Swipe);
							mode = Mode.MoveCategoryArea;
						}
						break;
				}
				break;

			case Mode.MoveCategoryArea:
				// 完了待ち
				break;
			}

			// Clearing the swipe each frame means swipes made during a move or in other modes are
			// dropped, not queued.
			swipeDir = NGUIDetectSwipe.Direction.None;
		}

		private void UpdateHeadCoachExpiration()
		{
			if (uiKadaiHeadCoachExpirationRemainLabel != null)
			{
				// The remaining time is worked out from the current coach's expiry and inserted
				// into a localized template.
				string expirationRemainString = SingletonMono<KadaiProxy>.instance.CalcExpirationRemainString(SingletonMono<KadaiProxy>.instance.GetCurrentKadaiManagerExpire());
				uiKadaiHeadCoachExpirationRemainLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.CategorySelect.ManagerContractLength", expirationRemainString);
			}
		}

		/// <summary>
		/// スワイプカテゴリーで移動時にコールバック
		/// </summary>
		/// <param name="dir">Dir.</param>
		private void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta)
		{
			if (!bDoNotMove)
			{
				swipeDir = dir;
			}
		}

		/// <summary>
		/// スワイプパネルの設定
		/// </summary>
		private void SetupCategorySwipeArea()
		{
			var trans = this.gameObject.transform.FindChild("Contents/SwipeArea");
			swipeArea = trans.GetComponent<ChallengeCategorySelectSwipeArea>();

			swipeArea.callbackSwipe = CallbackSwipe;

			// The flag ends up false, so swiping is enabled once setup finishes.
			bDoNotMove = true;

			// チュートリアルが終わったのでインタラクティブに触れる
			bDoNotMove = false;
		}

		/// <summary>
		/// 矢印の表示を更新
		/// </summary>
		private void UpdateArrow()
		{
			// For example, with 3 pages, page 0 shows Right, page 2 shows Left and page 1 shows
			// Both. A single page, or none, shows no arrows.
			if (storyMaxPage <= 1)
			{
				//一個なら矢印なし
				widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.None);
			}
			else
			{
				if (storyNowPage <= 0)
				{
					widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Right);
				}
				else if (storyNowPage >= storyMaxPage - 1)
				{
					widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Left);
				}
				else
				{
					widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Both);
				}
			}
		}

		public void OnSelect()
		{
			// Does nothing until Update has found SceneMatchTop. When IsKadaiNoActive(true)
			// returns false, the continue dialog is shown instead of CallKadaiNoActive.
			DebugUtils.Log("MatchChallengeCategorySelect:OnSelect");

			// 監督の契約がきれていたら警告出して再契約シーンへ遷移する。
			if (sceneTop == null) { return; }
			if (sceneTop.IsKadaiNoActive( true ) == false) {
				sceneTop.MakeContinueDialog();
				return;
			}

			sceneTop.CallKadaiNoActive();
		}
	}
}
