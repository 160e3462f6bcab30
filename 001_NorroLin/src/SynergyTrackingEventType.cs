/// <summary>
/// Every member has an explicit code, so member order does not matter, but changing a number turns
/// it into a different event. No member equals 0, so default(SynergyTrackingEventType) matches no
/// name here.
/// </summary>
public enum SynergyTrackingEventType
{
	/// <summary>
	/// -1 lies below every code block and marks an event with no type.
	/// </summary>
	EVT_UNDEFINED		= -1,
	/// <summary>
	/// The 10000 block holds app start and session start events. Codes 10006 to 10008 are not
	/// assigned here.
	/// </summary>
	EVT_APPSTART_NORMALLY	= 10000, // 通常起動時
	EVT_APPSTART_FROMPUSH	= 10001, // プッシュから起動時
	EVT_APPSTART_AFTERINSTALL	= 10002, // インストール後に起動時
	EVT_APPSTART_AFTERUPGRADE	= 10003, // アップグレード後に起動時
	EVT_APP_SESSION_START		= 10004, // アプリケーションのセッション開始
	EVT_APP_SESSION_TIME		= 10005, // アプリケーションのセッションの時間
	EVT_APPSTART_FROM_URL		= 10009, // URL 経由で起動時
	EVT_APP_ENTER_FOREGROUND_FROM_URL		= 10010, // ★ URL経由でフォアグラウンド復帰時

	/// <summary>
	/// The 20000 block holds app end, interruption and session end events. It also holds
	/// push-notification codes that lack the EVT_ prefix.
	/// </summary>
	EVT_APPEND_NORMALLY	= 20000, // アプリケーションの通常終了
	EVT_APPEND_ABNORMALLY	= 20001, // アプリケーションの異常終了
	EVT_APP_INTERRUPTED		= 20002, // アプリケーションが中断された
	EVT_APP_SESSION_END		= 20003, // アプリケーションのセッション終了
	EVT_APP_ENTER_FOREGROUND_FROM_EBISU	= 20004, // エビスのUIから復帰する時(非SDK化)　※0008未実装のため、未使用
	EVT_APP_SESSION_START_EMBED	= 20005, // アプリ組み込み型においてのセッション開始

	EVT_EMBED_OTD_UPGRADE		  = 20006, // 組み込みOTDのセッションデータをブレンドOTDにアップグレード。

	/// <summary>
	/// Codes 20007 and 20010 are skipped. The push codes sit in the 20000 block despite their
	/// different prefix.
	/// </summary>
	PN_PROMPT_OS                                = 20008, // プッシュ通知許諾
	PN_TRACKING                                 = 20009, // プッシュ通知トラッキング

	PN_PASS_FAIL                                = 20011, // プッシュパスファイル

