/*
 * Builds the home screen menu. Setup records where the main position sprite starts, then wires six
 * icon buttons across two panels and sets their badges. It then loads a swipeable carousel of deck
 * players, and each swipe refreshes the player name, position sprites and rarity stars. Banners
 * are built separately through BuildHomeBanners. IsMenuReady combines banner downloads with player
 * loading, and Update uses it each frame to decide whether swiping is allowed. Tutorial state
 * decides whether players load at all, whether badges show and whether players can be tapped.
 */
namespace RendaLor
{
	using System.Collections.Generic;
	using FOX3api;
	using UnityEngine;
	using Torravan;

	public class HomeMenu : GameMenuBase
	{
		/// <summary>
		/// Each name must match a child object under IconButtons, because SetButtonsInner finds
		/// buttons by ToString(). The value is passed as the tap parameter and cast back through
		/// int in OnButtonCallBack and in the press and release handlers.
		/// </summary>
		public enum Buttons
		{
			ButtonFriend = 0,
			ButtonPresent,
			ButtonMenu,
			ButtonScout,
			ButtonEvent,
			ButtonMatch,
		}

		public class ButtonParam
		{
			public Buttons button;
			public int badge;

			public ButtonParam(Buttons button, int badge)
			{
				this.button = button;
				this.badge = badge;
			}
		}

		const int NUM_SLIDING_PLAYERS = 5;

		const float MID_FADE_VALUE = 0.5f;

		/// <summary>
		/// Alpha applied to a lower-panel button label while it is held down.
		/// </summary>
		const float BACK_FADE_VALUE = 0.9f;

		/// <summary>
		/// The transform for where the players icons animate from
		/// </summary>
		[SerializeField]
		private Transform bigPlayerStartPosition;

		/// <summary>
		/// The transform for where the players icons animate to
		/// </summary>
		[SerializeField]
		private Transform bigPlayerFinalPosition;

		/// <summary>
		/// A reference to the base transform holding all the player3d icons
		/// </summary>
		[SerializeField]
		private Transform playersTransform;

		/// <summary>
		/// Text for sliding player's name
		/// </summary>
		[SerializeField]
		private UILabel playerName;

		/// <summary>
		/// Texts for sliding player's position
		/// </summary>
		[SerializeField]
		private UISprite mainPosition, second;

		/// <summary>
		/// slash UI for when there are two positions
		/// </summary>
		[SerializeField]
		private GameObject secondSlash;

		/// <summary>
		/// UI for Banner
		/// </summary>
		[SerializeField]
		private GameObject topBanner;

		/// <summary>
		/// UI for Banner
		/// </summary>
		[SerializeField]
		private System.Collections.Generic.List<GameObject> buttonBanners;

		[SerializeField]
		private GameObject starParent;

		/// <summary>
		/// Captured in Setup from mainPosition. SetPlayerText moves the sprite back here when two
		/// positions are shown, so Setup must run before any swipe.
		/// </summary>
		Vector3 initialPosition;

		/// <summary>
		/// Holds all six button transforms, upper panel first and then lower. OnEnable resets their
		/// scale.
		/// </summary>
		System.Collections.Generic.List<Transform> buttonTransTbl;
		/// <summary>
		/// Both fields are overwritten by each SetBadge call, so after setup they refer to the last
		/// button's badge.
		/// </summary>
		UILabel uiLabelPresentBadge;
		GameObject badgeObj;

		bool isSlidingPlayers;

		WidgetCommonRarityIcon wcri;
		MultipleBigPlayerWidget mbpw;
		/// <summary>
		/// Set when the tutorial is at a step that does not show players. IsMenuReady then ignores
		/// mbpw, which stays null.
		/// </summary>
		bool skipBigPlayerLoad;
		/// <summary>
		/// True when SetBigPlayers had to activate a hidden menu so loading could run.
		/// OnPlayerLoadComplete hides it again once everything is ready.
		/// </summary>
		bool deactivateOnLoad = false;

		public bool bDoNotMove = false;

		/// <summary>
		/// バナーのリスト
		/// </summary>
		private List<Banner> bannerList;

