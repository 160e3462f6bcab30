/*
 * Shows a full-screen detail view for one player on top of the current scene. Create swaps any
 * earlier instance for a freshly loaded prefab, pushes the scene UI off-screen and calls Init,
 * which saves the menu background before replacing it. Init then builds the labels, formation,
 * skill icons, kadai swipe and stat pentagon in a fixed order: the magnify handler needs the
 * player item and the swipe, and the kadai list needs the pentagon. Tapping the player item or its
 * magnify icon animates it between a small card and an enlarged view. The back button or back key
 * undoes what Create and Init changed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Torravan;
using FOX3api;
using Menu;

public class WidgetPlayerListDetail : MonoBehaviour {
    /// <summary>
    /// Holds the one open instance, which IsActive and Create test and OnClickBack destroys; a
    /// destroyed Unity object compares equal to null, so IsActive turns false once the destroy
    /// takes effect.
    /// </summary>
    public static GameObject CurrentWidget;

    private FOX3api.Player player;
    private SkillsPentagon pentagon;
    private bool isKadaiLoaded;
    private PlayerItemBig playerItem;
    /// <summary>
    /// Holds the view state as of the last finished tween; OnMagnifyIconPressed reads it to pick a
    /// direction and only OnScaleIconFinished flips it, so during a tween it still holds the old
    /// state.
    /// </summary>
    private bool magnified;
    /// <summary>
    /// Local position of the item's wrapper inside this widget, captured right after the item is
    /// created and used as the target when shrinking back.
    /// </summary>
    private Vector3 originalPosition;
    private string previousBackground;
    private int previousBackgroundDepth;
    private WidgetKadaiSwipe swipe;

    [SerializeField]
    private GameObject backButton;
    [SerializeField]
    private WidgetPlayerDetailMagnification pdm;
    [SerializeField]
    private CarouselControl carousel;
    private const int DETAIL_PAGE = 0;
    private const int KADAI_PAGE = 1;
    private float tweenDuration = 0.2f;
    /// <summary>
    /// Equal to the 0.68 scale the item is created with in InitPlayerData, so shrinking returns the
    /// card to its starting size.
    /// </summary>
    private float scaleDownFactor = 0.68f;

    //Prev bg
    private int[] previousBGDimension = new int[]{ 960, 1280 };

    /// <summary>
    /// These three lists are indexed in parallel by skill position in InitSkillList, so each must
    /// hold at least as many entries as the player has skills.
    /// </summary>
    [SerializeField]
    private List<int> kadaiDepths = new List<int>();
    [SerializeField]
    private List<GameObject> noneKadais = new List<GameObject>();
    [SerializeField]
    private List<GameObject> kadaiIcons = new List<GameObject>();

    #region Public
    public static bool IsActive()
    {
        return CurrentWidget != null;
    }

    /// <summary>
    /// Any earlier widget is destroyed first. The new one is added as a sibling of the current
    /// scene UI, which is moved to x = 10000 so it is out of view until OnClickBack puts it back at
    /// the origin.
    /// </summary>
    public static WidgetPlayerListDetail Create(FOX3api.Player player)
    {
        if (CurrentWidget != null)
        {
            Destroy(CurrentWidget);
        }

        var prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePlayerList/WidgetPlayerListDetail.prefab");
        Transform tempSceneUITransform = SceneManager.instance.GetNowSceneUI().transform;
        CurrentWidget = NGUITools.AddChild(tempSceneUITransform.parent.gameObject, prefab);
        tempSceneUITransform.localPosition = new Vector2(10000, 0);

        WidgetPlayerListDetail pldWidget = CurrentWidget.GetComponent<WidgetPlayerListDetail>();
        pldWidget.Init(player);
        return pldWidget;
    }

    /// <summary>
    /// The background state must be read before ShowBackground replaces it, or OnClickBack would
    /// restore the common background instead of the scene's own.
    /// </summary>
    public void Init(FOX3api.Player player)
    {
        this.previousBackground = MenuBG.instance.CurrentBG;
        this.previousBackgroundDepth = MenuBG.instance.GetDepth();
        this.previousBGDimension = MenuBG.instance.GetDimension();

        MenuBG.instance.SetDepth(0);
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");

        this.player = player;
        this.isKadaiLoaded = false;

        InitVisuals();
        pdm.SetPlayerDetails(player);
    }

    #endregion Public


    #region private

    /// <summary>
    /// InitPlayerData must run first because it creates playerItem and pentagon, which the later
    /// steps use; InitKadais creates the swipe that OnMagnifyIconPressed toggles.
    /// </summary>
    private void InitVisuals()
    {
        InitPlayerData();
        InitFormationData();
        InitMagnitudeIcon();
        InitKadais();
    }

    /// <summary>
    /// OnMagnifyIconPressed clears this handler and OnScaleIconFinished adds it back, so the icon
    /// does not respond while a tween runs.
    /// </summary>
    private void InitMagnitudeIcon()
    {
        UIEventTrigger trigger = playerItem.transform.parent.Find("MagnifyIcon").GetComponent<UIEventTrigger>();
        trigger.onRelease.Add(new EventDelegate(this.OnMagnifyIconPressed));
    }

    /// <summary>
    /// Chooses a direction by the old value of magnified. Enlarging moves the item's wrapper under
    /// the UI root, tweens it to the camera's position, scales the item to 1 and raises it to y =
    /// 162. Shrinking puts the wrapper back under this widget at originalPosition, returns the item
    /// to its local origin and scales it to 0.68.
    /// </summary>
    private void OnMagnifyIconPressed()
    {
        UIEventTrigger trigger = playerItem.transform.parent.Find("MagnifyIcon").GetComponent<UIEventTrigger>();
        { //clear
            trigger.onRelease.Clear();
        }

        Vector3 wrapperPos = Vector3.zero;
        Vector3 wrapperScale = Vector3.zero;
        Vector3 itemPos = Vector3.zero;
        playerItem.transform.parent.Find("MagnifyIcon").gameObject.SetActive(magnified);

        if (!magnified)
        {
            playerItem.transform.parent.parent =
                UIManager.instance.uiRoot.transform;
            
            //for Swipe
            wrapperPos = UIManager.instance.uiCamera.transform.localPosition;
            wrapperScale = Vector3.one;
            
            //for Player
            itemPos.y = 162f;
        }
        else
        {
            playerItem.transform.parent.parent = this.transform;
            
            //for Swipe
            wrapperPos = originalPosition;
            wrapperScale = new Vector3(scaleDownFactor, scaleDownFactor, 0f);
        }

        // The wrapper's Background and the pdm panel are shown while enlarging and hidden while
        // shrinking, and kadai swiping is off while enlarged.
        playerItem.transform.parent.Find("Background").gameObject.SetActive(!magnified);
        pdm.gameObject.SetActive(!magnified);

        swipe.EnableSwipe(magnified);

        TweenPosition.Begin(playerItem.transform.parent.gameObject, tweenDuration, wrapperPos);
        TweenPosition.Begin(playerItem.gameObject, tweenDuration, itemPos);
        // This finish event is the only place magnified flips, so the state changes only after the
        // animation ends.
        TweenScale scaleTween = TweenScale.Begin(playerItem.gameObject, tweenDuration, wrapperScale);
        scaleTween.AddOnFinished(this.OnScaleIconFinished);

        carousel.GetPagerControl().transform.localPosition = new Vector2(0, -30);
    }

    private void OnScaleIconFinished()
    {
        magnified = !magnified;
        InitMagnitudeIcon();
    }

    /// <summary>
    /// Loads kadais the first time the tab at KADAI_PAGE is shown; isKadaiLoaded keeps later visits
    /// from loading them again.
    /// </summary>
    private void TabCallback(string tabName, int tabIndex)
    {
        if (tabIndex == KADAI_PAGE && !isKadaiLoaded)
        {
            InitKadais();
            isKadaiLoaded = true;
        }

    }

    #region Visuals
    private void InitPlayerData()
    {
        // The card's tap also goes to OnMagnifyIconPressed, so tapping either the card or the icon
        // toggles magnification.
        playerItem = PlayerItemBig.Create(transform.FindChild("PlayerBig").gameObject, player, true, new Vector2(0.68f, 0.68f), null);
        playerItem.AddTapCallback(OnMagnifyIconPressed);

        //Store local pos
        originalPosition = playerItem.transform.parent.localPosition;

        ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
        bool isCoach = PlayerProxy.isPlayerCoach(configPlayer);

        // TeamBonus label
        GetLabelWithName("PlayerInfo/Text/TeamBonus").text = SingletonMono<LocalizationProxy>.instance.GetKey("Player.TeamBonus");

        //Check if there's a team
        ConfigRarity configPlayerRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);
        // Coaches get no flag or club icon. Other players get a 67 by 67 national flag when
        // nationalTeam is set, and otherwise their club emblem in their rarity's style.
        if (!isCoach)
        {
            if (configPlayer.nationalTeam)
            {
                var options = new WidgetCommonFlag.Options
                {
                    nationalityId = configPlayer.nationalityId,
                    width = 67,
                    height = 67
                };
                var widgetFlag = WidgetCommonFlag.Create(transform.FindChild("PlayerInfo/Icon/Flag").gameObject, options);
            }
            else
            {
                var widgetOptions = new WidgetCommonLeagueClubIcon.Options(-1, configPlayer.teamId, configPlayerRarity.iconEmblemType);
                var widget = WidgetCommonLeagueClubIcon.Create(transform.FindChild("PlayerInfo/Icon/ClubIcon").gameObject, widgetOptions);
            }
        }

        pentagon = transform.FindChild("SkillsPentagon").gameObject.GetComponent<SkillsPentagon>();
        pentagon.Init();
        // The shown level is never below MIN_PLAYER_LEVEL: with a minimum of 1, level 0 and a max
        // level of 50, the label reads "Lv.1/50".
        transform.FindChild("Tabs/LevelText").GetComponent<UILabel>().text
            = "Lv." + (Mathf.Max(SingletonMono<PlayerProxy>.instance.MIN_PLAYER_LEVEL,
                player.level) + "/" + configPlayerRarity.maxLevel);

        // Potential label
        transform.FindChild("Tabs/PotentialText").GetComponent<UILabel>().text
            = SingletonMono<LocalizationProxy>.instance.GetKey("Player.PotentialRate");

        transform.FindChild("Tabs/PotentialLabel").GetComponent<UILabel>().text
            = SingletonMono<PlayerProxy>.instance.GetPlayerFinalRating(player).ToString() ;

        // Limit break label
        transform.FindChild("Tabs/LimitbreakText").GetComponent<UILabel>().text
            = SingletonMono<LocalizationProxy>.instance.GetKey("Player.Limitbreak");
        
        transform.FindChild("Tabs/LimitbreakLabel").GetComponent<UILabel>().text
            = player.rebirths.ToRomanString();

        transform.FindChild("SpecialKadai/Group 29/skillKadai").GetComponent<UILabel>().text
            = SingletonMono<LocalizationProxy>.instance.GetKey("Player.Skill");

        SingletonMono<PlayerProxy>.instance.SetPlayerAsNew(player, false);

        // Stamina / Mental
        transform.FindChild("Title/Stamina/Text").gameObject.GetComponent<UILabel>().text
                    =   SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.Stamina");
        transform.FindChild("Title/Mental/Text").gameObject.GetComponent<UILabel>().text
                    =   SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.Mental");

        transform.FindChild("Title/Stamina/Label").gameObject.GetComponent<UILabel>().text
                    = player.parameters.subParams[ConfigPlayerSubParameter.STAMINA].ToString();
        transform.FindChild("Title/Mental/Label").gameObject.GetComponent<UILabel>().text
                   = player.parameters.subParams[ConfigPlayerSubParameter.MENTAL].ToString();



        // Back Button
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(backButton, OnClickBack, backButton);
        backButton.transform.Find("Label").GetComponent<UILabel>().text
            = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Back");

        transform.FindChild("DetailHeader/PlayerName").gameObject.GetComponent<UILabel>().text = configPlayer.name;
        
        // Rarity Star Icon
        if (!isCoach)
        {
            // The texture arrives through a callback, so the UITexture is looked up and filled
            // only when loading completes.
            SingletonMono<PlayerItemTextureLoader>.instance
                .GetRarityIconTexture(player.rarity,
                (Texture2D texture) => {
                    transform.FindChild("DetailHeader/RarityStar").gameObject.GetComponent<UITexture>().mainTexture = texture;

                });
        }
    }

    private void InitKadais()
    {
        List<KadaiProxy.PlayerKadai> primaryKadais = SingletonMono<KadaiProxy>.instance.GetSkillsFromPlayer(player);
        InitSkillList(primaryKadais);
        InitPlayerKadaiList(primaryKadais.Count > 0);
    }

    /// <summary>
    /// Slot i uses kadaiIcons[i], kadaiDepths[i] and noneKadais[i], and slots past the skill count
    /// keep their placeholders. Each button carries its PlayerKadai as the parameter that
    /// OnSkillClicked casts back.
    /// </summary>
    private void InitSkillList(List<KadaiProxy.PlayerKadai> kadais)
    {
        for( int i = 0; i < kadais.Count; ++i)
        {
            KadaiItem kadai = KadaiItem.Create(kadaiIcons[i], kadais[i], false, false);
            kadai.AdjustDepth(kadaiDepths[i]);
            kadai.WithKadaiNameLabel(kadais[i].configKadaiItem.name, false);
            kadaiIcons[i].SetActive(true);

            noneKadais[i].SetActive(false);

            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(kadaiIcons[i],
                                                                OnSkillClicked,
                                                                kadais[i]);
          }
    }

    private void OnSkillClicked(object parameter)
    {
        WidgetHeadCoachKadaiDetail.Create(SceneManager.instance.GetNowSceneGameObject(),
            (KadaiProxy.PlayerKadai)parameter);
    }

    /// <summary>
    /// Adds one slot's bonus to stats and returns the same object, unchanged for an empty slot.
    /// Additional rewards add config.reward flat. Other rewards take a percentage of the player's
    /// base value rather than of stats, so they do not compound: two 10% slots on base 80 add 8
    /// each, 16 in all.
    /// </summary>
    private FOX3api.PlayerStats GetKadaiRewardValue(KadaiProxy.PlayerKadai playerKadai, FOX3api.PlayerStats stats)
    {
        if (playerKadai.kadai == null)
            return stats;

        ConfigKadaiItem kadaiItem = playerKadai.configKadaiItem;
        ConfigPlayerParameterRarity config = SingletonMono<KadaiProxy>.instance.GetConfigKadaiPlayerParameterRarity(kadaiItem.rarity);

        if (config.rewardType == ConfigPlayerParameterValueType.PLAYER_PARAMETER_VALUE_TYPE_ADDITIONAL)
        {
            stats.parameters[kadaiItem.primaryStat1Type] += config.reward;
        }
        else
        {
            int playerParam = player.baseParameters.parameters[kadaiItem.primaryStat1Type];
            // The percentage bonus is taken from the base value, so the increment is
            // floor(base*reward/100). For example, base 80 with reward 10 gives 8
            // added.
            int increment = (int)Mathf.Floor( playerParam * config.reward / 100f);
            stats.parameters[kadaiItem.primaryStat1Type] += increment;
        }

        return stats;
    }

    /// <summary>
    /// Builds the swipe with at most 5 displayed plates (6 slots give 5, 3 give 3), then draws
    /// either a single pentagon or a comparison.
    /// </summary>
    private void InitPlayerKadaiList(bool hasKadai)
    {
        KadaiProxy.PlayerKadaiSlots playerKadaiSlots = SingletonMono<KadaiProxy>.instance.GetPlayerKadaiSlotsForPlayer(player);
        int numKdaiSlot = playerKadaiSlots.numKadaiSlot;
        WidgetKadaiSwipe.Options option = new WidgetKadaiSwipe.Options
        {
            playerKadaiSlots = playerKadaiSlots,
            numWidgets = numKdaiSlot,
            startSlot = 0,
            dispPlateNum = numKdaiSlot > 5 ? 5 : numKdaiSlot
        };

        swipe = WidgetKadaiSwipe.Create(transform.FindChild("WidgetKadaiSwipe").gameObject, option);

        bool hasEquipKadaiItem = (option.playerKadaiSlots.slot1.kadai != null ||
         option.playerKadaiSlots.slot2.kadai != null ||option.playerKadaiSlots.slot3.kadai != null ||
         option.playerKadaiSlots.slot4.kadai != null || option.playerKadaiSlots.slot5.kadai != null ||
         option.playerKadaiSlots.slot6.kadai != null);

        //If not boosted or player has no skills to boost on show single pentagon
        if (!hasEquipKadaiItem && !player.IsBoosted())
        {
            pentagon.SetParameters(player.parameters);
            return;
        }

        // Applies all six slot bonuses in turn to the result of CloneStats. The pentagon then
        // compares the non-boosted parameters with that result in the bonus color.
        FOX3api.PlayerStats boostedStats = player.parameters.CloneStats();
        boostedStats = GetKadaiRewardValue( option.playerKadaiSlots.slot1, boostedStats );
        boostedStats = GetKadaiRewardValue(option.playerKadaiSlots.slot2, boostedStats);
        boostedStats = GetKadaiRewardValue(option.playerKadaiSlots.slot3, boostedStats);
        boostedStats = GetKadaiRewardValue(option.playerKadaiSlots.slot4, boostedStats);
        boostedStats = GetKadaiRewardValue(option.playerKadaiSlots.slot5, boostedStats);
        boostedStats = GetKadaiRewardValue(option.playerKadaiSlots.slot6, boostedStats);

        pentagon.PentagonColor2 = pentagon.BonusColor;
        pentagon.SetParametersCompare(player.GetNonBoostedParameters(), boostedStats, true);
    }

    /// <summary>
    /// A negative position1 leaves the chart untouched. The first position shows at full opacity,
    /// and positions 2 to 4 at half opacity when 0 or higher; each also turns its text black. Child
    /// names come from the index: position1 = 3 selects Position/Position3 and TextPosition/text3.
    /// </summary>
    private void InitFormationData()
    {
        Transform formation = transform.FindChild("Formation");
        ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
        if (configPlayer.position1 < 0) return;

        formation.FindChild("Position/Position"+ configPlayer.position1.ToString()).gameObject.SetActive(true);
        formation.FindChild("TextPosition/text" + configPlayer.position1).GetComponent<UILabel>().color = Color.black;

        if (configPlayer.position2 > -1)
        {
            formation.FindChild("Position/Position" + configPlayer.position2.ToString()).gameObject.SetActive(true);
            formation.FindChild("Position/Position" + configPlayer.position2.ToString()).GetComponent<UISprite>().alpha = 0.5f;
            formation.FindChild("TextPosition/text" + configPlayer.position2).GetComponent<UILabel>().color = Color.black;
        }

        if (configPlayer.position3 > -1)
        {
            formation.FindChild("Position/Position" + configPlayer.position3.ToString()).gameObject.SetActive(true);
            formation.FindChild("Position/Position" + configPlayer.position3.ToString()).GetComponent<UISprite>().alpha = 0.5f;
            formation.FindChild("TextPosition/text" + configPlayer.position3).GetComponent<UILabel>().color = Color.black;
        }

        if (configPlayer.position4 > -1)
        {
            formation.FindChild("Position/Position" + configPlayer.position4.ToString()).gameObject.SetActive(true);
            formation.FindChild("Position/Position" + configPlayer.position4.ToString()).GetComponent<UISprite>().alpha = 0.5f;
            formation.FindChild("TextPosition/text" + configPlayer.position4).GetComponent<UILabel>().color = Color.black;
        }
    }
    #endregion Visuals
    #endregion private

    private UILabel GetLabelWithName(string name)
    {
        return transform.FindChild(name).gameObject.GetComponent<UILabel>();
    }
    
    /// <summary>
    /// Reverses Create and Init. The player item is destroyed on its own because enlarging moves
    /// its wrapper under the UI root, outside CurrentWidget.
    /// </summary>
    public void OnClickBack(object param)
    {
        MenuBG.instance.SetDepth(previousBackgroundDepth);
        MenuBG.instance.ShowBackground(previousBackground);
        MenuBG.instance.SetDimension(previousBGDimension[0], previousBGDimension[1]);
        Transform tempSceneUITransform = SceneManager.instance.GetNowSceneUI().transform;
        tempSceneUITransform.localPosition = new Vector2(0f, 0f);
        Destroy(playerItem.gameObject);
        Destroy(CurrentWidget);
        PlayerItemLongTap.ResetDragDrop();
    }

    /// <summary>
    /// The back key shrinks an enlarged view first and closes the widget only when the card is not
    /// enlarged.
    /// </summary>
    void Update() {
        if (DetectBackKey.IsBackKey())
        {
            if (!magnified) {
                OnClickBack(null);
            }
            else
            {
                OnMagnifyIconPressed();
            }
        }
    }
}