	/// <summary>
	/// The 30000 block holds purchase, cross-promotion, UI and gameplay progression events. Codes
	/// 30003 and 30016 are unassigned.
	/// </summary>
	EVT_OPT_FULL_PURCHASE	  = 30000, // フル版が購入された。
	EVT_MOREGAMES_ENTER		  = 30001, // mg.HTMLが表示されている。 City Builder 2 のみ表示
	EVT_MOREGAMES_CLICKTHROUGH	= 30002, // mg.HTMLで個別のゲームのスポット枠が選択された。 City Builder 2 のみ表示
	/***** UIトラッキング *****/
	EVT_MOREGAMES_GAMESELECT = 30004, // mg.HTMLでゲームが選択された。
	EVT_MOREGAMES_CATEGORYSELECT		= 30005, // mg.HTMLでカテゴリーが選択された。
	/*Overlay*/
	/*Featured Banner*/
	EVT_MOREGAMES_OVERLAY_APPEARS		 = 30006, // Overlayが表示された。
	EVT_MOREGAMES_OVERLAY_BUYCLICK		 = 30007, // Overlayの立ち上げたマーケットBuy/Openボタンがクリックされた。
	EVT_ENTER_FULL_GAME_OVERVIEW_SCREEN	 = 30008, // フル版オーバービュー画面立ち上げ
	EVT_LITE_ED_GAME_DEMO_START			 = 30009, // ライト版ゲームが立ち上げた。
	EVT_LITE_ED_GAME_DEMO_END			 = 30010, // ライト版からのゲーム終了。
	EVT_MAINMENU_BANNER_CLICK			 = 30011, // MainMenu画面下部にあるCross Promotionのバナー(小)がクリックされた。
	EVT_MAINMENU_TICKER_CLICK			 = 30012, // MainMenu画面下部にあるCross Promotionのティッカーがクリックされた。
	EVT_INSTORE_BANNER_CLICK			 = 30013, // 各画面にあるCross Promotionのバナー(小)がクリックされた。
	EVT_INSTORE_TICKER_CLICK			 = 30014, // 各画面にあるCross Promotionのティッカーがクリックされた。
	EVT_FEATURED_BANNER_CLICK			 = 30015, // フル版に表示されているFeaturedのバナーがクリックされた。
	/*Side Banner or "All Games" Button*/
	EVT_MOREGAMES_CLICKTHROUGH_FEATURED	   = 30017, // mg.HTMLでFeaturedの枠にある個別のゲームのスポット枠が選択された。
	EVT_MOREGAMES_CLICKTHROUGH_SIDEBANNER  = 30018, // mg.HTMLでSide Bannerの枠にある個別のゲームのスポット枠が選択された。
	EVT_IPAD_UPSELL_MESSAGE_DISPLAYED      = 30019, // iPad上のフル版のアプリで、$1.99へのアップセリング広告が表示されたとき
	EVT_IPAD_UPSELL_MESSAGE_NOTHANKS_CLICKED    = 30020, // iPad上のフル版のアプリで、$1.99へのアップセリング広告で、「No Thanks」ボタンを押したとき
	EVT_IPAD_UPSELL_MESSAGE_OK_CLICKED          = 30021, // iPad上のフル版のアプリで、$1.99へのアップセリング広告で、「OK」ボタンを押して、ストアに飛んだとき
	EVT_IPAD_UPSELL_MESSAGE_LATER_CLICKED       = 30022, // iPad上のフル版のアプリで、$1.99へのアップセリング広告で、「Later」ボタンを押したとき
	EVT_UPSELL_VIDEO_CLICKED                    = 30023, // フル版・ビデオ

	/*ゲームの使用状況*/
	EVT_USER_TRACKING_OPTOUT  = 30024, // ユーザがOpt Outが選択された。

	/// <summary>
	/// Codes 30025 to 30042 run without gaps: single-player events come first, and multiplayer
	/// starts at 30038.
	/// </summary>
	EVT_GAMEPLAY_PROGRESSION_SPGAME_START=30025,				// ユーザがプレイを開始
	EVT_GAMEPLAY_PROGRESSION_SPGAME_RESTART=30026,			// ユーザのリトライ
	EVT_GAMEPLAY_PROGRESSION_SPGAME_SAVE=30027,				// ユーザがセーブ
	EVT_GAMEPLAY_PROGRESSION_SPGAME_CONTINUE=30028,			// ユーザがセーブデータからプレイを再開
	EVT_GAMEPLAY_PROGRESSION_SPGAME_QUIT=30029,				// ユーザの終了/取りやめ
	EVT_GAMEPLAY_PROGRESSION_SPGAME_COMPLETE=30030,			// ユーザがゲームをコンプリートした（クリアデータを消去しない設定の場合）
	EVT_GAMEPLAY_PROGRESSION_SPGAME_TIME_SPENT=30031,			// プレイ時間を記録
	EVT_GAMEPLAY_PROGRESSION_SPGAME_SCORE=30032,				// ユーザのスコアを記録
	EVT_GAMEPLAY_PROGRESSION_TUTORIAL_SKIP=30033,                         // チュートリアルをスキップした
	EVT_GAMEPLAY_PROGRESSION_TUTORIAL_COMPLETE=30034,                     // チュートリアルが完了した
	EVT_GAMEPLAY_PROGRESSION_CUTSCENE_SKIP=30035,                         // カットシーンをスキップした
	EVT_GAMEPLAY_PROGRESSION_CONTROLSCHEME_USED=30036,                    // プレイヤが自分で操作方法を変更した
	EVT_GAMEPLAY_PROGRESSION_CHARACTER=30037,                             // ユーザがキャラクターを取得した
	EVT_GAMEPLAY_PROGRESSION_MPGAME_START=30038,                          // ユーザがMPゲームを開始
	EVT_GAMEPLAY_PROGRESSION_MPGAME_QUIT=30039,                           // ユーザがMPゲームを中断
	EVT_GAMEPLAY_PROGRESSION_MPGAME_DISCONNECT=30040,                     // MPゲームがユーザの操作でなく中断した
	EVT_GAMEPLAY_PROGRESSION_MPGAME_COMPLETE=30041,                       // ユーザがMPゲームをコンプリートした（クリアデータを消去しない設定の場合）
	EVT_GAMEPLAY_PROGRESSION_MPGAME_TIME_SPENT=30042,                     // MPゲームのプレイ時間を記録

