/*
 * Drives an NGUI navigator overlay: a character portrait plus a speech panel that types out
 * messages page by page and can link to another scene. Create loads a prefab for the chosen Mode,
 * calls Init to wire the child objects, and keeps a stack of instances so that only the newest one
 * is active. Messages come from NaviProxy or direct text. SetInfo splits a message into pages,
 * picks the normal or the linked panel and may cross-fade the portrait. SetNextMessage moves
 * through the pages and the proxy's queue. Update watches for the end of typing, the auto-advance
 * deadline and the end of a cross-fade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace Menu
{
	public class MenuNavi : MonoBehaviour
	{
		//ナビ画像を取得するベースパス
		private const string ImagePath = "Init/NavigatorChara/512x512/{0}.png";
		//表示するイメージがない場合に使うイメージ
		private const string defaultImage = "default/info_1";
		// 「つづきはこちらから」を５秒以上タップしなかったら次のメッセージへ進む
		private const int AUTO_NEXT_TIME = 5000;
	
		/// <summary>
		/// Behaviour switches given to Init. When Create gets null it uses a fresh instance, so
		/// only showInitilalCharacter and autoOpen start true.
		/// </summary>
		public class Options
		{
			/// <summary>
			/// Only when set does Init look up the "Mask" child and make it a clickable button.
			/// </summary>
			public bool useCollisionMask;
			/// <summary>
			/// Only read when useCollisionMask is also set; it turns on the mask's sprite.
			/// </summary>
			public bool useBG;
			/// <summary>
			/// When false, SetNextMessage passes true to NaviProxy.GetCurrentNavi.
			/// </summary>
			public bool loop;
			/// <summary>
			/// When set, a click on the character, the mask or an unlinked comment shows the next
			/// page instead of running the click callback, and the colliders start enabled.
			/// </summary>
			public bool tapProgress;
			/// <summary>
			/// Makes SetNextMessage arm commentChangeTime, so a page advances on its own after
			/// typing ends.
			/// </summary>
			public bool autoProgress;
			public bool showInitilalCharacter = true;
			public bool autoOpen = true;
		}
	
		public enum Mode
		{
			Common,
			Home,
			LoginBonus
		}

		public delegate void ClickCallback();

		/// <summary>
		/// UI parts of one comment panel, either the normal panel or the linked panel. lblIcon and
		/// sprIcon stay null when the panel has no "Icon" child.
		/// </summary>
		private class CommentComponent
		{
			public GameObject goComment;
			public UILabel lblMessage;
			public TypewriterEffect typewriterEffect;
			public UILabel lblIcon;
			public UISprite sprIcon;
			public TweenAlpha tweenComment;
		}

		private class CommentObject
		{
			/// <summary>
			/// Never null after Init. linked is null when the prefab has no "LinkedPanel".
			/// </summary>
			public CommentComponent normal;
			public CommentComponent linked;
			/// <summary>
			/// Points at normal or linked. SetInfo switches it, and collider, tween and typewriter
			/// lookups follow it.
			/// </summary>
			public CommentComponent current;
			public GameObject goCommentBase;
			/// <summary>
			/// The last info passed to SetInfo. OnClickComment reads its forwardTo to choose
			/// between a scene jump and a mask click.
			/// </summary>
			public NaviProxy.Info info;
			/// <summary>
			/// First page of the last SetInfo message, kept so OnTweenFinished can type it once a
			/// cross-fade ends.
			/// </summary>
			public string comment;
		}

		//アイコン情報
		private class IconInfo
		{
			//アイコンのスプライト名
			public string sprite;
			//メッセージ
			public string textKey;

			public IconInfo( string sprite, string textKey )
			{
				this.sprite = sprite;
				this.textKey = textKey;
			}
		}

		/// <summary>
		/// 到達先によって変化するアイコン表示
		/// </summary>
		static Dictionary <ConfigForwardToType, IconInfo> iconInfo = new Dictionary<ConfigForwardToType, IconInfo>()
		{
			//ver201405
			{ConfigForwardToType.INVENTORY, 			new IconInfo( "Icons_Home", "Home.Footer.Home")},
			{ConfigForwardToType.ACHIEVEMENT, 			new IconInfo( "Icons_Home", "Home.Footer.Home")},
			{ConfigForwardToType.CHEER_LETTER, 			new IconInfo( "Icons_Home", "Home.Footer.Home")},
			{ConfigForwardToType.EVENT_SELECT, 			new IconInfo( "Icons_Home", "Home.Footer.Home")},
			{ConfigForwardToType.EVENT_COLLABORATION, 	new IconInfo( "Icons_Home", "Home.Footer.Home")},

			{ConfigForwardToType.SHOP_GACHA, 			new IconInfo( "Icons_Shop", "Home.Footer.Shop")},
			{ConfigForwardToType.COIN_TOP,				new IconInfo( "Icons_Shop", "Home.Footer.Shop")},
			{ConfigForwardToType.POINT_EXCHANGE_TOP,	new IconInfo( "Icons_Shop", "Home.Footer.Shop")},
			{ConfigForwardToType.PREMIUM_ITEM,			new IconInfo( "Icons_Shop", "Home.Footer.Shop")},
			{ConfigForwardToType.SHOP_RECOMMEND,		new IconInfo( "Icons_Shop", "Home.Footer.Shop")},

			{ConfigForwardToType.TEAM_DECK,				new IconInfo( "Icons_Team", "Home.Footer.Team")},
			{ConfigForwardToType.HEAD_COACH,			new IconInfo( "Icons_Team", "Home.Footer.Team")},
			{ConfigForwardToType.TEAM_LIST,				new IconInfo( "Icons_Team", "Home.Footer.Team")},
			{ConfigForwardToType.PLAYER_LIST,			new IconInfo( "Icons_Team", "Home.Footer.Team")},
			{ConfigForwardToType.TEAM_SETTING,			new IconInfo( "Icons_Team", "Home.Footer.Team")},

			{ConfigForwardToType.LEAGUE,				new IconInfo( "Icons_Match", "Home.Footer.Match")},
			{ConfigForwardToType.EXHIBITION,			new IconInfo( "Icons_Match", "Home.Footer.Match")},
			{ConfigForwardToType.CLUB,					new IconInfo( "Icons_Match", "Home.Footer.Match")},
			{ConfigForwardToType.EVENT,					new IconInfo( "Icons_Match", "Home.Footer.Match")},
			{ConfigForwardToType.CHALLENGE,				new IconInfo( "Icons_Match", "Home.Footer.Match")},

			{ConfigForwardToType.PLAYER_TRAINING,		new IconInfo( "Icons_Player", "Home.Footer.Player")},
			{ConfigForwardToType.PLAYER_EVOLUSION,		new IconInfo( "Icons_Player", "Home.Footer.Player")},
			{ConfigForwardToType.PLAYER_SEAL,			new IconInfo( "Icons_Player", "Home.Footer.Player")},
			{ConfigForwardToType.PLAYER_TERMSHIP,		new IconInfo( "Icons_Player", "Home.Footer.Player")},
			{ConfigForwardToType.PLAYER_RETRAINING,		new IconInfo( "Icons_Player", "Home.Footer.Player")}
		};

		/// <summary>
		/// The active, topmost navigator. Create sets it, and OnDestroy moves it back to the
		/// previous entry of instanceList.
		/// </summary>
		public static MenuNavi instance;
		/// <summary>
		/// Stack of live navigators in creation order. Only the last one is left active.
		/// </summary>
		static List<MenuNavi> instanceList = new List<MenuNavi>();


		bool _collisionCharEnabled = true;
		bool collisionCharEnabled
		{
			set
			{
				// Keeps the backing field and the character collider in step.
				charaTexObject.GetComponent<BoxCollider>().enabled = _collisionCharEnabled = value;
			}
			get
			{
				return _collisionCharEnabled;
			}
		}

		bool _collisionCommentEnabled = true;
		bool collisionCommentEnabled
		{
			set
			{
				commentObject.current.goComment.GetComponent<BoxCollider>().enabled = _collisionCommentEnabled = value;
			}
			get
			{
				return _collisionCommentEnabled;
			}
		}

		private Options options;

		[SerializeField]
		private Transform transPanel;

		private UIPanel panel;
		private GameObject charaTexObject;
		private GameObject commentsObject;
		private TweenAlpha tweenComment;

		private UITexture texChara;
		private TweenAlpha tweenChara;
		private TypewriterEffect typewriterEffect;

		private GameObject goCharaOverlay;
		private UITexture texCharaOverlay;
		private TweenAlpha tweenCharaOverlay;

		private SimpleTextureButton btnCharaTex;

		private string currentImage;
		private bool isNotUseFade;
		/// <summary>
		/// 0 means auto-advance is off. Int64.MaxValue means armed but waiting for typing to
		/// finish. Any other value is the time after which Update advances the page.
		/// </summary>
		private long commentChangeTime;
		/// <summary>
		/// Text length of the label after wrapping and colour tags. Update compares the label's
		/// visible text against it to detect the end of typing.
		/// </summary>
		private int commentFullLength;
		/// <summary>
		/// The formatted text last passed to the label. Open and OnEnable restart typing from it.
		/// </summary>
		private string commentFull;
		/// <summary>
		/// Pages of the current message. After SetNextMessage it holds only the pages not yet
		/// shown, and it is null when none remain.
		/// </summary>
		private List<string> commentList;
		/// <summary>
		/// Set by the overlay tween callback and consumed once in Update, which hides the overlay
		/// there.
		/// </summary>
		private bool isCrossFadeFinished;

		private GameObject goMask;

		private CommentObject commentObject;

		private ClickCallback callback;
		private ClickCallback finishCallback;

		public int depth
		{
			set
			{
				this.panel.depth = value;
			}
			get
			{
				return panel.depth;
			}
		}

		/// <summary>
		/// Example: Mode.Home loads MenuNavi_Home.prefab, and Common falls to the default prefab.
		/// The new object becomes instance before the previous top is hidden and the new one is
		/// pushed.
		/// </summary>
		public static MenuNavi Create(GameObject go, Options options = null, Mode mode = Mode.Common)
		{
			GameObject goPrefab = null;

			switch (mode)
			{
				case Mode.Home:
					{
						goPrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/MenuNavi_Home.prefab");
					}
					break;
				case Mode.LoginBonus:
					{
						goPrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/MenuNavi_LoginBonus.prefab");
					}
					break;
				default:
					{
						goPrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/MenuNavi.prefab");
					}
					break;
			}

			GameObject goMenuNavi = NGUITools.AddChild(go, goPrefab);

			instance = goMenuNavi.GetComponent<MenuNavi>();
			// Init must run before any other member, since it resolves every child reference used
			// later.
			instance.Init(mode, options == null ? new Options() : options);

			if (MenuNavi.instanceList.Count > 0)
			{
				// Hides the previous navigator. OnDestroy of the new one shows it again.
				MenuNavi.instanceList[MenuNavi.instanceList.Count - 1].gameObject.SetActive(false);
			}

			MenuNavi.instanceList.Add(instance);

			return instance;
		}

		public void Destroy()
		{
			GameObject.Destroy(this.gameObject);
		}

		/// <summary>
		/// 現在地を指定する。SetMessage の後に呼ぶとキャラクターとコメントの不整合が起こる可能性がある。
		/// </summary>
		/// <param name="imageType">Image type.</param>
		public void SetImage(string imageType)
		{
			bool dummy;
			SetImage(imageType, out dummy);
		}

		public void SetPanelDepth(int depth)
		{
			// Finds the child by the name "Panel", while the depth property uses the panel taken
			// from transPanel.
			this.transform.FindChild("Panel").GetComponent<UIPanel>().depth = depth;
		}

		//現在地のメッセージを指定する。SetImage の前に呼ぶと、コメントのフェードを行ってしまい直後の SetImage でコメントが上書きされてしまう。
		public void SetMessage(string text)
		{
			// Wraps plain text as an info with no link target, so SetInfo always uses the normal
			// panel.
			NaviProxy.Info info = new NaviProxy.Info();

			info.id = Int32.MaxValue;
			info.comment = text;
			info.forwardTo = ConfigForwardToType.NONE;

			SetInfo(info);
		}

		/// <summary>
		/// Shows the character, loading defaultImage if none has been set, and shows the mask.
		/// Typing restarts only when the comments were hidden before the call.
		/// </summary>
		public void Open()
		{
			SetCharaVisible(true);

			if (goMask != null)
			{
				goMask.SetActive(true);
			}

			if (commentsObject != null)
			{
				if (!commentsObject.activeSelf)
				{
					commentsObject.SetActive(true);

					SetCommentWithTypeWriter(commentFull);
				}
			}
		}

		/// <summary>
		/// Hides the comments at once and turns off auto-advance by zeroing commentChangeTime.
		/// </summary>
		public void Close()
		{
			if (goMask != null)
			{
				goMask.SetActive(false);
			}

			if (commentsObject != null)
			{
				if (commentsObject.activeSelf)
				{
					commentsObject.SetActive(false);
				}
			}

			commentChangeTime = 0;
		}

		/// <summary>
		/// Fades the current comment panel instead of deactivating it. commentsObject stays active,
		/// so a later Open does not restart typing.
		/// </summary>
		public void Close(float fadeTime)
		{
			if (goMask != null)
			{
				goMask.SetActive(false);
			}

			if (commentsObject != null)
			{
				if (commentsObject.activeSelf)
				{
					tweenComment.enabled = true;
					tweenComment.duration = fadeTime;
					tweenComment.PlayForward();
				}
			}

			commentChangeTime = 0;
		}
		
		/// <summary>
		/// 画面遷移時に新規コメントを設定する
		/// </summary>
		/// <param name="screen">Screen.</param>
		public void UpdateFromScreen(ConfigScreenType screen)
		{
			// Builds the proxy's queue for the screen. Passing true to SetNextMessage makes the
			// next portrait change instant instead of a cross-fade.
			SingletonMono<NaviProxy>.instance.CreateNaviList(screen, true);

			SetNextMessage(true);
		}

		/// <summary>
		/// リーグ試合結果からチェックするがあればコメントを追加する
		/// </summary>
		/// <param name="isNeedCreateNavi">自分でコメントを作成したい場合にはfalseを指定する.画面マスタを使わずに作成する場合は事前に設定しておいてください</param>
		public void UpdateFromMatchResult(bool isNeedCreateNavi = true)
		{
			// Pass false when the proxy's queue has already been filled by the caller.
			if (isNeedCreateNavi == true)
			{
				SingletonMono<NaviProxy>.instance.CreateNaviList(ConfigScreenType.MATCH_LEAGUE_RESULT, false);
			}

			SetNextMessage(true);
		}

		// チュートリアル用コメントを定義する
		public void UpdateFromTutorial(TutorialProxy.TUTORIAL_STEP tutorialStep, int priority)
		{
			// Tutorial messages go straight to SetInfo and skip the finish-callback check in
			// SetNextMessage.
			NaviProxy.Info info = SingletonMono<NaviProxy>.instance.GetInfoFromTutorial(tutorialStep, priority);
			SetInfo(info);
		}

		public void UpdateFromMatchLeagueTutorial(TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE tutorialStep, int priority)
		{
			NaviProxy.Info info = SingletonMono<NaviProxy>.instance.GetInfoFromMatchLeagueTutorial(tutorialStep, priority);
			SetInfo(info);
		}

		public void UpdateFromChallengeTutorial(TutorialProxy.TUTORIAL_STEP_CHALLENGE tutorialStep, int priority)
		{
			NaviProxy.Info info = SingletonMono<NaviProxy>.instance.GetInfoFromChallengeTutorial(tutorialStep, priority);
			SetInfo(info);
		}

		public void UpdateFromMatchSubTutorial(TutorialProxy.TUTORIAL_STEP_MATCH_SUB tutorialStep, int priority)
		{
			NaviProxy.Info info = SingletonMono<NaviProxy>.instance.GetInfoFromMatchSubTutorial(tutorialStep, priority);
			SetInfo(info);
		}

		public void UpdateFromJuegoScene(int id)
		{
			UpdateFromJuegoScene(new int[] {id});
		}

		/// <summary>
		/// ジュエゲッター画面からのチェックがあればコメントを追加する
		/// </summary>
		public void UpdateFromJuegoScene(int[] id)
		{
			// Queues the navi entries for the given ids, then shows the first one without a fade.
			SingletonMono<NaviProxy>.instance.CreateNaviListByID(id);

			SetNextMessage(true);
		}

		/// <summary>
		/// 試合結果画面からのチェックがあればコメントを追加する
		/// </summary>
		public void UpdateFromMatchSummary(int id)
		{
			UpdateFromJuegoScene(id);
		}

		public void UpdateFromMatchSummary(int[] id)
		{
			UpdateFromJuegoScene(id);
		}

		public bool isTextAnimationEnabled()
		{
			return typewriterEffect.isActive;
		}

		/// <summary>
		/// True only when the proxy has no entries, no pages are pending and no typing is running.
		/// </summary>
		public bool isFinished()
		{
			return ((SingletonMono<NaviProxy>.instance.GetCurrentNaviCount() == 0) && (commentList == null) && !isTextAnimationEnabled());
		}

		/// <summary>
		/// A callback enables both colliders even when tapProgress is off. Both panels are updated,
		/// not just the current one, so a later panel switch keeps the setting.
		/// </summary>
		public void SetOnClickCommentCallback(ClickCallback callback)
		{
			this.callback = callback;

			bool hasCallback = callback != null;

			_collisionCharEnabled = ((options.tapProgress == true) || (hasCallback == true));
			_collisionCommentEnabled = ((options.tapProgress == true) || (hasCallback == true));

			charaTexObject.GetComponent<BoxCollider>().enabled = _collisionCharEnabled;
			
			var obj = commentObject;

			if (obj.normal != null)
			{
				obj.normal.goComment.GetComponent<BoxCollider>().enabled = _collisionCommentEnabled;
			}
			if (obj.linked != null)
			{
				obj.linked.goComment.GetComponent<BoxCollider>().enabled = _collisionCommentEnabled;
			}
			
			

		}

		public void SetFinishCallback(ClickCallback callback)
		{
			finishCallback = callback;
		}

		// メッセージエフェクトを強制完了する
		public void CommentEffectForceFinish()
		{
			// Shows the whole text at once and then runs the same handler as a natural finish,
			// which starts the auto-advance countdown when it is armed.
			typewriterEffect.Finish();
			OnTypewriterFinished();
		}

		/// <summary>
		// キャラの表示を切り替える
		/// </summary>

		public void SetCharaVisible(bool visible)
		{
			// A portrait must exist before it is shown, so the default one is loaded on first
			// display.
			if ((visible == true) && (string.IsNullOrEmpty(currentImage)))
			{
				//表示する際に一度も表示されてなかったら画像をセットする
				SetImage(defaultImage);
			}

			charaTexObject.SetActive(visible);
		}

		/// <summary>
		/// キャラの表示を取得する
		/// </summary>
		public bool GetCharaVisible()
		{
			return charaTexObject.activeSelf;
		}

		#region PrivateMethods

		/// <summary>
		/// Order matters: colliders and mask first, then the character and overlay, then the
		/// comment panels. Close comes last so the navigator starts hidden with auto-advance off.
		/// </summary>
		void Init(Mode mode, Options options)
		{
			this.options = options;
			
			_collisionCharEnabled = (options.tapProgress == true);
			_collisionCommentEnabled = (options.tapProgress == true);

			panel = this.transPanel.GetComponent<UIPanel>();

			if (options.useCollisionMask == true)
			{
				goMask = this.transPanel.FindChild("Mask").gameObject;
				SimpleButtonBase btnMask = SimpleButtonUtility.GetOrCreate<SimpleButtonBase>(goMask, OnClickMask);
				btnMask.clickAction = SimpleButtonBase.ClickAction.None;

				if (options.useBG == true)
				{
					goMask.GetComponent<UISprite>().enabled = true;
				}
			}

			Transform transCharaTex = this.transPanel.FindChild("CharaTex");
			this.charaTexObject = transCharaTex.gameObject;

			this.texChara = this.charaTexObject.GetComponent<UITexture>();
			this.tweenChara = this.charaTexObject.GetComponent<TweenAlpha>();
			// The character acts as a button: a click can advance or run the callback, and a press
			// finishes typing.
			this.btnCharaTex = SimpleButtonUtility.GetOrCreate<SimpleTextureButton>(this.charaTexObject, OnClickCharacter);
			this.btnCharaTex.useDisableColor = false;
			this.btnCharaTex.clickAction = SimpleButtonBase.ClickAction.None;
			this.btnCharaTex.SetPressCallback(OnCharacterPress);
			this.charaTexObject.GetComponent<BoxCollider>().enabled = _collisionCharEnabled;

			// Starts hidden. The SetImage below shows it again if a default texture is loaded.
			charaTexObject.SetActive(false);


			Transform transCharaTexOverlay = this.transPanel.FindChild("CharaTexOverlay");
			this.goCharaOverlay = transCharaTexOverlay.gameObject;
			this.texCharaOverlay = this.goCharaOverlay.GetComponent<UITexture>();
			this.tweenCharaOverlay = this.goCharaOverlay.GetComponent<TweenAlpha>();

			// When the overlay fade ends, OnTweenFinished commits the new texture and types the
			// waiting comment.
			this.tweenCharaOverlay.SetOnFinished(OnTweenFinished);

			if (options.showInitilalCharacter == true)
			{
				//キャラクターを初期生成する場合はデフォルトメッセージセット
				SetImage(defaultImage);
			}

			// Makes the first real image change after Init instant rather than a cross-fade.
			isNotUseFade = true;

			//コメント関連
			Transform transCommentsObject = this.transPanel.FindChild("Comments");
			this.commentsObject = transCommentsObject.gameObject;

			// コメントの入れ物を定義
			CommentObject obj = new CommentObject();

			// Both panels live under "Comment_0". The same CommentObject is passed to their
			// buttons, so click handlers get it as param.
			Transform transCommentBase = transCommentsObject.FindChild("Comment_0");
			obj.goCommentBase = transCommentBase.gameObject;

			// 通常コメントパネル定義
			obj.normal = InitCompoment(transCommentBase.FindChild("Panel"), obj, false);

			// リンクコメントパネル定義
			obj.linked = InitCompoment(transCommentBase.FindChild("LinkedPanel"), obj, true);

			// The normal panel is current until SetInfo meets an info with a link target.
			obj.current = obj.normal;
			commentObject = obj;

			typewriterEffect = commentObject.current.typewriterEffect;

			Close();

			commentChangeTime = 0;

		}

		/// <summary>
		/// Returns null when tPanel is missing. The linked panel's press and release swap its
		/// sprite, while the normal panel's press only finishes typing.
		/// </summary>
		CommentComponent InitCompoment(Transform tPanel, CommentObject obj, bool isLinked)
		{
			CommentComponent comp = null;

			if (tPanel != null)
			{
				comp = new CommentComponent();
				comp.goComment = tPanel.gameObject;
				GameObject goLabel = tPanel.FindChild("Label").gameObject;
				comp.lblMessage = goLabel.GetComponent<UILabel>();
				comp.typewriterEffect = goLabel.GetComponent<TypewriterEffect>();
				comp.tweenComment = tPanel.gameObject.GetComponent<TweenAlpha>();
				
				SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(comp.goComment, OnClickComment, obj);
				btn.useDisableColor = false;
				btn.clickAction = SimpleButtonBase.ClickAction.None;
				if (isLinked == true)
				{
					btn.SetPressCallback(OnPressButton);
					btn.SetReleaseCallback(OnReleaseButton);
				}
				else
				{
					btn.SetPressCallback(OnCharacterPress);
				}

				Transform tIcon = tPanel.FindChild("Icon");

				if (tIcon != null)
				{
					comp.lblIcon = tIcon.FindChild("Label").gameObject.GetComponent<UILabel>();
					comp.sprIcon = tIcon.gameObject.GetComponent<UISprite>();
				}
			}

			return comp;
		}
		
		void OnCharacterPress(object param)
		{
			CommentEffectForceFinish();
		}

		/// <summary>
		/// Unlike OnClickMask, this does not finish the typing when it runs the callback.
		/// </summary>
		void OnClickCharacter(object param)
		{
			if (options.tapProgress == true)
			{
				ShowNextMessage();
			}
			else if (callback != null)
			{
				callback();
			}
		}

		List<string> SplitComment(string comment)
		{
			// The verbatim string splits on the two characters backslash and f, not a form feed,
			// and empty pages are dropped. Example: "A\fB" gives ["A", "B"].
			return new List<string>(comment.Split(new string[] {@"\f"}, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// With nothing left anywhere and a finish callback set, it stops auto-advance and calls
		/// the callback. Otherwise it shows the next page, or the next proxy entry when no pages
		/// remain.
		/// </summary>
		void SetNextMessage(bool isFirst = false)
		{
			if ((SingletonMono<NaviProxy>.instance.GetCurrentNaviCount() == 0) && (commentList == null) && (finishCallback != null))
			{
				commentChangeTime = 0;
				finishCallback();
			}
			else
			{
				if (isFirst == true)
				{
					isNotUseFade = true;
				}

				// 次のコメントを作成して表示するか
				if (commentList == null)
				{
					// SetInfo refills commentList and shows its first page. The RemoveAt below
					// then drops that shown page.
					NaviProxy.Info info = SingletonMono<NaviProxy>.instance.GetCurrentNavi(options.loop == false);

					SetInfo(info);
				}
				else
				{
					var comment = commentList[0];

					SetCommentWithTypeWriter(comment);
				}

				// Example: pages ["A", "B"] from SetInfo. "A" is shown and removed, leaving ["B"].
				// The next call shows "B" and sets the list to null.
				commentList.RemoveAt(0);
				if (commentList.Count == 0)
				{
					commentList = null;
				}

				// MaxValue holds the auto-advance until OnTypewriterFinished swaps in a real
				// deadline.
				commentChangeTime = options.autoProgress == true ? Int64.MaxValue : 0;

				if ((options.autoOpen == true) && (commentsObject.activeSelf == false))
				{
					Open();
				}
			}
		}

		/// <summary>
		/// Nothing advances while a portrait cross-fade is still running. Update keeps retrying
		/// each frame while the deadline has passed.
		/// </summary>
		void ShowNextMessage()
		{
			if (goCharaOverlay.activeSelf == true)
			{
				return;
			}

			SetNextMessage();
		}

		void ForwardTo(ConfigForwardToType forwardTo)
		{
			GameObject goNowScene = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();

			// Every case assumes the current scene has a SceneHome component.
			SceneHome sceneHome = goNowScene.GetComponent<SceneHome>();
			switch (forwardTo)
			{
				case ConfigForwardToType.INVENTORY:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.Inventory);
				}
				break;
				case ConfigForwardToType.ACHIEVEMENT:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.Achievement);
				}
				break;
				case ConfigForwardToType.LEAGUE:
				{
					SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
					sceneHome.GotoScene(SceneManager.SceneName.MatchTop);
				}
				break;
				case ConfigForwardToType.EXHIBITION:
				{
					SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Exhibition;
					sceneHome.GotoScene(SceneManager.SceneName.MatchTop);
				}
				break;
				case ConfigForwardToType.EVENT:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.EventList);
				}
				break;
				case ConfigForwardToType.PLAYER_TRAINING:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.PlayerTraining);	
				}
				break;
				case ConfigForwardToType.PLAYER_EVOLUSION:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.PlayerEvolution);
				}
				break;
				case ConfigForwardToType.PLAYER_SEAL:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.PlayerRebirth);
				}
				break;
				case ConfigForwardToType.PLAYER_TERMSHIP:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.TransferMain);
				}
				break;
				case ConfigForwardToType.TEAM_DECK:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.TeamDeck);
				}
				break;
				case ConfigForwardToType.HEAD_COACH:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.KadaiHeadCoach);
				}
				break;
				case ConfigForwardToType.TEAM_LIST:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.HeadCoachList);
				}
				break;
				case ConfigForwardToType.PLAYER_LIST:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.KadaiPlayer);
				}
				break;
				case ConfigForwardToType.SHOP_GACHA:
				{
					sceneHome.GotoShopGachaScene();
				}
				break;
				case ConfigForwardToType.COIN_TOP:
				{
					sceneHome.ChangeScene(SceneManager.SceneName.ShopCoin);
				}
				break;
				case ConfigForwardToType.POINT_EXCHANGE_TOP:
				{
					sceneHome.GotoPointExchangeScene();
				}
				break;
				// Any target without a case only logs an error and does not navigate.
				default:
				{
					DebugUtils.LogError("not defined destination:" + forwardTo);
				}
				break;
			}
		}

		/// <summary>
		/// param is the CommentObject given to the button in InitCompoment.
		/// </summary>
		void OnClickComment(object param)
		{
			CommentObject obj = param as CommentObject;

			if (obj.info.forwardTo != ConfigForwardToType.NONE)
			{
				ForwardTo(obj.info.forwardTo);
			}
			else
			{
				OnClickMask(param);
			}
		}

		/// <summary>
		/// Without tapProgress, the callback runs before typing is forced to finish.
		/// </summary>
		void OnClickMask(object param)
		{
			if (options.tapProgress == true)
			{
				ShowNextMessage();
			}
			else
			{
				//コールバックあれば最初に動かす
				if(callback != null)
				{
					callback();
				}
				CommentEffectForceFinish();
			}
		}

		/// <summary>
		/// Returns false, with nothing changed, when the texture cannot be loaded. Returns true
		/// when the image is already current, which also clears isNotUseFade. Otherwise it switches
		/// directly when there is no texture yet or a fade is suppressed, and in all other cases
		/// cross-fades through the overlay.
		/// </summary>
		public bool SetImage(string imageType, out bool isFade)
		{
			isFade = false;

			if (currentImage == imageType)
			{
				isNotUseFade = false;
				return true;
			}

			// Example: imageType "default/info_1" loads
			// "Init/NavigatorChara/512x512/default/info_1.png".
			Texture2D tex = Torravan.BundleResource.Load<Texture2D>(String.Format(ImagePath, imageType));

			if (tex == null)
			{
				return false;
			}

			// An unfinished cross-fade is completed first, so its texture becomes the base before
			// the new fade starts.
			if (goCharaOverlay.activeSelf == true)
			{
				TweenFinalize();
			}

			if ((texChara.mainTexture == null) || ((isNotUseFade == true)))
			{
				isNotUseFade = false;

				texChara.mainTexture = tex;
				charaTexObject.SetActive(true);
				goCharaOverlay.SetActive(false);

			}
			else
			{
				// The character button stays disabled during the fade. Update re-enables it once
				// isCrossFadeFinished is consumed.
				goCharaOverlay.SetActive(true);
				btnCharaTex.SetEnable(false, false);
				texCharaOverlay.mainTexture = tex;
				tweenCharaOverlay.ResetToBeginning();
				tweenCharaOverlay.PlayForward();

				tweenChara.ResetToBeginning();
				tweenChara.PlayForward();

				isFade = true;
			}

			currentImage = imageType;

			return true;
		}

		/// <summary>
		/// Chooses the panel, resets its fade and alpha, may change the portrait, then types the
		/// first page. Typing is deferred when the portrait cross-fades.
		/// </summary>
		void SetInfo(NaviProxy.Info info)
		{
			var obj = commentObject;
			commentList = SplitComment(info.comment);

			// A link target uses the linked panel only when the prefab has one. Otherwise the
			// message falls back to the normal panel.
			if (info.forwardTo != ConfigForwardToType.NONE && obj.linked != null)
			{
				obj.current = obj.linked;

				obj.normal.goComment.SetActive(false);
				obj.linked.goComment.SetActive(true);

				if (iconInfo.ContainsKey(info.forwardTo))
				{
					IconInfo iconInfo = MenuNavi.iconInfo[info.forwardTo];
					obj.linked.lblIcon.text = SingletonMono<LocalizationProxy>.instance.GetKey(iconInfo.textKey);
					obj.linked.sprIcon.spriteName = iconInfo.sprite;

					// Targets that have an icon are always clickable, whatever the collider flag
					// says.
					obj.current.goComment.GetComponent<BoxCollider>().enabled = true;
				}
				else
				{
					obj.current.goComment.GetComponent<BoxCollider>().enabled = _collisionCommentEnabled;
				}
			}
			else
			{
				obj.current = obj.normal;

				obj.normal.goComment.SetActive(true);
				if (obj.linked != null)
				{
					obj.linked.goComment.SetActive(false);
				}

				obj.current.goComment.GetComponent<BoxCollider>().enabled = _collisionCommentEnabled;
			}

			// Undoes any earlier Close(float) fade so the new message is fully visible.
			tweenComment = obj.current.tweenComment;
			tweenComment.ResetToBeginning();
			tweenComment.enabled = false;

			obj.current.goComment.GetComponent<UISprite>().alpha = 1;

			typewriterEffect = obj.current.typewriterEffect;

			bool isFade = false;

			bool isFade2 = false;

			if (info.image != null && info.action != null)
			{
				// Tries a season-specific portrait first. Example: image "a", season "s", action
				// "b" tries "a/s/b", then "a/b" if that texture is missing.
				if (!string.IsNullOrEmpty(SingletonMono<NaviProxy>.instance.currentSeason))
				{
					isFade2 = SetImage(info.image + "/" + SingletonMono<NaviProxy>.instance.currentSeason + "/" + info.action, out isFade);
				}

				if (!isFade2)
				{
					SetImage(info.image + "/" + info.action, out isFade);
				}
			}

			// Guarantees at least one page, so commentList[0] below and in SetNextMessage always
			// exists.
			if (commentList.Count == 0)
			{
				commentList.Add("TEMPORARY TEXT");
			}

			commentObject.comment = commentList[0];
			// During a cross-fade the panel shows empty text. OnTweenFinished later types
			// commentObject.comment.
			if (isFade == true)
			{
				SetCommentWithTypeWriter(string.Empty);
			}
			else
			{
				SetCommentWithTypeWriter(commentList[0]);
			}

			obj.info = info;
		}

		/// <summary>
		/// Restarts the typewriter on new text. Non-empty text is wrapped in the NGUI colour tag
		/// [141414]…[-], and the length is measured after line wrapping so Update can tell when
		/// typing ends.
		/// </summary>
		void SetCommentWithTypeWriter(string text)
		{
			typewriterEffect.enabled = false;

			if (string.IsNullOrEmpty(text))
			{
				text = string.Empty;
			}
			else
			{
				text = "[141414]" + text + "[-]";
			}
			commentFull = text.ReplaceLineFeed();
			commentObject.current.lblMessage.SetLineEndWrapText(commentFull);
			commentFullLength = commentObject.current.lblMessage.text.Length;
			typewriterEffect.enabled = true;

			typewriterEffect.ResetToBeginning();
		}

		/// <summary>
		/// Ends the character fade at full alpha and moves the overlay's texture onto the base
		/// texture.
		/// </summary>
		void TweenFinalize()
		{
			tweenChara.ResetToBeginning();
			tweenChara.enabled = false;
			texChara.alpha = 1;

			texChara.mainTexture = texCharaOverlay.mainTexture;
		}

		void OnTweenFinished()
		{
			TweenFinalize();

			SetCommentWithTypeWriter(commentObject.comment);

			isCrossFadeFinished = true;
		}

		/// <summary>
		/// Only acts when auto-advance is armed. It replaces the armed value with the current time
		/// plus AUTO_NEXT_TIME, so the page moves on that long after typing ends.
		/// </summary>
		void OnTypewriterFinished()
		{
			if (commentChangeTime != 0)
			{
				commentChangeTime = HttpSendRequest.GetCurrentTime() + AUTO_NEXT_TIME;
			}
		}

		void OnReleaseButton(object param)
		{
			CommentObject obj = param as CommentObject;

			obj.linked.goComment.GetComponent<UISprite>().spriteName = "Navigator_NaviPanel02";
		}

		/// <summary>
		/// Shows the pressed sprite of the linked panel and finishes typing. OnReleaseButton
		/// restores the normal sprite.
		/// </summary>
		void OnPressButton(object param)
		{
			CommentObject obj = param as CommentObject;

			obj.linked.goComment.GetComponent<UISprite>().spriteName = "Navigator_NaviPanel02_2";

			OnCharacterPress(param);
		}
		void Update()
		{
			// Treats typing as finished once the label holds as many characters as the full text.
			if (typewriterEffect.isActive &&
				commentObject.current.lblMessage.text.Length >= commentFullLength)
			{
				typewriterEffect.enabled = false;
				OnTypewriterFinished();
			}

			if (commentChangeTime != 0)
			{
				// Example: typing ends at time T, so commentChangeTime becomes T+5000 and the
				// first Update after that calls ShowNextMessage.
				if (commentChangeTime < HttpSendRequest.GetCurrentTime())
				{
					ShowNextMessage();
				}
			}

			// Clears the overlay one frame after the tween callback and restores the character
			// collider from collisionCharEnabled.
			if (isCrossFadeFinished)
			{
				isCrossFadeFinished = false;
				texCharaOverlay.mainTexture = null;
				goCharaOverlay.SetActive(false);
				btnCharaTex.SetEnable(collisionCharEnabled, false);
			}
		}

		/// <summary>
		/// A navigator hidden by Create or another deactivation and then shown again restarts
		/// typing from the beginning if it was mid-typing.
		/// </summary>
		void OnEnable()
		{
			if ((typewriterEffect != null) && (typewriterEffect.isActive == true))
			{
				SetCommentWithTypeWriter(commentFull);
			}
		}
		/// <summary>
		/// Pops this navigator from the stack, then re-activates the new top and makes it instance
		/// again.
		/// </summary>
		void OnDestroy()
		{
			MenuNavi.instanceList.Remove(this);
			if (MenuNavi.instanceList.Count > 0)
			{
				MenuNavi.instance = MenuNavi.instanceList[MenuNavi.instanceList.Count - 1];

				MenuNavi.instance.gameObject.SetActive(true);
			}
		}
		#endregion
	}
}