		/// <summary>
		/// Returns every recorded button to unit scale whenever the menu is enabled. Before
		/// SetupButtons has run the table is null and nothing happens; null entries are skipped.
		/// </summary>
		private void OnEnable()
		{
			if (buttonTransTbl != null)
			{
				for (int i = 0; i < buttonTransTbl.Count; i++)
				{
					if (buttonTransTbl[i] != null)
					{
						buttonTransTbl[i].localScale = Vector3.one;
					}
				}
			}
		}

		/// <summary>
		/// Setup this instance.
		/// </summary>
		public override void Setup()
		{
			ProfilerUtility.BeginSample("HomeMenu.Start");
			// Must come before SetupButtons, because SetPlayerText relies on this value.
			initialPosition = mainPosition.transform.localPosition;

			SetupButtons();

			ProfilerUtility.EndSample();
		}

		/// <summary>
		/// バナーの生成
		/// </summary>
		public override void BuildHomeBanners()
		{
			// Each call replaces the list. CheckAllBannerDownLoadCompleted then polls these
			// banners for IsMenuReady.
			bannerList = new List<Banner>();

			Banner.Options options = new Banner.Options();
			options.bannerProperties = SingletonMono<EventProxy>.instance.GetHomeTopBannerSortedList();
			// Scene changes are not performed automatically but are routed through
			// OnPressedTopBanner, while web views are opened automatically.
			options.autoExecSceneChange = false;
			options.autoExecWebView = true;
			options.onPressed = OnPressedTopBanner;

			Banner banner = Banner.Create(topBanner, options);
			bannerList.Add(banner);
		}

		/// <summary>
		/// Returns true if banners were never built, or if every non-null banner has finished
		/// downloading. Null entries do not block readiness.
		/// </summary>
		private bool CheckAllBannerDownLoadCompleted()
		{
			if (bannerList == null)
			{
				return true;
			}

			for (int i = 0; i < bannerList.Count; i++)
			{
				if (bannerList[i] != null && !bannerList[i].IsDownloadCompleted)
				{
					return false;
				}
			}
			return true;
		}

		//トップ自体は自由にリダイレクトできる
		private void OnPressedTopBanner(ConfigRedirectType redirectType, System.Object param)
		{
			var go = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			var sceneHome = go.GetComponent<SceneHome>();
			// The parameter is cast to BannerProperty, and the current scene object is expected to
			// carry a SceneHome.
			sceneHome.ExecFromBannerRedirectType(redirectType, (BannerProperty)param);
		}

		//各ボタン上のバナーにリダイレクト先はガチャのみ
		private void OnPressedButtonBanner(System.Object param)
		{
			var go = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			var sceneHome = go.GetComponent<SceneHome>();
			// Ignores the parameter and always opens the shop gacha scene through the current
			// SceneHome.
			sceneHome.GotoShopGachaScene();
		}

		/// <summary>
		/// Looks up baseName + "/IconButtons" and finds each button by its enum name. It registers
		/// a tap callback that carries the enum value, adds press and release callbacks if asked,
		/// sets the badge, and returns the transforms in parameter order.
		/// </summary>
		List<Transform> SetButtonsInner(string baseName, ButtonParam[] _params, bool needPushEvent)
		{
			var iconsTransBase = base.gameObject.transform.FindChild(baseName + "/IconButtons");

			var ret = new List<Transform>();
			for (int i = 0; i < _params.Length; ++i)
			{
				var param = _params[i];
				var buttonTrans = iconsTransBase.FindChild(param.button.ToString());
				var simpleButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonTrans.gameObject, OnButtonCallBack, param.button);
				if (needPushEvent)
				{
					simpleButton.SetPressCallback(OnButtonPress);
					simpleButton.SetReleaseCallback(OnButtonRelease);
				}

				SetBadge(buttonTrans, param.badge);

				ret.Add(buttonTrans);
			}

			return ret;
		}