	/*バックグラウンド時の状態*/
	EVT_MULTITASKING_USER_APP_MINIMIZED = 30043,	// ユーザがゲームをバックグラウンドに遷移
	/// <summary>
	/// Codes 30043 to 30045 continue the 30000 numbering even though they cover background and
	/// tutorial transitions.
	/// </summary>
	EVT_MULTITASKING_USER_APP_RESUMED = 30044,	// ユーザがゲームをフォアグラウンドに遷移

	/*チュートリアルの状態*/
	EVT_MULTITASKING_USER_START_TUTORIAL = 30045,	// ユーザがゲーム画面からアプリ解説ページに遷移

	/***** ミキサ 機械学習 *****/
	EVT_MTXVIEW_ENTER   = 40000, // MTXストアを開いた。
	/// <summary>
	/// The 40000 block of store and credit events starts on the line above and runs to 40032
	/// without gaps.
	/// </summary>
	EVT_MTXVIEW_GAMECATEGORY	= 40001, // MTXストアでゲームカテゴリが選択された。
	EVT_MTXVIEW_ITEMSELECT		= 40002, // MTXストアでアイテムが選択された。
	/// <summary>
	/// Codes 40003 and 40006 share a description but are distinct values. Merging them would change
	/// the reported code for one of them.
	/// </summary>
	EVT_MTXVIEW_ITEMPURCHASE	= 40003, // MTXストアでアイテムが購入された。
	EVT_MTXVIEW_ENTER_FROMCTX	= 40004, // ゲーム中のボタン操作でストアが開かれた。
	EVT_MTXVIEW_FREEITEM_DOWNLOADED		= 40005, // タグ広告で起動されたMTXストアで無料アイテムがダウンロードされた。
	EVT_MTXVIEW_ITEM_PURCHASED			= 40006, // MTXストアでアイテムが購入された。
	EVT_IAC_MTX_ITEM_USED		= 40007, // ゲーム内でアイテムを使用した
	EVT_MTXVIEW_ITEM_PURCHASED_REFERRERDATA	= 40008, // アイテムが購入された（ログ保存のみ）
	EVT_MTXVIEW_ITEMPURCHASE_SLOTDATA = 40009, // MTXストアでアイテムが購入された（groupCodeとslotCode情報も記録）
	EVT_MTXVIEW_ITEDISPLAYED          = 40010, // MTXストアで各アイテムが一定時間表示され続けた時
	EVT_IGE_FREE_CREDITS_EARNED = 40011, // 無料クレジットを獲得した
	EVT_IGE_PAID_CREDITS_EARNED = 40012, // 有料クレジットを獲得した
	EVT_IGE_GIFT_RECEIVED       = 40013, // ギフト（無料クレジット）を受け取った
	EVT_IGE_GIFT_SENT           = 40014, // ギフト（無料クレジット）を送った
	EVT_IGE_FREE_CREDITS_ITEMS_CLICK = 40015, // 無料で獲得できるクレジット一覧に表示されたコンテンツをクリックした
	EVT_IGE_PAID_CREDITS_ITEMS_CLICK = 40016, // 有料で購入できるクレジット一覧に表示されたコンテンツをクリックした
	EVT_IGE_STORE_VISIT              = 40017, // ストア（購入画面）に来た
	EVT_IGE_PAID_CREDITS_PURCHASE_REVENUE = 40018, // 有料クレジットを購入し、誰が収益を発生させたかの判断に利用 City Builder 2 のみ対応
	EVT_IGE_PAID_CREDITS_PURCHASE_LEVEL   = 40019, // 有料クレジットを購入し、どのレベルが収益を発生させたかの判断に利用 City Builder 2 のみ対応
	EVT_IGE_FREE_CREDITS_PURCHASE_REVENUE = 40020, // 無料クレジットを購入し、誰が収益を発生させたかの判断に利用 City Builder 2 のみ対応
	EVT_IGE_FREE_CREDITS_PURCHASE_LEVEL   = 40021, // 無料クレジットを購入し、どのレベルが収益を発生させたかの判断に利用 City Builder 2 のみ対応
	EVT_IGE_GAME_START_CASH_DETAIL        = 40022, // どんなクレジットを何円で獲得できるかの情報（IGE製品のみ対象）
	EVT_OFFERWALL_ITEM_REDEEMED_STORE_EAL = 40023, // オファーウォールでのサードパーティの広告に初めてユーザがサインアップしたときに発行されます。オファーウォール情報を参考に、 City Builder 2 のみ対応
	EVT_OFFERWALL_ITEM_REDEEMED_USER_LEVEL_EAL = 40024, //オファーウォールでのサードパーティの広告に初めてサインアップしたユーザーが何人いるかを知る。 City Builder 2 のみ対応
	EVT_OFFERWALL_ITEM_CLICK_EAL          = 40025, // オファーウォールでのサードパーティの広告に登録するクリック数を記録。 City Builder 2 のみ対応
	EVT_OFFERWALL_STORE_VISIT_EAL         = 40026, // オファーウォールでのサードパーティの広告にアクセス。 City Builder 2 のみ対応
	EVT_INGAME_AD_CLICK                   = 40027, // 広告のプロモーションクリック数を記録し、オベーションやゲームプレイの収益化を生成。

