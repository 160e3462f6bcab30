/*
 * Runs a two-slot carousel of GachaPlayerInfo panels over a gacha's reward list. Setup clears old
 * panels, shows the gacha background and builds the first panel in slot 0; that first build also
 * creates a MultipleBigPlayerWidget, whose swipes come back through SwipeBegan. Update is a state
 * machine: in Wait, the countdown or a buffered swipe builds the next panel in the other slot and
 * switches to Move. Move cross-fades the two panels' alpha, then destroys the old one and returns
 * to Nop. The reward being shown is tracked in options.gachaInfo.playerDispIndex, which each new
 * panel reads while it is built.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

public class GachaPlayerInfoCtrl : MonoBehaviour
{
	public class Options
	{
		public SceneShopGacha.GachaInfo gachaInfo;
        public System.Action playersLoaded;
	}

	public enum Mode
	{
		Nop = 0,
		Wait,
		Move
	}

	/// <summary>
	/// One carousel slot: the panel, its root object, the Panel transform that gets positioned, the
	/// start position, and the Header widget whose alpha fades.
	/// </summary>
	public struct PlayerInfo
	{
		public GachaPlayerInfo	gachaPlayerInfo;
		public GameObject		obj;
		public Transform		moveTrans;
		public Vector3			posOrg;
		public UIWidget			header;
	}

    /// <summary>
    /// X offset, in local units, given to a panel that enters from the side.
    /// </summary>
    private	const float		scroll_width = 960f;

    private const float		NEXT_COUNT   = 5.0f;//次のプレイヤー表示までの時間
    /// <summary>
    /// At 7 per second moveRate reaches 1 after about 0.14 s, so a cross-fade lasts about that
    /// long.
    /// </summary>
    private float			moveSpeed    = 7f;//戻り追従速度

	public	Options			options;
    public	PlayerInfo[]	playerInfoTbl;//0:現在表示中、1:次を用意してるプレイヤー表示

    /// <summary>
    /// Seconds left in Wait before the automatic advance.
    /// </summary>
    public	float			counter;
    /// <summary>
    /// nowIndex and nextIndex are slot numbers (0 or 1) into playerInfoTbl, not reward indexes.
    /// </summary>
    public	int				nowIndex;
    public	int				nextIndex;

    private	MultipleBigPlayerWidget		mbpw;//複数ガチャプレイヤー視認ウィジェット

    /// <summary>
    /// Invoked from MultipleBigLoadedComplete when the widget reports that its players are loaded.
    /// </summary>
    private	System.Action	playersLoaded;

    public	bool			bDoNotMove = false;//プレイヤー表示移動禁止フラグ

    public	Mode			mode;
    public	Vector3			movePos;//移動先座標
    public	float			moveRate;//移動率
    public	Vector3			ofsPos;//移動オフセット座標

    /// <summary>
    /// Set by SwipeBegan and cleared at the end of every Update, so a swipe is held for at most one
    /// frame.
    /// </summary>
    private	NGUIDetectSwipe.Direction	swipeDir;//直接入力バッファ

	public void Setup(Options _options)
	{
        playersLoaded = _options.playersLoaded;

        mode        = Mode.Nop;
        bDoNotMove  = false;
        options = _options;
        // The countdown starts full; it is reset the same way after each move.
        counter = NEXT_COUNT;



		// Panels left from an earlier Setup are destroyed before the table is replaced.
		GachaPlayerInfo[] children = transform.GetComponentsInChildren<GachaPlayerInfo>();
        foreach(GachaPlayerInfo child in children )
        {
            Destroy( child.gameObject );
        }

		// プレイヤー情報を最低数分格納する配列を生成.
		playerInfoTbl = new PlayerInfo[2]; //次プレイヤー用

		//背景設定
		if( !string.IsNullOrEmpty(options.gachaInfo.bgUrl))
		{
			// The background comes either from an asset bundle name derived from bgUrl or from a
			// texture that ImagePool fetches for that URL.
			if( GachaProxy.IsAssetBundleImageName(options.gachaInfo.bgUrl) == true )
			{
				var bgName = GachaProxy.GetAssetBundleImageName( options.gachaInfo.bgUrl );
				SingletonMono<Menu.MenuBG>.instance.ShowBackground( bgName, false );
			}
			else
			{
				var texture = SingletonMono<ImagePool>.instance.GetTexture( options.gachaInfo.bgUrl );
				SingletonMono<Menu.MenuBG>.instance.ShowBackground( texture, options.gachaInfo.bgUrl, false );
			}
		}

		//present
		nowIndex = 0;
        nextIndex = 0;

		for( int ix=0 ;ix<1 ; ix++ )
		{
			// Offset 0 keeps playerDispIndex as the caller set it and shows the panel fully opaque
			// at the origin.
			MakeGachaPlayerInfo(nowIndex,Vector3.zero,0);
		}
	}

	private void MakeGachaPlayerInfo(int index,Vector3 pos,int ofs,FOX3api.Player player = null)
	{
		var options = new GachaPlayerInfo.Options();

		// Steps playerDispIndex with wraparound: with three rewards, -1 from 0 gives 2 and +1 from
		// 2 gives 0.
		if( ofs < 0 )
		{
			this.options.gachaInfo.playerDispIndex--;
			if( this.options.gachaInfo.playerDispIndex < 0 )
			{
				this.options.gachaInfo.playerDispIndex = this.options.gachaInfo.playerRewardList.Count-1;
			}
		}
		else if( ofs > 0 )
		{
			this.options.gachaInfo.playerDispIndex++;
			if( this.options.gachaInfo.playerDispIndex >= this.options.gachaInfo.playerRewardList.Count )
			{
				this.options.gachaInfo.playerDispIndex = 0;
			}
		}

		//スワイプ先のプレイヤーから選択
		if( player != null )
		{
			// A swiped player replaces the stepped index with the first reward matching both id
			// and rarity; if none matches, the stepped index stays.
			for( int i=0 ; i<this.options.gachaInfo.playerRewardList.Count ; i++ )
			{
				if( this.options.gachaInfo.playerRewardList[i].id == player.id
				 && this.options.gachaInfo.playerRewardList[i].rarity == player.rarity )
				{
					this.options.gachaInfo.playerDispIndex = i;
					break;
				}
			}
		}

		// プレイヤー情報が既にオブジェクト化されていたら、破棄する.
		if( playerInfoTbl[index].obj != null )
		{
			// When the target slot is occupied, both it and the current slot's panel are destroyed
			// before the new panel is made.
			GameObject.Destroy(playerInfoTbl[index].obj);
			GameObject.Destroy(playerInfoTbl[nowIndex].obj);
		}

		// GachaPlayerInfoの生成.
		options.gachaInfo = this.options.gachaInfo;
		// The new panel reads playerDispIndex during its own Init, so the index must be final
		// before this call.
		playerInfoTbl[index].gachaPlayerInfo = GachaPlayerInfo.Create(this.gameObject, options);

		// 基礎情報を保存.
		playerInfoTbl[index].obj			= playerInfoTbl[index].gachaPlayerInfo.gameObject;
		playerInfoTbl[index].moveTrans		= playerInfoTbl[index].obj.transform.FindChild("Panel");
		playerInfoTbl[index].header			= playerInfoTbl[index].obj.transform.FindChild("Header").GetComponent<UIWidget>();
		playerInfoTbl[index].moveTrans.localPosition	= pos;
		playerInfoTbl[index].posOrg			= pos;

		//フェードイン設定 独自分割に注意
		if( ofs == 0 )
		{
			// A panel made for a move starts invisible and is faded in by Update's Move branch.
			playerInfoTbl[index].header.alpha = 1f;
			playerInfoTbl[index].moveTrans.GetComponent<UIWidget>().alpha = 1f;
		}
		else
		{
			playerInfoTbl[index].header.alpha = 0f;
			playerInfoTbl[index].moveTrans.GetComponent<UIWidget>().alpha = 0f;
		}

		//スワイプ受け付けウィジェット生成
		CreateMultipleSwipePlayer();
	}

	//ガチャ内容の見てプレイヤースワイプ閲覧ウィジェットの生成
	private void CreateMultipleSwipePlayer()
	{
		// Built only on the first call; later calls reuse the existing widget.
		if( mbpw == null )
		{
			// Expects a FlickIcons child under this object's parent.
			GameObject parentObj = this.transform.parent.FindChild("FlickIcons").gameObject;

			var options = new MultipleBigPlayerWidget.Options();
			options.numSlidingPlayers	= this.options.gachaInfo.playerRewardList.Count;
			options.players				= new FOX3api.Player[options.numSlidingPlayers];
			options.playerSwippedCallback = SwipeBegan;
			options.loadedCallback		= MultipleBigLoadedComplete;

			for( int ix=0; ix<this.options.gachaInfo.playerRewardList.Count; ix++ )
			{
				// Every reward becomes a Player, so the widget can show all of them.
				options.players[ix] = MakePlayer(this.options.gachaInfo.playerRewardList[ix]);
			}

			mbpw = MultipleBigPlayerWidget.Create( parentObj, options );
			mbpw.Init();

			// ドラッグの必要が無かったら処理を省く
			mbpw.checkSwipe = this.options.gachaInfo.playerRewardList.Count > 1;
			// With a single reward, the widget is switched to its no-swipe mode.
			if ( !mbpw.checkSwipe )
			{
				mbpw.SetDontSwipeMode();
			}
		}
	}

	void MultipleBigLoadedComplete( PlayerItemBig pib )
	{
        // Forwards to playersLoaded; the PlayerItemBig argument is not used.
        if(playersLoaded!=null)
        {
            playersLoaded();
        }
	}

	private void SetPlayersLoadedCallback(System.Action playersLoadedCallback)
    {
        playersLoaded = playersLoadedCallback;
    }

	//画面ガチャスワイプでの表示インデックス計算
	private void CalcNextIndex(int ofs)
	{
		// With two slots every call flips nextIndex: from 0, both -1 and +1 give 1, and from 1
		// both give 0.
		if( ofs < 0 )
		{
			nextIndex--;
			if( nextIndex < 0 )
			{
				nextIndex = 1;
			}
		}
		else
		{
			nextIndex++;
			if( nextIndex >= 2 )
			{
				nextIndex = 0;
			}
		}
	}

	private bool CheckDialogOpen()
	{
		// With no dialog manager, no dialog counts as open.
		if( SingletonMono<NGUIDialogManager>.instance == null )	return false;
		return SingletonMono<NGUIDialogManager>.instance.IsVisible();
	}

	void Update()
	{
		switch( mode )
		{
		case Mode.Nop:
			break;

		case Mode.Wait:
			//ダイアログOpen中のみ時を止める ※右トップのダイアログはカウントされませんわ
			if( bDoNotMove == false
			 && CheckDialogOpen() == false )
			{
				// The countdown pauses while bDoNotMove is set or a dialog is visible.
				counter -= Time.deltaTime;
			}
			// On expiry the next reward (+1) is built at x = scroll_width and Move starts.
			if( counter <= 0f )
			{
				moveRate	= 0;
				movePos		= new Vector3(scroll_width,0,0);
				CalcNextIndex(1);
				MakeGachaPlayerInfo(nextIndex,movePos,1);
				mode		= Mode.Move;
			}
			else if( swipeDir != NGUIDetectSwipe.Direction.None )
			{
				// A left swipe advances (+1) and a right swipe goes back (-1); each places the new
				// panel on the side it enters from and plays the swipe sound.
				switch( swipeDir )
				{
				case NGUIDetectSwipe.Direction.Left:
					moveRate	= 0;
					movePos		= new Vector3(scroll_width,0,0);
					CalcNextIndex(1);
					MakeGachaPlayerInfo(nextIndex,movePos,1);
					SingletonMono<SoundProxy>.instance.PlaySoundEffect( SoundLabel.SEEvent.Swipe );
					mode		= Mode.Move;
					break;

				case NGUIDetectSwipe.Direction.Right:
					moveRate	= 0;
					movePos		= new Vector3(-scroll_width,0,0);
					CalcNextIndex(-1);
					MakeGachaPlayerInfo(nextIndex,movePos,-1);
					SingletonMono<SoundProxy>.instance.PlaySoundEffect( SoundLabel.SEEvent.Swipe );
					mode		= Mode.Move;
					break;
				}
			}
			break;

		case Mode.Move:
			//移動中
			float add = Time.deltaTime * moveSpeed;
			moveRate += add;
			// On completion the old panel is destroyed and the new one made fully opaque. nowIndex
			// then takes nextIndex, the countdown restarts and unused assets are unloaded; mode
			// goes to Nop, not Wait.
			if( moveRate >= 1 )
			{
				//移動完了
				if( playerInfoTbl[nowIndex].obj != null )
				{
					Destroy(playerInfoTbl[nowIndex].obj);
					playerInfoTbl[nowIndex].obj = null;
				}

				if( playerInfoTbl[nextIndex].obj != null )
				{
					playerInfoTbl[nextIndex].header.alpha = 1f;
					playerInfoTbl[nextIndex].moveTrans.GetComponent<UIWidget>().alpha = 1f;
				}

				nowIndex	= nextIndex;
				counter		= NEXT_COUNT;
				Resources.UnloadUnusedAssets();
				mode		= Mode.Nop;
			}
			else
			{
				if( playerInfoTbl[nowIndex].obj != null )
				{
					// Mid-move the old panel fades out as the new one fades in; at moveRate 0.3
					// the old alpha is 0.7 and the new one is 0.3.
					playerInfoTbl[nowIndex].header.alpha = 1f-moveRate;
					playerInfoTbl[nowIndex].moveTrans.GetComponent<UIWidget>().alpha = playerInfoTbl[nowIndex].header.alpha;

					playerInfoTbl[nextIndex].header.alpha = moveRate;
					playerInfoTbl[nextIndex].moveTrans.GetComponent<UIWidget>().alpha = playerInfoTbl[nextIndex].header.alpha;
				}
			}
			break;
		}

		//直接入力バッファクリア
		swipeDir = NGUIDetectSwipe.Direction.None;
	}
	    
	public void Clear()
	{
		// Setting bDoNotMove pauses the countdown and makes SwipeBegan ignore new directions.
		bDoNotMove = true;
		GachaPlayerInfo[] children = transform.GetComponentsInChildren<GachaPlayerInfo>();
		foreach(GachaPlayerInfo child in children )
		{
			Destroy( child.gameObject );
		}
	}

	private void SwipeBegan( NGUIDetectSwipe.Direction dir, FOX3api.Player player)
	{
		if( bDoNotMove == false )
		{
			swipeDir = dir;
		}

		// Acts immediately instead of waiting for Update, but only when no dialog is open and no
		// move is running; the new panel goes at the origin and is picked by the swiped player.
		if( swipeDir != NGUIDetectSwipe.Direction.None && CheckDialogOpen() == false && mode != Mode.Move )
		{
			switch( swipeDir ) {
			// Here Left steps back (-1) and Right steps forward (+1), the reverse of the mapping
			// in Update's Wait branch.
			case NGUIDetectSwipe.Direction.Left:
				moveRate	= 0;
				movePos		= new Vector3(scroll_width,0,0);
				CalcNextIndex(-1);
				MakeGachaPlayerInfo(nextIndex,Vector3.zero,-1,player);
				SingletonMono<SoundProxy>.instance.PlaySoundEffect( SoundLabel.SEEvent.Swipe );
				mode		= Mode.Move;
				break;

			case NGUIDetectSwipe.Direction.Right:
				moveRate	= 0;
				movePos		= new Vector3(-scroll_width,0,0);
				CalcNextIndex(1);
				MakeGachaPlayerInfo(nextIndex,Vector3.zero,1,player);
				SingletonMono<SoundProxy>.instance.PlaySoundEffect( SoundLabel.SEEvent.Swipe );
				mode		= Mode.Move;
				break;
			}
		}
	}

	/// <summary>
	/// Builds a display-only Player from a reward entry in the same way GachaPlayerInfo.MakePlayer
	/// does, scaling each of the five parameters by the rarity's to value.
	/// </summary>
	public static FOX3api.Player MakePlayer(SceneShopGacha.GachaPlayerReward rewardPlayer)
	{
		FOX3api.Player player = new FOX3api.Player();

		player.id = rewardPlayer.id;
		player.rarity = rewardPlayer.rarity;

		FOX3api.ConfigPlayer			configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
		FOX3api.ConfigRarity			configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);

		player.parameters = new FOX3api.PlayerStats();
		player.parameters.parameters = new Dictionary<FOX3api.ConfigPlayerPrimaryParameter,int>();

		FOX3api.ConfigPlayerPrimaryParameter paramId;
		int paramValue;

		paramId		= configPlayer.param1;
		paramValue	= CalcParamWithRarity(configPlayer.param1Init,configPlayer.param1Max,configRarity.to);
		// Add throws if two of the parameter ids repeat.
		player.parameters.parameters.Add(paramId,paramValue);
		paramId		= configPlayer.param2;
		paramValue	= CalcParamWithRarity(configPlayer.param2Init,configPlayer.param2Max,configRarity.to);
		player.parameters.parameters.Add(paramId,paramValue);
		paramId		= configPlayer.param3;
		paramValue	= CalcParamWithRarity(configPlayer.param3Init,configPlayer.param3Max,configRarity.to);
		player.parameters.parameters.Add(paramId,paramValue);
		paramId		= configPlayer.param4;
		paramValue	= CalcParamWithRarity(configPlayer.param4Init,configPlayer.param4Max,configRarity.to);
		player.parameters.parameters.Add(paramId,paramValue);
		paramId		= configPlayer.param5;
		paramValue	= CalcParamWithRarity(configPlayer.param5Init,configPlayer.param5Max,configRarity.to);
		player.parameters.parameters.Add(paramId,paramValue);

		return player;
	}

	//レアリティで補正した結果を求める
	private static int CalcParamWithRarity(int init,int max,int rarityTo)
	{
		// For example, init 10, max 50 and rarityTo 75 give 10 + 30 = 40.
		float value_f = rarityTo/100f;
		int value_i = init + Mathf.RoundToInt((max - init)*value_f);

		return value_i;
	}
}