		public void SetupButtons()
		{
			buttonTransTbl = new List<Transform>();

			// Upper badges show pending friend requests, the local present box size and the local
			// achievement count.
			var paramsUpper = new HomeMenu.ButtonParam[]{
								new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonFriend, HomeProxy.instance.GetReceiveRequestNum())
				,				new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonPresent, PresentProxy.instance.GetLocalPresentBoxSize())
				,				new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonMenu, AchievementProxy.instance.GetLocalAchievementSize()),
			};

			buttonTransTbl.AddRange(SetButtonsInner("MenuHomePanel", paramsUpper, false));

			// Lower buttons pass a badge of 0, so their badges stay hidden. Only these buttons get
			// the label fade on press.
			var paramsLower = new HomeMenu.ButtonParam[]{
								new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonScout,		0)
				,				new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonEvent,		0)
				,				new HomeMenu.ButtonParam( HomeMenu.Buttons.ButtonMatch,		0),
			};

			buttonTransTbl.AddRange(SetButtonsInner("MenuUnderPanel", paramsLower, true));


			// Runs after the buttons, so the badges and callbacks exist even when the player load
			// is skipped.
			SetBigPlayers();
		}

		/// <summary>
		/// Shows the swiped player's config name and positions. A position2 greater than -1 means
		/// there is a second position. For example, with position2 = -1 the second sprite is
		/// blanked, the slash is hidden and mainPosition moves to the slash's place; otherwise
		/// mainPosition returns to initialPosition. The rarity icon is created only once, then
		/// resized and reinitialised on every call.
		/// </summary>
		void SetPlayerText(Player player)
		{
			var cofnigPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
			playerName.text = cofnigPlayer.nameShort;
			mainPosition.spriteName = "PlayerPosition_" + PlayerProxy.instance.GetPositionShortName(cofnigPlayer.position1);
			if (cofnigPlayer.position2 > -1)
			{
				second.spriteName = "PlayerPosition_" + PlayerProxy.instance.GetPositionShortName(cofnigPlayer.position2);
			}
			else
			{
				second.spriteName = string.Empty;
			}

			secondSlash.SetActive(cofnigPlayer.position2 > -1);

			mainPosition.transform.localPosition = (secondSlash.activeSelf) ? initialPosition : secondSlash.transform.localPosition;

			WidgetCommonRarityIcon.Options options = new WidgetCommonRarityIcon.Options();
			options.rarityId = player.rarity;
			options.depth = 45;

			if (wcri == null)
			{
				wcri = WidgetCommonRarityIcon.Create(starParent, options);
			}

			wcri.SetSize(new Vector2(60, 60));

			wcri.Init(options);
		}

		private void SetBigPlayers()
		{
			// While the tutorial runs, players load only at START_HOME_1 or
			// TUTORIAL_FINISH_HOME_1. Any other step skips the load and leaves mbpw null.
			if (!TutorialProxy.instance.IsTutorialFinished
				&& TutorialProxy.instance.CurrentStep != TutorialProxy.TUTORIAL_STEP.START_HOME_1
				&& TutorialProxy.instance.CurrentStep != TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1)
			{
				skipBigPlayerLoad = true;
				return;
			}

			// ローディングが入ることを考慮して自分は active のままにしておく
			deactivateOnLoad = false;
			if (!base.gameObject.activeSelf)
			{
				deactivateOnLoad = true;
				base.gameObject.SetActive(true);
			}

			var options = new MultipleBigPlayerWidget.Options();
			// Players come from the deck currently being edited.
			options.players = PlayerProxy.instance.GetLocalRegularPlayersInDeck(DeckProxy.instance.EditingDeckId, true);
			options.loadedCallback = OnPlayerLoadComplete;
			options.playerSwippedCallback = OnPlayerSwiped;
			// Both the start and the end of a swipe refresh the displayed player text.
			options.swipeBeganCallback = OnPlayerSwiped;
			options.numSlidingPlayers = NUM_SLIDING_PLAYERS;
			// Players can be tapped only after the tutorial is finished.
			options.tapEnabled = TutorialProxy.instance.IsTutorialFinished;

			mbpw = MultipleBigPlayerWidget.Create(playersTransform.FindChild("MultiplePlayerParent").gameObject, options);
			mbpw.Init();
		}

		/// <summary>
		/// Ready means every banner has downloaded and players were either skipped or have finished
		/// loading. mbpw is dereferenced here unless the load was skipped, so SetupButtons must run
		/// first.
		/// </summary>
		public override bool IsMenuReady()
		{
			return CheckAllBannerDownLoadCompleted()
				&& (skipBigPlayerLoad || mbpw.IsFinishLoading);
		}

		/// <summary>
		/// Called as player items load. Once the whole menu is ready, it hides the menu again if
		/// SetBigPlayers had activated it. Clearing the flag stops this from happening twice.
		/// </summary>
		private void OnPlayerLoadComplete(PlayerItemBig loadedItem)
		{
			if (IsMenuReady() && deactivateOnLoad)
			{
				base.gameObject.SetActive(false);
				deactivateOnLoad = false;
			}
		}

		private void OnPlayerSwiped(NGUIDetectSwipe.Direction direction, Player player)
		{
			SetPlayerText(player);
		}

		/// <summary>
		/// A count is shown only when num &gt; 0 and the tutorial is finished or at
		/// TUTORIAL_FINISH_HOME_1. For example, num = 3 after the tutorial shows a badge labelled
		/// "3", while num = 0 always hides it.
		/// </summary>
		void SetBadge(Transform trans, int num)
		{
			var badgeTrans = trans.FindChild("Button/Badge");
			badgeObj = badgeTrans.gameObject;
			trans = trans.FindChild("Button/Badge/Label");
			uiLabelPresentBadge = trans.gameObject.GetComponent<UILabel>();

			if (num > 0)
			{
				if (TutorialProxy.instance.IsTutorialFinished
				 || TutorialProxy.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1
				)
				{
					badgeObj.SetActive(true);
					uiLabelPresentBadge.text = num.ToString();
				}
				else
				{
					badgeObj.SetActive(false);
				}
			}
			else
			{
				badgeObj.SetActive(false);
			}
		}

		void OnButtonCallBack(object param)
		{
			DebugUtils.Log("HomeMenuClick:" + DebugUtils.GetMethod() + " " + param);

			GameObject sceneObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			SceneHome home = sceneObject.GetComponent<SceneHome>();
			// The boxed Buttons value given at registration, cast back through int.
			var button = (HomeMenu.Buttons)(int)param;
			switch (button)
			{
				case HomeMenu.Buttons.ButtonMenu:
					home.GotoScene(SceneManager.SceneName.HomeOtherMenu);
					break;
				case HomeMenu.Buttons.ButtonPresent:
					home.GotoPresentBoxScene();
					break;
				case HomeMenu.Buttons.ButtonFriend:
					// The friend list mode is set before the scene change so the Friend scene
					// opens in menu mode.
					FriendProxy.instance.friendListMode = FriendProxy.FriendListMode.Menu;
					home.GotoScene(SceneManager.SceneName.Friend);
    				break;
				case HomeMenu.Buttons.ButtonScout:
					home.GotoScene(SceneManager.SceneName.ShopGacha);
					break;
				case HomeMenu.Buttons.ButtonEvent:
					home.GotoScene(SceneManager.SceneName.EventList);
					break;
				case HomeMenu.Buttons.ButtonMatch:
					// Sets QuestLeague as the match type before opening MatchTop.
					MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
					home.GotoScene(SceneManager.SceneName.MatchTop);
					break;
				default:
					break;
			}
		}

		//押された瞬間に色を透過させる
		void OnButtonPress(object param)
		{
			var button = (HomeMenu.Buttons)(int)param;
			// The path is fixed to MenuUnderPanel, which matches the only buttons registered with
			// press callbacks.
			base.gameObject.transform.FindChild("MenuUnderPanel/IconButtons/" + button.ToString() + "/Button/Label")
					  .gameObject.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, BACK_FADE_VALUE);
		}

		//離された瞬間に色を戻す
		void OnButtonRelease(object param)
		{
			var button = (HomeMenu.Buttons)(int)param;
			base.gameObject.transform.FindChild("MenuUnderPanel/IconButtons/" + button.ToString() + "/Button/Label")
					  .gameObject.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
		}

		private void Update()
		{
			// Swiping is switched on only while the menu is ready and the tutorial is finished.
			// Nothing happens while mbpw is null.
			if (mbpw != null)
			{
				mbpw.checkSwipe = IsMenuReady() && TutorialProxy.instance.IsTutorialFinished;
			}
		}
	}
}