	EVT_INGAME_LEVEL_FREE_CREDITS_COUNT  = 40028, // 有料クレジットを購入する誰にメッセージを送るかを振り分ける City Builder 2 のみ対応
	EVT_INGAME_LEVEL_PAID_CREDITS_COUNT  = 40029, // 無料クレジットを受け取る誰にメッセージを送るかを振り分ける City Builder 2 のみ対応

	EVT_USER_LEVEL_MTX_ITEM_PURCHASED    = 40030, // ユーザーが購入したアイテムを記録。 City Builder 2 のみ対応
	EVT_IGE_GAME_START_FREE_CREDIT       = 40031, // Referrer Data に渡ってくるフリークレジットの量を記録。ミキサ上にも表示ができるように City Builder 2 のみ対応
	EVT_IGE_GAME_START_PAID_CREDIT       = 40032, // Referrer Data に渡ってくるペイドクレジットの量を記録。ミキサ上にも表示ができるように City Builder 2 のみ対応

	/***** エンゲージメント関連 *****/
	EVT_INGAME_EMAIL_OPEN         = 50001, // 受信箱、下書きがクリックされて、メール原稿潤編集機能が起動された。
	/// <summary>
	/// The 50000 block starts at 50001 on the line above, not at 50000, and runs to 50018 without
	/// gaps.
	/// </summary>
	EVT_INGAME_EMAIL_SEND         = 50002, // ゲーム内で新規メール原稿が作成され、受信箱に保存された。
	EVT_INGAME_EMAIL_RECEIEVE     = 50003, // ゲーム内で作成された新規メール原稿が送信された。
	EVT_MEDIAPICKER_OPEN          = 50004, // メディアピッカーが開かれた。
	EVT_ACCESS_BT_MENU            = 50005, // BluetoothSyncMenu の Accessed
	EVT_BEGIN_BT_SESSION          = 50006, // BluetoothSyncMenu の BeginTransfer
	EVT_COMPLETE_BT_SESSION       = 50007, // BluetoothSyncMenu の TransferComplete
	EVT_ACCESS_WIFI_MENU          = 50008, // WifiSyncMenu の Accessed
	EVT_BEGIN_WIFI_SESSION        = 50009, // WifiSyncMenu の BeginTransfer
	EVT_COMPLETE_WIFI_SESSION     = 50010, // WifiSyncMenu の TransferComplete
	EVT_USR_ISSUE_PUSH_NOTIFICATION_CHALLENGE = 50011, // プッシュ通知設定Challenge
	EVT_LANGUAGE_SELECTED         = 50012,	// 言語を選択した

	/*遷移履歴トラッキング*/
	EVT_MENU_PROGRESSION_MAINMENU_SELECTED=50013,		// ユーザがメインメニューを選択
	EVT_MENU_PROGRESSION_MAINMENU_SUBMENU_SELECTED=50014,	// ユーザがメインメニューのサブメニューを選択
	EVT_MENU_PROGRESSION_GAMEMENU_SELECTED=50015,		// ユーザがゲームメニューを選択
	EVT_MENU_PROGRESSION_GAMEMENU_SUBMENU_SELECTED=50016,	// ユーザがゲームメニューのサブメニューを選択

