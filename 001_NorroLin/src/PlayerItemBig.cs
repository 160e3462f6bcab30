/*
 * Builds and fills a large card widget for a player or a coach from master data, either by
 * creating a new instance or by taking one from a pool. Create and Spawn both go through
 * FirstSetup, which stores the load callback and calls Init. Init hides every root and calls
 * SetPlayer, which first sets labels, belts and effect from config in UpdateVisuals and then
 * starts asynchronous texture loads in UpdatePlayerImages. The number of pending loads is added to
 * loadingImageNum before any load starts, and every load callback goes through OnTextureLoaded.
 * When that count reaches zero, OnAllTexturesLoaded applies the glow, turns on the matching roots
 * and invokes the stored callback, while Despawn and OnDestroy release the loaded textures.
 */
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
///	選手アイテム - ビッグ
/// </summary>
public class PlayerItemBig : WidgetItem, ISpawnable
{
	/// <summary>
	/// These counts match the increments UpdatePlayerImages adds to loadingImageNum for a coach, a
	/// player and a player with rebirths.
	/// </summary>
	public const int REQUIRED_IMAGES_FOR_COACH = 1; // common image only
	public const int REQUIRED_IMAGES_FOR_PLAYER = 7; // common + player texture + color belts*2 + frameLine + playerFramePlate + playerFrameBG
	public const int REQUIRED_IMAGES_FOR_REBIRTH = 2; // bgRebirthEffectStep + uiRebirth (iconEmblemType are on the player images count)
    
	[Header ("共通")]
	[SerializeField]
	private Transform commonRoot = null;
    [SerializeField]
	private UILabel jerseyNameLabel = null;
    [SerializeField]
    private UILabel clubNameLabel = null;
	[SerializeField]
	private UITexture framePlate = null;
	[SerializeField]
	private UISprite colorBelt1Club = null;
	[SerializeField]
	private UISprite colorBelt2Club = null;
	[SerializeField]
	private UISprite colorBelt1World = null;
	[SerializeField]
	private UISprite colorBelt2World = null;
	[SerializeField]
	private UITexture bg = null;
	[SerializeField]
	private UIEventTrigger bgEventTrigger = null;
    [SerializeField]
	private PlayerItemBigEffect playerItemBigEffect = null;
    
	[Header ("プレイヤー")]
	[SerializeField]
	private Transform playerRoot = null;
	[SerializeField]
	private UILabel potentialRate = null;
	[SerializeField]
	private UISprite potentialBar = null;
    [SerializeField]
	private UILabel limitedLabel = null;
	[SerializeField]
	private UITexture leagueEmblemTexture = null;
	[SerializeField]
	private UITexture clubEmblemTexture = null;
	[SerializeField]
	private UITexture uiRebirth = null;
    [SerializeField]
    private UITexture playerActionShot = null;
	[SerializeField]
	private UITexture frameLine = null;
    [SerializeField]
    private UITexture playerBundesHeadShot = null;
	[SerializeField]
	private UITexture colorBelt3Club = null;
	[SerializeField]
	private UITexture colorBelt3World = null;
	[SerializeField]
	private UITexture bgRebirthEffect = null;
	
	[Header ("セレクション")]
	[SerializeField]
	private Transform selectionRoot = null;
	[SerializeField]
	private UILabel creditText = null;
	[SerializeField]
	private UISprite selectionPlate = null;
	[SerializeField]
	private UISprite potentialSelectionBar = null;
	
	[Header ("コーチ")]
	[SerializeField]
	private Transform coachRoot = null;
	[SerializeField]
	private UITexture playerCoach = null;

