/*
 * Builds one gacha reward player's detail panel from a prefab. Create instantiates the prefab
 * under a parent and calls Init. Init first derives a Player from the reward entry chosen by
 * gachaInfo.playerDispIndex, then finds the child widgets and fills them. The stats pentagon gets
 * five rarity-scaled parameters, and up to three skill slots show either their skill or a None
 * marker. The header shows the short name, team emblem, rarity stars and one or two position
 * sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

public class GachaPlayerInfo : MonoBehaviour
{
	//スキル表示数
	private const int KADAI_DISP_NUM = 3;

	public class Options
	{
		/// <summary>
		/// Its playerRewardList and playerDispIndex pick the reward that MakePlayer builds from.
		/// </summary>
		public SceneShopGacha.GachaInfo gachaInfo;
	}

	public Options			options;

	//能力値グラフウィジェット
	private SkillsPentagon	pentagon;

	private GameObject		playerBigObj;
	/// <summary>
	/// kadaiItemTbl, kadaiNoneItemTbl and kadaiNameLabelTbl are parallel arrays indexed by slot; an
	/// entry stays null when its child is missing from the prefab.
	/// </summary>
	private GameObject[]	kadaiItemTbl;
	private GameObject[]	kadaiNoneItemTbl;
	private UILabel[]		kadaiNameLabelTbl;

	/// <summary>
	/// Built by MakePlayer; configPlayer and configRarity are the config rows looked up for its id
	/// and rarity.
	/// </summary>
	private FOX3api.Player	player;
	private FOX3api.ConfigPlayer configPlayer;
	private FOX3api.ConfigRarity configRarity;


    public static GachaPlayerInfo Create( GameObject parent, Options options )
    {
        var resourceObj = BundleResource.Load<GameObject>( "Prefabs/SceneUI/SceneShopGacha/GachaPlayerInfo.prefab" );
        var obj = NGUITools.AddChild( parent, resourceObj );
        // The component is added at runtime, so Init here is the only place its fields get set.
        var playerInfo = obj.AddComponent<GachaPlayerInfo>();
        playerInfo.Init(options);
        return playerInfo;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public void Init(Options _options)
	{
		options = _options;

		// Runs first because the pentagon, the skill slots and the header all read player and
		// configPlayer.
		MakePlayer();

		// 初期化はインスタンス生成の都合上、あえての2段構え.
		// 親インスタンス.
		Transform panelTransform = this.transform.FindChild("Panel");
		// The prefab must have a Panel child, because panelTransform is used here and below
		// without a null check.
		Transform skillsPentagonWidget = panelTransform.FindChild("SkillsPentagon");
		if ( skillsPentagonWidget != null )
		{
			this.pentagon = skillsPentagonWidget.gameObject.GetComponent<SkillsPentagon>();
			this.pentagon.Init();
		}

		//全身像
		Transform playerBigTrans = panelTransform.FindChild("PlayerBig");
		if( playerBigTrans != null )
		{
			this.playerBigObj = playerBigTrans.gameObject;
		}

		//カダイ情報
		kadaiItemTbl		= new GameObject[KADAI_DISP_NUM];
		kadaiNameLabelTbl	= new UILabel[KADAI_DISP_NUM];
		kadaiNoneItemTbl	= new GameObject[KADAI_DISP_NUM];
		Transform kadaiTrans = panelTransform.FindChild("KadaiItems");

		if( kadaiTrans != null )
		{
			for( int i=0 ; i<KADAI_DISP_NUM ; i++ )
			{
				// Slot 0 gives "item01" and slot 2 gives "item03".
				string path = string.Format("item{0:00}",(i+1));
				Transform itemWidgetTrans = kadaiTrans.FindChild(path);

				if( itemWidgetTrans != null )
				{
					kadaiItemTbl[i] = itemWidgetTrans.gameObject;

					Transform labelTrans = itemWidgetTrans.FindChild("NameLabel");
					if( labelTrans != null )
					{
						kadaiNameLabelTbl[i] = labelTrans.gameObject.GetComponent<UILabel>();
					}

					Transform noneTrans = itemWidgetTrans.FindChild("None");
					if( noneTrans != null )
					{
						kadaiNoneItemTbl[i] = noneTrans.gameObject;
					}
				}
			}
		}

		//能力グラフウィジェットにプレイヤーステータス情報を渡す.
		if( this.pentagon != null )
		{
			// The pentagon receives the five rarity-scaled values that MakePlayer put in
			// player.parameters.
			this.pentagon.SetParameters(player.parameters);
		}

		// The object is renamed only when the PlayerBig child exists; id 1203 gives
		// "GachaPlayerInfo1203".
		if( this.playerBigObj )
		{
			this.gameObject.name = "GachaPlayerInfo" + player.id;
		}

		//カダイスキル設定
		if( kadaiItemTbl != null )
		{
			for( int i=0 ; i<kadaiItemTbl.Length ; i++ )
			{
				if( kadaiItemTbl[i] != null )
				{
					// Slots map in order to kadaiSkillId1, 2 and 3; a value of zero or below marks
					// the slot as empty.
					int skillId = -1;
                    switch( i ) {
                    case 0: skillId = configPlayer.kadaiSkillId1;break;
                    case 1: skillId = configPlayer.kadaiSkillId2;break;
                    case 2: skillId = configPlayer.kadaiSkillId3;break;
                    case 3: skillId = configPlayer.kadaiSkillId4;break;
                    }

					// A filled slot creates a KadaiItem under its KadaiItem child, raises it to
					// that child's widget depth, sets the name label from the skill config and
					// hides None.
					if( skillId > 0 )
					{
						kadaiItemTbl[i].SetActive(true);
						Transform itemTransform = kadaiItemTbl[i].transform.FindChild("KadaiItem");
						var kadaiItem = KadaiItem.Create(itemTransform.gameObject, skillId, null);
						kadaiItem.SetupShow(KadaiItem.ShowType.UniqueAchieved, false);
						UIWidget itemWidget = itemTransform.GetComponent<UIWidget>();
						if( itemWidget != null )
						{
							kadaiItem.AdjustDepth(itemWidget.depth);
						}

						FOX3api.ConfigKadaiItem kadaiConfig = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(skillId);
						// The name is written only when both the skill config and this slot's
						// label exist.
						if( kadaiConfig != null && kadaiNameLabelTbl[i] != null )
						{
							kadaiNameLabelTbl[i].text = kadaiConfig.name;
						}

						if( kadaiNoneItemTbl[i] != null )
						{
							kadaiNoneItemTbl[i].SetActive(false);
						}
					}
					else if( kadaiNoneItemTbl[i] != null )
					{
						// An empty slot shows its None marker; the slot object itself is not
						// activated here.
						kadaiNoneItemTbl[i].SetActive(true);
					}
				}
			}
		}

		//プレイヤー名称＆スター表示周り
		if( player != null )
		{
			// A Header child is assumed, since the lookups below use it without a check.
			Transform headeTransform = transform.FindChild("Header");

			//ニックネーム＆チーム
			Transform nameLabelTrans = headeTransform.FindChild("TitleLabel");
			if( nameLabelTrans != null )
			{
				UILabel label = nameLabelTrans.gameObject.GetComponent<UILabel>();
				label.text = configPlayer.nameShort;
			}

			Transform teamEmblemTrans = headeTransform.FindChild("Team_Emblem");
			if( teamEmblemTrans != null )
			{
				var options_leagueClubWidget = new WidgetCommonLeagueClubIcon.Options(-1, configPlayer.teamId, 0);
				var leagueClubWidget = WidgetCommonLeagueClubIcon.Create( teamEmblemTrans.gameObject, options_leagueClubWidget );
				// The created emblem must contain an Image child with a UIWidget, because its
				// depth is set without a check.
				UIWidget texture = leagueClubWidget.gameObject.transform.FindChild("Image").GetComponent<UIWidget>();
				texture.depth = 36;
			}

			Transform starTrans = headeTransform.FindChild("Rarity_Star");
			if( starTrans != null )
			{
				var options_rarityIcon = new WidgetCommonRarityIcon.Options();
				options_rarityIcon.rarityId = player.rarity;
				options_rarityIcon.depth    = 35;
				WidgetCommonRarityIcon.Create( starTrans.gameObject, options_rarityIcon );
			}

			//ポジション大小リギングセット
			Transform slasho = headeTransform.FindChild("SecondSlash");
			Transform positA = headeTransform.FindChild("MainPos");
			// MainPos and SecPos must exist, since their sprites are used without checks.
			UISprite posiA = positA.GetComponent<UISprite>();
			Transform positB = headeTransform.FindChild("SecPos");
			UISprite posiB = positB.GetComponent<UISprite>();

			// position1 is always shown; position2 is used only when it is zero or above, so a
			// negative value leaves posi02 empty.
			string posi01 = SingletonMono<PlayerProxy>.instance.GetPositionShortName(configPlayer.position1);
			string posi02 = string.Empty;
			if( configPlayer.position2 >= 0 )
			{
				posi02 = SingletonMono<PlayerProxy>.instance.GetPositionShortName(configPlayer.position2);
			}
			posiA.spriteName = "PlayerPosition_"+posi01;

			// With a single position, the slash and the second sprite are hidden and the main
			// sprite moves to the slash's x, keeping its own y and z.
			if( string.IsNullOrEmpty(posi02) )
			{
				slasho.gameObject.SetActive(false);
				positB.gameObject.SetActive(false);
				positA.localPosition = new Vector3(slasho.localPosition.x,positA.localPosition.y,positA.localPosition.z);
			}
			else
			{
				posiB.spriteName = "PlayerPosition_"+posi02;
			}
		}
	}


	//レアリティで補正した結果を求める
	private int CalcParamWithRarity(int init,int max,int rarityTo)
	{
		// Interpolates from init toward max by rarityTo percent. For example, init 40, max 90 and
		// rarityTo 30 give 40 + RoundToInt(15) = 55; rarityTo 100 gives max, and values above 100
		// go past it.
		float value_f = rarityTo/100f;
		int value_i = init + Mathf.RoundToInt((max - init)*value_f);

		return value_i;
	}

	//プレイヤーの生成
	void MakePlayer()
	{
		// playerDispIndex must lie inside playerRewardList, or the indexing below throws before
		// anything is built.
		int index = options.gachaInfo.playerDispIndex;

		player = new FOX3api.Player();

		player.id = options.gachaInfo.playerRewardList[index].id;
		player.rarity = options.gachaInfo.playerRewardList[index].rarity;

		configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
		configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);

		player.parameters = new FOX3api.PlayerStats();
		player.parameters.parameters = new Dictionary<FOX3api.ConfigPlayerPrimaryParameter, int>();

		FOX3api.ConfigPlayerPrimaryParameter paramId;
		int paramValue;

		paramId		= configPlayer.param1;
		paramValue	= CalcParamWithRarity(configPlayer.param1Init,configPlayer.param1Max,configRarity.to);
		// Dictionary.Add throws if two of param1 to param5 share the same parameter id.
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
	}
}