	EVT_DEVICE_ORIENTATION_CHANGED = 50017,	// デバイスの向きがユーザによって変更された
	EVT_ERROR_BLUETOOTH_WIFI_BOTH_ACTIVE = 50018,	// OSがエラーを起こして、BlueoothとWifiのDSが両方startした。

	/// <summary>
	/// The 60000 block holds screen access and funnel events, numbered 60001 to 60009.
	/// </summary>
	EVT_ACCESS_INGAME_SCREEN				= 60001,	// ゲームへのアクセス
	EVT_LEAVE_INGAME_SCREEN					= 60002,	// ゲームと離れる(ゲームからの読み込みページ遷移)
	EVT_USER_GAMEPLAY_FUNNEL_EAL          = 60003, // ユーザーがゲームをプレイしている
	EVT_USER_TUTORIAL_FUNNEL_EAL          = 60004, // ユーザーがチュートリアルを実行している
	EVT_USER_TRANSACTION_FUNNEL           = 60005, // ユーザーがどのポイントでトランザクションモデルを離れるかを特定する為。 City Builder 2 のみ対応
	EVT_USER_MESSAGING_FUNNEL             = 60006, // ユーザーがバイラルモデルにサインアップするかどうか。 City Builder 2 のみ対応
	EVT_USER_SIGNUP_FUNNEL                = 60007, // ユーザーがバイラルモデルにサインアップするかどうか。 City Builder 2 のみ対応

	EVT_USER_GAME_LOAD_FUNNEL			  = 60008,	//ユーザーがゲームのダウンロードページをロード中
	EVT_USER_GAME_DOWNLOAD_FUNNEL		  = 60009,	//ユーザーがゲームをダウンロード中
	/***** システム *****/
	EVT_EVENTS_PURGED					= 70000, // 貯まり過ぎたトラッキング保留イベントを削除した。

	/***** ゲーム進行 *****/
	EVT_GP_LEVEL_PROMOTION              = 70005,   // ユーザー完結した
	EVT_GP_LEVEL_PROMOTION_GAMEPLAY_TIME_TOTAL_EAL = 70006, // ステージ毎に完了したプレイの時間。 City Builder 2 のみ対応
	EVT_GP_ACHIEVEMENTS_CHECKPOINTS_EAL  = 70007, // ユーザー達成の回数。 City Builder 2 のみ対応
	EVT_GP_XPGAIN_EVENT_EAL             = 70008, // ユーザーが完了したタスク City Builder 2 のみ対応
	EVT_GP_EVENT_USER_EAL               = 70009, // ゲームを開始したユーザー数。 City Builder 2 のみ対応
	EVT_GP_APP_START_USER_LEVEL_EAL     = 70010, // ユーザ待機時に完了したタスクの記録。EVT_GP_EVENT_USER_EALと一緒に使用する。 City Builder 2 のみ対応

	/***** ソーシャル *****/
	EVT_NBR_FRIENDS				= 70016, // ソーシャルフレンドの数が変わった。

	/***** ミニゲーム *****/
	ACHIEVEMENT_OR_QUEST_STARTED = 70030, // ミニゲームを開始した。

	/// <summary>
	/// The 80000 block holds sign-on and social UI events. It starts at 80026, leaves 80027 to
	/// 80031 unassigned, then runs 80032 to 80060 without gaps.
	/// </summary>
	EVT_FB_SIGNON= 80026, //ユーザーがFacebookのサインオン、つまりFacebookアイコンをクリックして、Facebook注意サインアップ/ログインをクリックした場合)