	/// <summary>
	/// The rebirth count is used as the index to pick a background effect step, so 3 rebirths gives
	/// step 2, and any count of 10 or more uses the last entry, 5; it is only read when rebirths is
	/// above zero.
	/// </summary>
	private int[] bgRebirthEffectStep = new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5 };
	/// <summary>
	/// Counts outstanding loads; each load callback decrements it and reaching zero or below
	/// triggers OnAllTexturesLoaded. It is only ever added to here and reset on Despawn, so a second
	/// SetPlayer on the same instance adds to whatever is left over.
	/// </summary>
	private int loadingImageNum = 0;
	/// <summary>
	/// UpdateVisuals sets this to false for coaches and rarities 1 and 2 and to true otherwise, and
	/// ActiveForPlayer uses it to show or hide the chosen belt sprites.
	/// </summary>
	private bool playerHasBelts;
	
	public FOX3api.Player player { get; private set; }
	/// <summary>
	/// UpdateVisuals chooses these from photoType; the active widget receives the loaded player
	/// image, the material and the glow, and the inactive one is hidden once loading finishes.
	/// </summary>
	private UITexture playerActiveTexture;
	private UITexture playerInactiveTexture;
	/// <summary>
	/// These hold the belt sprite pair, club or world, that SetBeltColors tints and ActiveForPlayer
	/// shows or hides.
	/// </summary>
	private UISprite targetColorBelt1;
	private UISprite targetColorBelt2;
	/// <summary>
	/// UpdateVisuals resets this to null, and the first player-image load afterwards creates it;
	/// OnDestroy destroys it.
	/// </summary>
	private Material playerMaterial;
	//フォントの定義はMasterDatabaseにはないので対応基準はこちらで用意する
	[SerializeField]
	private UIFont[] m_JerseyNameFonts;
	[SerializeField]
	private UIFont[] m_ClubNameFonts;
	
	private PlayerItemEnums.ColorBeltType colorBeltType;
	
	/// <summary>
	/// Only one callback is held, and AddLoadedCallback replaces any earlier one.
	/// </summary>
	private System.Action<PlayerItemBig> loadedCallback;
	
	public void Despawn ()
	{
		// Returns the item to the same pool Spawn takes from; clearing player makes any load still
		// in flight unload what it set instead of counting down (see OnTextureLoaded).
		SpawnPoolUtility.DespawnUI ("MainUIPool", transform);
		UnloadTextures ();
        player = null;
		loadingImageNum = 0;
	}

	private void Reset ()
	{
	}

	// parent: 親ゲームオブジェクト
	// player: 選手
	// loadedCallback: テクスチャの読み込みと、ビジュアルデータのセットアップが終了したタイミングで呼ばれます
	// useEffect: エフェクトを表示するかどうか
	public static PlayerItemBig Create ( GameObject parent, FOX3api.Player player, bool useEffect, Vector2 scale = default(Vector2), System.Action<PlayerItemBig> loadedCallback = null )
	{
		// A zero vector means no scale was passed, so the item is shown at scale one; a caller
		// cannot request zero scale this way.
		if ( scale == default(Vector2) ) {
			scale = Vector2.one;
		}

		GameObject prefab = SingletonMono<PlayerItemManager>.instance.prfPlayerItemBig;
		// Creates a fresh instance under parent instead of taking one from the pool as Spawn does.
		GameObject obj = NGUITools.AddChild ( parent, prefab );
		obj.name = "PlayerItemBig_" + player.inventoryId;
		PlayerItemBig playerItemBig = obj.GetComponent<PlayerItemBig> ();

		return FirstSetup (playerItemBig, player, useEffect, scale, loadedCallback);
	}

	// parent: 親ゲームオブジェクト
	// player: 選手
	// loadedCallback: テクスチャの読み込みと、ビジュアルデータのセットアップが終了したタイミングで呼ばれます
	// useEffect: エフェクトを表示するかどうか
	public static PlayerItemBig Spawn ( GameObject parent, FOX3api.Player player, bool useEffect = false, Vector2 scale = default(Vector2), System.Action<PlayerItemBig> loadedCallback = null )
	{
		if ( scale == default(Vector2) ) {
			scale = Vector2.one;
		}

		// The instance may be one that Despawn released earlier, which is why Init hides its roots
		// again.
		Transform widgetItemTransform = SpawnPoolUtility.SpawnUI ("MainUIPool", SingletonMono<PlayerItemManager>.instance.prfPlayerItemBig, parent.transform);
		PlayerItemBig playerItemBig = widgetItemTransform.GetComponent<PlayerItemBig> ();
		widgetItemTransform.name = "PlayerItemBig_" + player.inventoryId;

		return FirstSetup (playerItemBig, player, useEffect, scale, loadedCallback);
	}

	private static PlayerItemBig FirstSetup (PlayerItemBig playerItemBig, Player player, bool useEffect, Vector2 scale, System.Action<PlayerItemBig> loadedCallback)
	{
		// The callback is stored before Init starts any load, so a load that finishes during Init
		// still finds it; if null is passed, the callback already stored stays in place.
		if ( loadedCallback != null ) {
			playerItemBig.AddLoadedCallback (loadedCallback);
		}
		playerItemBig.Init (player, useEffect, scale);

		return playerItemBig;
	}

	/// <summary>
	/// scale arrives as a Vector2 converted to a Vector3, so its z is 0.
	/// </summary>
	private void Init (FOX3api.Player player, bool useEffect, Vector3 scale)
	{
		// Hide all visual elements at setup:
		commonRoot.gameObject.SetActive(false);
		playerRoot.gameObject.SetActive(false);
		coachRoot.gameObject.SetActive(false);
		selectionRoot.gameObject.SetActive(false);
		
		// The roots stay hidden until ActiveForPlayer runs after the last counted load, so the
		// card only appears fully loaded.
		SetPlayer (player, useEffect);

		// PlayerItemBig の大きさが正確に入力されていることを確認してください。
		// 例: ( 2.1f, 1f )
		transform.localScale = scale;
	}

	/// <summary>
	/// Releases every UITexture through the helper, then releases the player image held by
	/// playerMaterial through the loader that produced it; clearing mainTexture keeps a second call
	/// from unloading it again.
	/// </summary>
	void UnloadTextures ()
	{
		// Common:
		PlayerItemUtility.TryUnloadUITexture (playerCoach);
		PlayerItemUtility.TryUnloadUITexture (colorBelt3Club);
		PlayerItemUtility.TryUnloadUITexture (colorBelt3World);
		PlayerItemUtility.TryUnloadUITexture (frameLine);
		PlayerItemUtility.TryUnloadUITexture (framePlate);
		PlayerItemUtility.TryUnloadUITexture (bg);
		PlayerItemUtility.TryUnloadUITexture (leagueEmblemTexture);
		PlayerItemUtility.TryUnloadUITexture (clubEmblemTexture);
		PlayerItemUtility.TryUnloadUITexture (uiRebirth);
		PlayerItemUtility.TryUnloadUITexture (bgRebirthEffect);

		// PlayerItemBigTextures, loaded in code:
		if ( null != playerMaterial && null != playerMaterial.mainTexture ) {
			SingletonMono<PlayerItemTextureLoader>.instance.Unload (playerMaterial.mainTexture);
			playerMaterial.mainTexture = null;
		}
	}

	/// <summary>
	/// Visuals must come before images, because UpdateVisuals picks playerActiveTexture, the belt
	/// targets and colorBeltType, which the load callbacks then use.
	/// </summary>
	public void SetPlayer (FOX3api.Player player, bool useEffect)
	{
		this.player = player;

		UpdateVisuals (useEffect);
		UpdatePlayerImages ();
	}

	public void ForceBoostEffect(bool boost)
	{
		// Sets the boost marker directly, overriding the player.IsBoosted value applied when
		// useEffect was true.
		playerItemBigEffect.SetBoost(boost);
	}

	void UpdateVisuals (bool useEffect)
	{
		// Cleared so that the next player-image load builds a new material for the newly chosen
		// active widget.
		playerMaterial = null;

		ConfigPlayer cp = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId (player.id);
		ConfigRarity cr = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (player.rarity);

		// UI Textures
		switch (cp.photoType) {
		case 0:
			playerActiveTexture = playerActionShot;
			playerInactiveTexture = playerBundesHeadShot;
			break;
		case 1:
		case 2:
			playerActiveTexture = playerBundesHeadShot;
			playerInactiveTexture = playerActionShot;
			break;
		}
		
		colorBeltType = GetColorBeltType(cr.id);
		
		// The other belt pair is hidden here, and whether the chosen pair is visible is decided
		// later from playerHasBelts.
		if ( colorBeltType == PlayerItemEnums.ColorBeltType.CLUB ) {
			targetColorBelt1 = colorBelt1Club;
			targetColorBelt2 = colorBelt2Club;
			colorBelt1World.gameObject.SetActive(false);
			colorBelt2World.gameObject.SetActive(false);
		} else {
			targetColorBelt1 = colorBelt1World;
			targetColorBelt2 = colorBelt2World;
			colorBelt1Club.gameObject.SetActive(false);
			colorBelt2Club.gameObject.SetActive(false);
		}
		
		bool isCoach = PlayerProxy.isPlayerCoach(cp);
		// A non-coach with team id 0 returns here, so text, the limited label and the effect are
		// left as they were, and SetPlayer then goes on to UpdatePlayerImages.
		if ( !isCoach && cp.teamId == 0 ) {
			DebugUtils.LogError ("player must have a team id to show the team emblem, please confirm master data for player " + cp.id);
			return;
		}
		
		// Text & Colors
		ConfigPlayerTeam teamData = SingletonMono<PlayerProxy>.instance.GetConfigPlayerTeam (cp.teamId);
		// Coaches and rarities 1 and 2 get no tinted belts; the club pair is still picked so that
		// ActiveForPlayer has targets to hide.
		if ( isCoach || player.rarity == 1 || player.rarity == 2 ) 
		{
			//	コーチのとき
			targetColorBelt1 = colorBelt1Club;
			targetColorBelt2 = colorBelt2Club;
			playerHasBelts = false;
		}
		else
		{
			playerHasBelts = true;
            Color color1 = PlayerProxy.TryParseColor(teamData.teamColor1);
            Color color2 = PlayerProxy.TryParseColor(teamData.teamColor2);
            SetBeltColors(color1, color2);
		}
		// A coach shows an empty club name.
		string jerseyName = isCoach ? string.Empty : teamData.teamJerseyName;

        Color rateColor;
        if (cp.isRateUp)
        {
            rateColor = PlayerProxy.TryParseColor(cr.itemRateNumberUpFontColor);
        }
        else
        {
            rateColor = PlayerProxy.TryParseColor(cr.itemRateNumberFontColor);
        }

        // Arguments map by position, so cp.playerJerseyName fills jerseyNameLabel and jerseyName,
        // the team's name, fills clubNameLabel; SetText takes the fonts from the rarity config.
        SetText (cp.teamJerseyNumber.ToString (), cp.playerJerseyName, jerseyName, rateColor, PlayerProxy.TryParseColor(cr.itemJerseyNameFontColor), PlayerProxy.TryParseColor(cr.itemClubNameFontColor));
        
		// Limited rarities show the player's limited text in the rarity's limited color.
		if( cr.IsLimited() )
		{
			limitedLabel.gameObject.SetActive( true );
			limitedLabel.text = cp.limitedText;
			limitedLabel.color = MasterDataUtility.RGBAToColor ( cr.itemLimitedTextColor );
		}
		else
		{
			limitedLabel.gameObject.SetActive( false );
		}

		// Init resets boost before the player's real boost state is applied, and the category
		// marker uses the same IsLimited test as the label above.
		if ( useEffect ) {
			playerItemBigEffect.gameObject.SetActive( true );
			playerItemBigEffect.Init();
			playerItemBigEffect.SetBGEffectColor( MasterDataUtility.RGBToColor( cr.itemBgEffectColor ) );
			playerItemBigEffect.SetCategory( cr.IsLimited() );
            playerItemBigEffect.SetBoost(player.IsBoosted());
		}
		else
		{
			playerItemBigEffect.gameObject.SetActive( false );
		}

	}

	void UpdatePlayerImages ()
	{
		ConfigPlayer cp = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId (player.id);
		ConfigRarity cr = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (player.rarity);
		bool isCoach = PlayerProxy.isPlayerCoach (cp);

		// Register the number of images to be loaded
		if ( isCoach ) {
			loadingImageNum++; // Common
		} else {
			loadingImageNum += 7; // Common + PlayerItemBigTextures
			if ( player.rebirths > 0 ) {
				loadingImageNum += 2; // bgRebirthEffect + uiRebirth
			}
		}

		// set player credit text
		creditText.color = PlayerProxy.TryParseColor( cr.itemCreditColor );

        PlayerItemTextureLoader playerItemTextureLoader = SingletonMono<PlayerItemTextureLoader>.instance;

		if ( isCoach ) // COACH
		{
			// Hidden for coaches; for players, only SetSelectionInfo turns it on.
			creditText.gameObject.SetActive( false );
			
			playerItemTextureLoader.LoadBigPlayerItemTexture (player.id, delegate (Texture2D texture) {
				playerCoach.mainTexture = texture;
				OnTextureLoaded();
			});
		}
		else // PLAYER
		{
			// Becomes 1 when the selection config names an emblem background, which then overrides
			// the rarity's emblem type in GetPlayerAdditionalTextures.
			int selectionIconEmblemType = 0;
			
			if ( cp.selectionId != 0 )
			{
				ConfigSelectionInfo selectionInfo = SingletonMono<PlayerProxy>.instance.GetSelectionInfo( cp.selectionId );
				if ( selectionInfo != null ) {
					selectionIconEmblemType = string.IsNullOrEmpty(selectionInfo.itemEmblemBgType) ? 0 : 1;
				}
			}
			
			GetPlayerAdditionalTextures(cp, cr, selectionIconEmblemType);
			playerItemTextureLoader.LoadBigPlayerItemTexture (player.id, delegate (Texture2D texture) {
				// Unity's overloaded == makes this true once the component is destroyed, so a late
				// load changes nothing and does not count down.
				if ( this == null || gameObject == null || playerActiveTexture == null ) {
					return;
				}

				// The material is built once from the active widget's shader and assigned to it,
				// so the image sits on a material this item owns and destroys in OnDestroy.
				if ( playerMaterial == null ) {
					playerMaterial = new Material (playerActiveTexture.material.shader);
					playerActiveTexture.material = playerMaterial;
				}

				playerMaterial.mainTexture = texture;
				// The glow component needs its source texture before OnAllTexturesLoaded calls
				// SetGlow.
				SetTextureOnGlow ( playerActiveTexture.material.mainTexture );
				OnTextureLoaded();
			});
			// Only one of the two belt loads runs for a given rarity, matching the single belt in
			// the count of 7.
			if ( colorBeltType == PlayerItemEnums.ColorBeltType.CLUB ) {
				playerItemTextureLoader.LoadClubColorBeltTexture (cr.id, delegate (Texture2D texture) {
					colorBelt3Club.mainTexture = texture;
					OnTextureLoaded();
				});
			}
			if ( colorBeltType == PlayerItemEnums.ColorBeltType.WORLD ) {
				playerItemTextureLoader.LoadWorldColorBeltTexture (cr.id, delegate (Texture2D texture) {
					colorBelt3World.mainTexture = texture;
					OnTextureLoaded();
				});
			}
			playerItemTextureLoader.LoadPlayerItemFrameLineTexture (cr.id, delegate (Texture2D texture){
				frameLine.mainTexture = texture;
				OnTextureLoaded();
			});
			// The frame plate depends on photoType as well as on rarity.
			playerItemTextureLoader.LoadPlayerItemFramePlateTexture (cr.id, cp.photoType, delegate(Texture2D texture){
				framePlate.mainTexture = texture;
				OnTextureLoaded();
			});
			playerItemTextureLoader.LoadPlayerItemBGTexture (cr.id, delegate(Texture2D texture){
				bg.mainTexture = texture;
				OnTextureLoaded();
			});
		}
	}

	/// <summary>
	/// Starts the emblem and rebirth loads counted in UpdatePlayerImages, then sets the rating text
	/// and its colors.
	/// </summary>
	void GetPlayerAdditionalTextures (ConfigPlayer cp, ConfigRarity cr, int selectionIconEmblemType)
	{
        Color rateColor1 = cp.isRateUp ? PlayerProxy.TryParseColor(cr.itemRateNumberUpFontColor) : PlayerProxy.TryParseColor(cr.itemRateNumberFontColor);
        Color rateColor2 = cp.isRateUp ? PlayerProxy.TryParseColor(cr.itemRateBarUpColor) : PlayerProxy.TryParseColor(cr.itemRateBarColor);
        Color rebirthTextColor = PlayerProxy.TryParseColor(cr.itemRebirthCountColor);
        // A selection emblem type of 1 takes priority; otherwise the rarity's type is used.
        int iconEmblemType = selectionIconEmblemType != 0 ? selectionIconEmblemType : cr.iconEmblemType;

        PlayerItemTextureLoader playerItemTextureLoader = SingletonMono<PlayerItemTextureLoader>.instance;
        playerItemTextureLoader.LoadPlayerLeagueTexture(cp.leagueId, iconEmblemType, delegate (Texture2D texture) {
            leagueEmblemTexture.mainTexture = texture;
            OnTextureLoaded();
        });
       
        if (cp.teamId != 0) {
            playerItemTextureLoader.LoadBigPlayerClubTexture(cp.teamId, iconEmblemType, delegate (Texture2D texture) {
                clubEmblemTexture.mainTexture = texture;
                OnTextureLoaded();
            });
        } else {
            // With no team the club emblem is skipped, but OnTextureLoaded is still called once,
            // which keeps the count of 7 balanced.
            DebugUtils.LogError("player must have a team id to show the team emblem, please confirm master data for player " + cp.id);
            OnTextureLoaded();
        }

        // With zero rebirths both rebirth widgets are hidden and their two loads are neither
        // started nor counted.
        bool isRebirth = player.rebirths > 0;
        uiRebirth.gameObject.SetActive(isRebirth);
        bgRebirthEffect.gameObject.SetActive(isRebirth);

        if (isRebirth)
        {
            playerItemTextureLoader.LoadRebirthCountTextureSmall(player.rebirths, delegate (Texture2D texture)
            {
                uiRebirth.mainTexture = texture;
                OnTextureLoaded();
            });
            uiRebirth.color = rebirthTextColor;
			// For example, rarity 14 with 3 rebirths loads effect type 1 at step 2.
			int rebirthEffectTypeID = GetRebirthEffectTypeID(player.rarity);
			int rebirthStep = player.rebirths < bgRebirthEffectStep.Length ? bgRebirthEffectStep[player.rebirths] : bgRebirthEffectStep[bgRebirthEffectStep.Length - 1];
			playerItemTextureLoader.GetPlayerItemPlayerItemBG_RebirthEffectTexture(rebirthEffectTypeID, rebirthStep, delegate (Texture2D texture)
			{
                bgRebirthEffect.mainTexture = texture;
                OnTextureLoaded();
            });
        }

        // set rate text
        potentialRate.text = SingletonMono<PlayerProxy>.instance.GetPlayerFinalRating(player).ToString();
        potentialRate.color = rateColor1;
        potentialBar.color = rateColor2;
    }

	/// <summary>
	/// Each counted load calls this once, and the item finishes when the count goes from 1 to 0;
	/// &lt;= also finishes it when the count has gone below zero.
	/// </summary>
	void OnTextureLoaded()
	{
		// A load finishing after Despawn releases what it set and does not finish the item.
		if ( player == null ) {
			UnloadTextures ();
			return;
		}
		loadingImageNum--;
		if ( loadingImageNum <= 0 ) {
			OnAllTexturesLoaded();
		}
	}

	/// <summary>
	/// Returns 1 for rarities 13–17 and 35–37 and 0 for all others; together with the rebirth step
	/// it selects the background effect texture.
	/// </summary>
	int GetRebirthEffectTypeID(int rarityID)
	{
		int rebirthEffectTypeID = 0;

		switch (rarityID)
		{
			case 13:
			case 14:
			case 15:
			case 16:
			case 17: 
			case 35:
			case 36:
			case 37:
				rebirthEffectTypeID = 1;
				break;
				
			default:
				rebirthEffectTypeID = 0;
				break;
		}
		
		return rebirthEffectTypeID;
	}

	void OnAllTexturesLoaded ()
	{
		// Runs once the pending count reaches zero; the glow is applied here because
		// SetTextureOnGlow has already supplied its source.
		ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);
		ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId (player.id);

        Color glowColor;
		glowColor = PlayerProxy.TryParseColor( rarity.itemGlowFilterColor );
		SetGlow( glowColor, rarity.itemGlowFilterStrength );

		bool isCoach = PlayerProxy.isPlayerCoach (configPlayer);
        // The selection id comes from config, and ActiveForPlayer applies selection visuals only
        // for players.
        ActiveForPlayer(!isCoach, playerHasBelts, configPlayer.selectionId);

		if ( loadedCallback != null ) {
			loadedCallback ( this );
		}
	}

	/// <summary>
	/// A linear search by font name; a missing name raises an assert and returns null, which the
	/// label then receives as its font.
	/// </summary>
	UIFont FindFont(UIFont[] fonts, string fontName)
	{
		for (int i = 0, imax = fonts.Length; i < imax; ++i) {
			if (fonts [i].name == fontName) {
				return fonts [i];
			}
		}
		DebugUtils.Assert (false, "Font not found: fontName=" + fontName);
		return null;
	}

    void SetText(string jerseyNumber, string jerseyName, string clubName, Color rateColor, Color jerseyNameColor, Color clubNameColor)
    {
		ConfigRarity cr = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (player.rarity);
		jerseyNameLabel.text = jerseyName; // 背番号＋選手名
		jerseyNameLabel.bitmapFont = FindFont (m_JerseyNameFonts, cr.itemJerseyNameFont);
		clubNameLabel.text = clubName; // クラブ名
		clubNameLabel.bitmapFont = FindFont (m_ClubNameFonts, cr.itemClubNameFont);

		jerseyNameLabel.color = jerseyNameColor;
		clubNameLabel.color = clubNameColor;
    }
    
	void SetTextureOnGlow ( Texture tex )
	{
		// Hands the loaded image to the TextureGlow on the active widget's object, the same
		// component that SetGlow configures.
		playerActiveTexture.transform.transform.GetComponent<TextureGlow>().originalTexture = tex;
	}

    void SetBeltColors(Color belt1, Color belt2)
    {
        targetColorBelt1.color = belt1;
        targetColorBelt2.color = belt2;
    }

    void SetGlow(Color glowColor, float alpha)
    {
        TextureGlow textureGlow = playerActiveTexture.transform.transform.GetComponent<TextureGlow>();
        textureGlow.glowColor = glowColor;
        // Strength is divided by 100, so 50 becomes 0.5; alpha is a float, so nothing is rounded.
        textureGlow.glowAlpha = alpha / 100;
        textureGlow.ForceUpdateTexture();
    }

	void ActiveForPlayer ( bool isPlayer, bool hasBelts, int selectionId )
	{
        // The common root is always shown, the player and coach roots are mutually exclusive, and
        // for players the inactive photo widget is hidden while both third-belt widgets are turned
        // on.
        commonRoot.gameObject.SetActive(true);
        targetColorBelt1.gameObject.SetActive(hasBelts);
        targetColorBelt2.gameObject.SetActive(hasBelts);
        
        playerRoot.gameObject.SetActive(isPlayer);
        if (isPlayer) {
            playerActiveTexture.gameObject.SetActive(true);
            playerInactiveTexture.gameObject.SetActive(false);
            colorBelt3Club.gameObject.SetActive(true);
            colorBelt3World.gameObject.SetActive(true);
            
            // Init turned selectionRoot off, so a player without a selection id keeps it hidden.
            if ( selectionId != 0 ) {
                selectionRoot.gameObject.SetActive(true);
                SetSelectionInfo(selectionId);
            }
        }
        coachRoot.gameObject.SetActive(!isPlayer);
    }

	void SetSelectionInfo( int selectionId )
	{
		// This runs after SetText and UpdatePlayerImages, so any selection color given here
		// overrides the one from the rarity config, and each field applies only when it is
		// present.
		ConfigSelectionInfo selectionInfo = SingletonMono<PlayerProxy>.instance.GetSelectionInfo( selectionId );
        if ( selectionInfo != null )
        {
            // Credit text is shown only when both its text and its color are present.
            if( selectionInfo.itemCreditText != null && selectionInfo.itemCreditTextColor != null ) {
				creditText.text = selectionInfo.itemCreditText;
				creditText.color = PlayerProxy.TryParseColor( selectionInfo.itemCreditTextColor );
				creditText.gameObject.SetActive( true );	
		    }
			
            if( selectionInfo.itemPlateColor != null ) {
				selectionPlate.color = PlayerProxy.TryParseColor( selectionInfo.itemPlateColor ); 
				selectionPlate.gameObject.SetActive( true );
            }

            if( selectionInfo.itemRateBarColor != null ) {
				potentialSelectionBar.color = PlayerProxy.TryParseColor( selectionInfo.itemRateBarColor ); 
				potentialSelectionBar.gameObject.SetActive( true );
			}
            
            if ( selectionInfo.itemPlayerNameTextColor != null ) {
                jerseyNameLabel.color = PlayerProxy.TryParseColor( selectionInfo.itemPlayerNameTextColor );
            }

            if ( selectionInfo.itemTeamNameTextColor != null ) {
                clubNameLabel.color = PlayerProxy.TryParseColor( selectionInfo.itemTeamNameTextColor );
            }
        }
	}

	public void AddTapCallback (EventDelegate.Callback callback)
	{
		// Existing handlers are cleared first, so on a reused pooled item only the latest tap
		// callback fires.
		bgEventTrigger.onRelease.Clear ();
		bgEventTrigger.onRelease.Add (new EventDelegate (callback));
	}

    public static PlayerItemEnums.ColorBeltType GetColorBeltType(int rarityId) {
		// Rarities 25–27 and 35–37 map to WORLD; 1–7, 13–17 and any id not listed map to CLUB.
		switch (rarityId) {
		case 1: // パックさん
		case 2: // C
		case 3: // CF
		case 4: // L
		case 5: // R
		case 6: // C
		case 7: // C
		case 13: // リバースパックさん
		case 14: // リバースC
		case 15: // リバースCF
		case 16: // リバースL	
		case 17: // リバースR
			return PlayerItemEnums.ColorBeltType.CLUB;
		case 25: // 限定カードさん
		case 26: // 限定100
		case 27: // 限定2016
		case 35: // リバース限定カードさん
		case 36: // リバース限限定100
		case 37: // リバース限定2016		
			return PlayerItemEnums.ColorBeltType.WORLD;
		}
		return PlayerItemEnums.ColorBeltType.CLUB;
	}

	public void AddLoadedCallback (System.Action<PlayerItemBig> loadedCallback)
	{
		this.loadedCallback = loadedCallback;
	}

	private void OnDestroy ()
	{
		// Unloads the textures and destroys the material that the player-image callback created.
		UnloadTextures ();
		GameObjectHelper.SafeDestroy ( playerMaterial );
	}
}