	EVT_EBISU_EMAIL_PROMPT= 80032, //Ebisuエマールプロンプトの中に、「移動するにはこちらからサインアップしてください」「画面を見る」のプロンプトが現れた時
	EVT_EBISU_PROMPT_INPUT= 80033, //Ebisu容認合意ボタンをクリックしました
	EVT_EBISU_REGISTRATION_FUNNEL= 80034, //Ebisu登録手順からサインアップを選択した場合、ユーザーはファンネルに入る
	EVT_EBISU_OPTIONAL_REGISTRATION_FIELDS= 80035, //「地域」または「時差」のフィールドに入力して、アカウントに追加した場合に送信された
	EVT_EBISU_REGISTRATION_ERROR= 80036, //様々なエラーの数
	EVT_EBISU_SIGNIN_FUNNEL= 80037, //ユーザーはEbisuログインメニューからサインインを選択
	EVT_EBISU_SIGNIN_ERROR= 80038, //キャプチャ入力エラーが表示された機会のカウント
	EVT_EBISU_USER_SIGNIN= 80039, //正常にサインインしたユーザーの数
	EVT_EBISU_USER_FRIENDS_COUNT= 80040, //ソーシャルフレンドの数
	EVT_EBISU_ENTER_EBISUUI= 80041, //ユーザーがEbisuUIに入ったときのカウント
	EVT_EBISU_FRIENDS_VISIT= 80042, //フレンド一覧画面にアクセスしたカウント
	EVT_EBISU_FRIEND_SEARCH= 80043, //ユーザーが友達を検索した数
	EVT_EBISU_FRIEND_INVITE_SENT= 80044, //ユーザーが送信した友だち招待の数
	EVT_EBISU_FRIEND_INVITE_ACCPTED= 80045, //他のユーザーが受け入れた友達招待の数
	EVT_EBISU_NEWSFEED_VISIT= 80046, //ユーザーがニュースフィードにアクセスした数
	EVT_EBISU_NEWSFEED_TILE_BUTTON_CLICK= 80047, //ニュースフィード上のユーザーがフレンドログにいいね！ボタンやコメントを追加したとき、
	EVT_EBISU_NEWSFEED_BANNER_CLICK= 80048, //ニュースフィードボードにユーザーがバナーアイコンをクリックしたとき、
	EVT_EBISU_NEWSFEED_UPDATES= 80049, //ニュースフィードのアイテム数
	EVT_EBISU_PROFILE_VISIT= 80050, //ユーザーがプロフィール画面にアクセスした数
	EVT_EBISU_LOGO_YES_CLICK= 80051, //Ebisu UIを表示させるもとになるロゴアイコンをユーザーがクリックしたとき
	EVT_EBISU_LOGO_NO_CLICK= 80052, //Ebisu UIを非表示にするための閉じるボタンをユーザーがクリックしたとき
	EVT_EBISU_RECOVER_PASSWORD_FUNNEL= 80053, //ユーザーがLogin>Forgot passwordを選択したとき、このユーザーは新しいパスワードを取得する為のファンネルに入った事になります
	EVT_EBISU_USER_SIGNOUT= 80054, //ユーザーのサインアウトした数を追跡する為のパラメーター
	EVT_EBISU_LOAD_FAIL= 80055, //Ebisu UIのロード失敗数を追跡するパラメーター
	EVT_EBISU_FRIEND_PROFILE_BANNER_CLICK= 80056, //ユーザーがフレンド上に表示されたバナーのアイコンをクリックしたとき
	EVT_EBISU_FRIEND_PROFILE_GAME_ICON_CLICK= 80057, //ユーザーのプロフィールスクリーン上に表示されたGameIconをクリックしたとき
	EVT_EBISU_FRIEND_INVITE_REJECTED= 80058, //フレンドの招待が拒否された数をカウント
	EVT_EBISU_PROFILE_BANNER_CLICK= 80059, //バナーアイコンをクリックしたとき
	EVT_EBISU_PROFILE_GAME_ICON_CLICK= 80060, //ユーザーのプロフィール上に表示されているGameIconをクリックしたとき

	/// <summary>
	/// Codes 80064 and 80066 skip 80061 to 80063 and 80065.
	/// </summary>
	EVT_GC_SIGNON= 80064, //ユーザーがgc-arenaの別々のアイコンをクリックした場合 ここでスポーツ指標が変わるべき
	EVT_GP_SIGNON= 80066, // ユーザーがgc-arenaの別々のアイコンをクリックした場合 ここでスポーツ指標が変わるべき

	/***** エラー *****/
	EVT_GAME_ERROR_CONNECTIVITY				= 90000, // 通信に関するエラー
	/// <summary>
	/// Errors occupy the 90000 block, and only 90000 and 90001 are defined.
	/// </summary>
	EVT_GAME_ERROR_GAMEPLAY					= 90001, // ユーザーのプレイの妨げとなるエラー
}
