/*
 * Plays the 3D reveal for the result of a draw, one card at a time, and then moves on to the draw
 * result scene. A prefab is loaded in the background by CreateResidentAsset, copied under the
 * Resident singleton the first time Init polls it, and released by FreeResidentAsset. Init keeps
 * only the drawn players worth revealing and starts their texture downloads; IsFinishInitScene
 * holds the scene until the downloads and the resident object are ready. UpdateScene then runs a
 * State machine that renders each card image off screen, starts each reveal through StartGachaOne
 * and reacts to animation events queued on GachaHelper components. It also draws the rating board
 * and waits for the continue button, until FinishScene restores the quality and frame-rate
 * settings and changes scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

internal class SceneShopGachaDetail : SceneTop<SceneShopGachaDetail>
{
    private static void InitResidentPrefab(GameObject prefab)
    {
        prefab.name = "gachaPrefab";
        var ret = NGUITools.AddChild(SingletonMono<Resident>.instance.gameObject, prefab);
        ret.name = RESIDENT_NAME;
        // Kept inactive so it neither renders nor animates while the scene is initialising;
        // UpdateScene calls gacha.SetActive(true) only once the first card image is ready.
        ret.SetActive(false);

        // DisplayModelと全く同じベクトル
        var retTrans = ret.transform;
        // The prefab's local transform is copied onto the copy after AddChild, so the copy matches
        // the prefab however AddChild placed it.
        var prefabTrans = prefab.transform;
        retTrans.localPosition = prefabTrans.localPosition;
        retTrans.localRotation = prefabTrans.localRotation;
        retTrans.localScale = prefabTrans.localScale;
    }

    #region Resident, Resource 関係

    /// <summary>
    /// FindResidentAsset only looks at the Resident object's direct children, so this name must be
    /// unique there and must match in both places.
    /// </summary>
    private const string RESIDENT_NAME = "GachaDetailData";

    /// <summary>
    /// Path under the gacha object of the card mesh; StartGachaOne puts the current
    /// BigItemTextureRenderer texture on its material.
    /// </summary>
    public const string CARD_OBJECT = "Gacha_Stage/Gacha_Stage_PlayerItem/PlayerItemFront";

    /// <summary>
    /// Init reveals a player only when both limits hold. For example, rating 85 with 4 stars is
    /// revealed, rating 90 with 3 stars is not, and rating 84 with 5 stars is not.
    /// </summary>
    public const int MIN_POTENTIAL_RATING_TO_OPEN_CARD_ON_MULTI_GACHA = 85;
    public const int MIN_STAR_TO_OPEN_CARD_ON_MULTI_GACHA = 4;

    /// <summary>
    /// Written by the load callback, polled and then cleared by WaitResidentAssetLoading, and
    /// cleared by FreeResidentAsset. Null means either that no load has been requested or that the
    /// result has already been used.
    /// </summary>
    static private AssetBundleRequest residentDataRequest;

    /// <summary>
    /// Set as soon as the load is requested, not when it completes, so a second CreateResidentAsset
    /// call made while the first load is still pending does not mount the bundle again.
    /// </summary>
    static private bool residentAssetExist = false;

    /// <summary>
    /// Starts the background load of the prefab bundle. Further calls do nothing until
    /// FreeResidentAsset clears the flag.
    /// </summary>
    public static void CreateResidentAsset()
    {
        if (residentAssetExist)
        {
            return;
        }
        // The callback only stores the request; WaitResidentAssetLoading polls isDone on it later.
        BundleResource.MountAndLoadASync<GameObject>("Init/Gacha/Prefab_0229/Gacha_All_New.prefab", (req) =>
        {
            residentDataRequest = req;
        });
        residentAssetExist = true;
    }

    /// <summary>
    /// Returns true while the caller must keep waiting, either because no request has arrived yet
    /// or because it is not done. On completion it copies the prefab into the scene once and
    /// returns false. If CreateResidentAsset was never called and no copy exists, Init keeps
    /// yielding on this.
    /// </summary>
    private static bool WaitResidentAssetLoading()
    {
        if (residentDataRequest != null && residentDataRequest.isDone)
        {

            var residentPrefab = residentDataRequest.asset as GameObject;
            InitResidentPrefab(residentPrefab);

            // Clearing the request makes sure the prefab is copied only once. After this, Init's
            // loop ends through FindResidentAsset instead.
            residentDataRequest = null;
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns the copy made by InitResidentPrefab, or null if it has not been made yet or has been
    /// destroyed.
    /// </summary>
    private static GameObject FindResidentAsset()
    {
        var node = SingletonMono<Resident>.instance.transform.FindChild(RESIDENT_NAME);
        if (node != null)
        {
            return node.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Undoes CreateResidentAsset. The flag is cleared first so a later CreateResidentAsset loads
    /// again. The bundle is unmounted only when a copy exists or a load result is still held, and
    /// the copy is destroyed if present.
    /// </summary>
    public static void FreeResidentAsset()
    {
        residentAssetExist = false;

        var residentObj = FindResidentAsset();
        if (residentObj != null || residentDataRequest != null)
        {
            // Uses the same path that CreateResidentAsset mounted.
            BundleResource.UnmountForResource("Init/Gacha/Prefab_0229/Gacha_All_New.prefab");
            if (residentObj != null)
            {
                UnityEngine.Object.Destroy(residentObj);
            }
            residentDataRequest = null;
        }
    }

    #endregion


    /// <summary>
    /// Settings for one card's reveal, worked out from its reward, its effect data and the draw
    /// category. They choose which ANIMATION_STATES tables to play and which scene parts to show or
    /// change.
    /// </summary>
    class GachaAnimationInfo
    {
        /// <summary>
        /// The declaration order matters: SwitchBallModel casts this value to an int and uses it to
        /// index OBJ_TO_CHANGE_MODEL_BY_BALL_TYPE, so NORMAL selects the A objects, SPECIAL_1 the B
        /// objects and SPECIAL_2 the C objects.
        /// </summary>
        public enum BallType
        {
            NORMAL,
            SPECIAL_1,
            SPECIAL_2,
        }

        /// <summary>
        /// True when the effect reports three or fewer shiny balls; SetAnimationEffects then hides
        /// LAST_BALLS_TO_HIDE instead of choosing a ball model.
        /// </summary>
        public bool hidingLastBall;
        public BallType ballTypeOfLastBall;
        public int numStars;
        /// <summary>
        /// Cleared only for coach-only draws. When false, the digit flicker does not run and the
        /// result digits are shown without their effect groups.
        /// </summary>
        public bool useScoreRandomAnimation;
        public bool isCoach;
        public int potentialRating;
        public Gacha3DLightingType lightingType;
        public Dictionary<String, String> normalStateNames;
        public Dictionary<String, String> skipStateNames;
        /// <summary>
        /// Set only for the SUNMOON, EVEING and NIGHT categories. FUTURE leaves it false, so
        /// "autoSkip" animation events are ignored for those draws.
        /// </summary>
        public bool autoSkip;

        public GachaAnimationInfo(int potentialRating, int rarity, int ballCount, BallType ballType, bool playerIsCoach, bool isGachaCoachOnly, FOX3api.ConfigGachaCategoryType gachaCategory)
        {
            // Star count from the rarity config. SetAnimationEffects uses it as
            // MATERIALS_FOR_PARTICLE[numStars - 1], so it must be between 1 and 8.
            this.numStars = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(rarity).stars;
            this.useScoreRandomAnimation = !isGachaCoachOnly;
            // A card counts as a coach card either when the whole draw is coach-only or when this
            // player is a coach.
            this.isCoach = isGachaCoachOnly || playerIsCoach;
            this.potentialRating = potentialRating;
            // lightType is the first index into ANIMATION_STATES: 0 sunny, 1 evening, 2 night.
            // FUTURE reuses the night tables and lighting but without autoSkip. A category that is
            // not listed leaves lightType at 0 and lightingType at its default value.
            int lightType = 0;
            switch (gachaCategory)
            {
                case FOX3api.ConfigGachaCategoryType.SUNMOON:
                    autoSkip = true;
                    lightType = 0;
                    lightingType = Gacha3DLightingType.SUNNY;
                    break;
                case FOX3api.ConfigGachaCategoryType.EVEING:
                    autoSkip = true;
                    lightType = 1;
                    lightingType = Gacha3DLightingType.EVENING;
                    break;
                case FOX3api.ConfigGachaCategoryType.NIGHT:
                    autoSkip = true;
                    lightType = 2;
                    lightingType = Gacha3DLightingType.NIGHT;
                    break;
                case FOX3api.ConfigGachaCategoryType.FUTURE:
                    lightType = 2;
                    lightingType = Gacha3DLightingType.NIGHT;
                    break;
            }

            // The ball index runs the opposite way to the enum: SPECIAL_2 goes to 0 (the C1
            // tables), SPECIAL_1 to 1 (C2) and NORMAL to 2 (C3). For example, a normal ball in the
            // evening plays ANIMATION_STATES[1][2].
            int ballTypeIndex = 0;

            ballTypeOfLastBall = ballType;
            if (ballTypeOfLastBall == BallType.SPECIAL_2)
            {
                ballTypeIndex = 0;
            }
            else if (ballTypeOfLastBall == BallType.SPECIAL_1)
            {
                ballTypeIndex = 1;
            }
            else
            {
                ballTypeIndex = 2;
            }

            // For example, shinyBallCount 3 hides the last-ball objects, while 4 keeps them and
            // lets SwitchBallModel pick the model.
            if (ballCount <= 3)
            {
                this.hidingLastBall = true;
            }
            else
            {
                this.hidingLastBall = false;
            }

            // Entry [0] holds the normal tables, played paused until the continue tap, and entry
            // [1] holds the skip tables, played at once.
            this.normalStateNames = ANIMATION_STATES[lightType][ballTypeIndex][0];
            this.skipStateNames = ANIMATION_STATES[lightType][ballTypeIndex][1];
        }
    }

    /// <summary>
    /// Progress of the current card. Prepare and WaitFirstBigImage happen once. Each card then goes
    /// from WaitTap (first card only) or Playing, through the DisplayPotentialRatingResult states
    /// that the score events set, to WaitNextGachaPrepare and WaitTapToFinish.
    /// </summary>
    private enum State
    {
        Prepare,
        WaitFirstBigImage,
        WaitTap,
        Playing,
        DisplayPotentialRatingResult,
        DisplayPotentialRatingResult1,
        DisplayPotentialRatingResult2,
        WaitNextGachaPrepare,
        WaitTapToFinish,
    }

    /// <summary>
    /// Renders one card image into a RenderTexture. It builds a PlayerItemBig under the root's
    /// DummyPlayer child, keeps the root and its camera active for a few frames so the camera can
    /// draw it, then deactivates the root. Two instances take turns by playerIndex parity, so the
    /// next card can be prepared while the current one is on show.
    /// </summary>
    class BigItemTextureRenderer
    {
        enum State
        {
            None,
            WaitBigItemCreation,
            WaitRendering,
            Done,
        }

        /// <summary>
        /// Read once from the root camera's targetTexture; every render on this instance writes
        /// into that same texture.
        /// </summary>
        public RenderTexture texture { get; private set; }

        State state;
        /// <summary>
        /// Frames left before the root is switched off. It is set to 3 when the big item finishes
        /// loading.
        /// </summary>
        int numFrameUntilRenderTextureObjDisable;

        public bool IsDone { get { return state == State.Done; } }

        PlayerItemBig pib;

        GameObject root;

        /// <summary>
        /// The root must have a child named "Camera" with a Camera component and a child named
        /// "DummyPlayer".
        /// </summary>
        public BigItemTextureRenderer(GameObject root)
        {
            this.root = root;
            this.texture = root.transform.Find("Camera").GetComponent<Camera>().targetTexture;
        }

        /// <summary>
        /// Activates the root and requests the big item asynchronously. IsDone stays false until
        /// PlayerItemBigLoaded runs and Update has counted down. Calling this again restarts the
        /// wait.
        /// </summary>
        public void StartRender(PlayerReward player)
        {
            var data = SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(player);
            root.SetActive(true);
            state = State.WaitBigItemCreation;
            PlayerItemBig.Create(root.transform.FindChild("DummyPlayer").gameObject, data, false, new Vector2(), PlayerItemBigLoaded);
        }

        /// <summary>
        /// Destroys the item from the previous render so that only one item sits under DummyPlayer.
        /// </summary>
        void PlayerItemBigLoaded(PlayerItemBig loadedItem)
        {
            if (pib != null)
            {
                GameObject.Destroy(pib.gameObject);
            }

            this.pib = loadedItem;
            this.state = State.WaitRendering;
            numFrameUntilRenderTextureObjDisable = 3;
        }

        /// <summary>
        /// Called once per frame by UpdateScene. With a count of 3 the first three calls count down
        /// 3→2→1→0, and the fourth call deactivates the root and sets Done.
        /// </summary>
        public void Update()
        {
            if (state == State.WaitRendering)
            {
                if (numFrameUntilRenderTextureObjDisable == 0)
                {
                    root.SetActive(false);
                    state = State.Done;
                }
                else
                {
                    --numFrameUntilRenderTextureObjDisable;
                }
            }
        }
    }

    private State state;

    /// <summary>
    /// Maps paths under the gacha object to their GameObjects and is filled by GetGachaGameObject.
    /// Failed lookups are not stored, so they are searched again on every call.
    /// </summary>
    private Dictionary<String, GameObject> gameObjectCache;

    /// <summary>
    /// Set to the isSkip argument of every SwitchAnimationStates call. Once the skip tables are
    /// playing, OnTap does not restart them.
    /// </summary>
    private bool skipDisabled;

    /// <summary>
    /// GachaHelper components on OBJECTS_WITH_HELPERS, gathered on the first UpdateScene; their
    /// animationEvents queues are emptied every frame.
    /// </summary>
    private List<GachaHelper> helpers;

    /// <summary>
    /// GachaHelper whose events carry sound-effect label names; UpdateSE handles them.
    /// </summary>
    private GachaHelper seHelper;

    /// <summary>
    /// Time.time of the last random digit change, used to space the changes at least 0.02 s apart.
    /// </summary>
    private float lastRandomUpdateTime;

    GameObject gacha;
    GameObject ui;
    GameObject continueBtn;

    /// <summary>
    /// Index of the current card in players and playerEffects. Its parity also selects the bigItems
    /// entry.
    /// </summary>
    int playerIndex;
    /// <summary>
    /// players and playerEffects are filled together in Init and must stay the same length, since
    /// both are read at playerIndex.
    /// </summary>
    List<PlayerReward> players;
    List<GachaAnimationEffect> playerEffects;

    /// <summary>
    /// Init sets this to false and no other line here assigns it, so as it stands
    /// useScoreRandomAnimation is always true and isCoach depends only on the player.
    /// </summary>
    private bool isCoachOnlyGacha;

    private ConfigGachaCategoryType gachaCategory;

    private List<BigItemTextureRenderer> bigItems;

    private GachaAnimationInfo animationInfo;

    /// <summary>
    /// Quality level at entry; FinishScene restores it.
    /// </summary>
    int prevQualityLevel;

    /// <summary>
    /// Set at the end of Init; IsFinishInitScene reports false until then.
    /// </summary>
    bool isInit;

    /// <summary>
    /// Cleared by StartGachaOne for every card and set by the "pause" animation event.
    /// WaitNextGachaPrepare does not move on without it.
    /// </summary>
    bool hasPauseEvent;

    /// <summary>
    /// Init runs as a coroutine, and the base scene polls IsFinishInitScene until it has finished.
    /// </summary>
    protected override void InitScene()
    {
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        // The loop ends once the copy exists, whether it was made earlier or by this call of
        // WaitResidentAssetLoading.
        while (FindResidentAsset() == null && WaitResidentAssetLoading())
        {
            yield return null;
        }

        this.state = State.Prepare;
        // The current level is saved before switching to the gacha quality level, so FinishScene
        // can restore it.
        prevQualityLevel = QualitySettings.GetQualityLevel();

        GraphicsUtility.TrySetQualityLevel("Fox3Gacha");

        // data.players and data.animationEffects are read with the same index i, so they are
        // parallel lists.
        var data = SingletonMono<GachaProxy>.instance.ResGachaDraw;
        gachaCategory = SingletonMono<GachaProxy>.instance.LastGachaCategory;
        isCoachOnlyGacha = false;
        players = new List<PlayerReward>();
        playerEffects = new List<GachaAnimationEffect>();


        {
            // Keeps every player who meets both limits and also tracks the highest rating, with
            // ties keeping the first. For example, [70 at 3 stars, 88 at 4 stars, 90 at 3 stars]
            // shows only the 88. With [70, 80] and no player qualifying, only the 80 at index 1 is
            // shown. An empty draw fails on data.players[0] below.
            int highestPotentialRatingPlayerId = 0;
            PlayerReward highestPotentialRatingPlayer = null;
            for (int i = 0; i < data.players.Count; ++i)
            {                
                var player = data.players[i].player;
                if (highestPotentialRatingPlayer == null || (player.potentialRating > highestPotentialRatingPlayer.potentialRating))
                {
                    highestPotentialRatingPlayerId = i;
                    highestPotentialRatingPlayer = data.players[highestPotentialRatingPlayerId].player;
                }

                int numStars = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity).stars;
                if (player.potentialRating >= MIN_POTENTIAL_RATING_TO_OPEN_CARD_ON_MULTI_GACHA && numStars >= MIN_STAR_TO_OPEN_CARD_ON_MULTI_GACHA)
                {
                    players.Add(data.players[i].player);
                    playerEffects.Add(data.animationEffects[i]);
                }
            }

            if (players.Count == 0)
            {
                // 少名くとも一人以上を表示する。
                players.Add(data.players[highestPotentialRatingPlayerId].player);
                playerEffects.Add(data.animationEffects[highestPotentialRatingPlayerId]);
            }
        }

        // The frame rate is unlocked for the reveal; FinishScene and OnDestroy lock it again.
        CommonUtils.LockFrameRate(false);
        ui = SceneManager.instance.GetNowSceneUI();

        // The two renderers used in turn: card 0 uses the first, card 1 the second, card 2 the
        // first again.
        bigItems = new List<BigItemTextureRenderer>();
        bigItems.Add(new BigItemTextureRenderer(ui.transform.FindChild("BigImageRenderer1").gameObject));
        bigItems.Add(new BigItemTextureRenderer(ui.transform.FindChild("BigImageRenderer2").gameObject));

        continueBtn = ui.transform.Find("ContinueBtn").gameObject;
        continueBtn.SetActive(false);

        var tapDetector = ui.transform.Find("TapDetector").GetComponent<InvisibleTapDetect>();
        // Taps anywhere go to OnTap, which only ever skips. The continue button is handled
        // separately in OnContinueButtonPressed.
        tapDetector.SetTapCallback(OnTap);

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(ui.transform.FindChild("ContinueBtn").gameObject, OnContinueButtonPressed);

        // テクスチャロード開始
        var playerIds = new List<int>();
        for (int i = 0; i < players.Count; ++i)
        {
            playerIds.Add(players[i].playerId);
        }
        // Only the players who will be shown are downloaded. IsFinishInitScene waits until
        // DownloadingCount reaches 0.
        SingletonMono<PlayerItemTextureLoader>.instance.DownloadPlayerTextures(playerIds);

        // Created last; GetGachaGameObject needs it, and it is first used from IsFinishInitScene
        // after isInit is set.
        gameObjectCache = new Dictionary<string, GameObject>();

        isInit = true;
        yield return null;
    }

    /// <summary>
    /// On every poll after Init, finds the gacha object again and rewinds it through
    /// ResetAnimations, which also turns its cameras off. The scene therefore stays hidden at frame
    /// 0 until all textures have downloaded.
    /// </summary>
    protected override bool IsFinishInitScene()
    {
        if (!isInit)
        {
            return false;
        }

        gacha = FindResidentAsset();
        ResetAnimations();

        return (SingletonMono<PlayerItemTextureLoader>.instance.DownloadingCount) == 0 && (gacha != null);
    }

    private PlayerReward GetCurrentPlayerReward()
    {
        return players[this.playerIndex];
    }

    /// <summary>
    /// Only valid when IsLastPlayer is false; callers check that first.
    /// </summary>
    private PlayerReward GetNextPlayerReward()
    {
        return players[this.playerIndex + 1];
    }

    private GachaAnimationEffect GetCurrentPlayerEffect()
    {
        return playerEffects[this.playerIndex];
    }

    /// <summary>
    /// Increments the index before checking it, so after the last card it returns false and leaves
    /// playerIndex equal to players.Count.
    /// </summary>
    private bool MoveNextPlayer()
    {
        ++this.playerIndex;
        return this.playerIndex < players.Count;
    }

    private bool IsLastPlayer()
    {
        return this.playerIndex == players.Count - 1;
    }

    /// <summary>
    /// Parity picks the renderer, for example playerIndex 3 gives bigItems[1] and NextBigItem gives
    /// bigItems[0], so the current and next cards never share a texture.
    /// </summary>
    private BigItemTextureRenderer CurrentBigItem()
    {
        return bigItems[this.playerIndex % 2];
    }

    private BigItemTextureRenderer NextBigItem()
    {
        return bigItems[(this.playerIndex + 1) % 2];
    }

    /// <summary>
    /// Looks up a path below the gacha object and caches the result. The null check uses Unity's
    /// object comparison, so a destroyed cached object is looked up again. On a miss it logs and
    /// returns null, and the callers use the result directly.
    /// </summary>
    private GameObject GetGachaGameObject(string name)
    {
        GameObject obj = null;
        gameObjectCache.TryGetValue(name, out obj);
        if (obj != null)
        {
            return obj;
        }
        var trans = gacha.transform.Find(name);
        if (trans == null)
        {
            DebugUtils.LogError("Gacha: Can't find gameObject for " + name);
            return null;
        }
        obj = trans.gameObject;
        gameObjectCache[name] = obj;
        return obj;
    }

    /// <summary>
    /// Indexed as [lightType][ballTypeIndex][0 normal or 1 skip]. Each dictionary maps a path under
    /// the gacha object to the Animator state that SwitchAnimationStates plays there. The outer
    /// order must match the lightType values 0, 1 and 2 set in GachaAnimationInfo.
    /// </summary>
    public static readonly List<List<List<Dictionary<string,string>>>> ANIMATION_STATES = new List<List<List<Dictionary<string, string>>>>()
    {
        // SUNNY
        new List<List<Dictionary<string, string>>>()
        {
            // C1
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group1" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C2
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group2" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C3
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group3" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Sunny"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
        },
        // EVENING
        new List<List<Dictionary<string, string>>>()
        {
            // C1
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group1" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C2
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group2" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C3
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group3" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Evenig"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
        },
        // NIGHT
        new List<List<Dictionary<string, string>>>()
        {
            // C1
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group1" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop1"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_01" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C2
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group2" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop2"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_02" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
            // C3
            new List<Dictionary<string, string>>()
            {
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachaFirst"},
                    { "Gacha3D_camera", "GachaFirst1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaFirst3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOn" },
                    { "Gacha_SE", "Gacha_SE_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group3" },
                }),
                (new Dictionary<string,string>()
                {
                    { "Gacha_Stage/Gacha_Stage_Score", "GachLoop"},
                    { "Gacha3D_camera", "GachaLoop1"},
                    { "Gacha_Stage/Gacha_Stage_PlayerItem", "GachaLoop3"},
                    { "Gacha_Stage/TopLight", "GachaTopLight_Night"},
                    { "Gacha_light", "GachaStageLightOnSkip" },
                    { "Gacha_SE", "Gacha_SE_Skip_03" },
                    { "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_group", "FX_Gacha_Score_group_Skip" },
                }),
            },
        },
    };

    /// <summary>
    /// Every list is indexed 0 sunny, 1 evening, 2 night by SetAnimationEffects. Paths repeated
    /// across keys are loaded once per call thanks to that method's local dictionary.
    /// </summary>
    public static readonly Dictionary<string, List<string>> OBJ_TO_CHANGE_MATERIAL_BY_GACHA_TYPE = new Dictionary<string, List<string>>()
    {
        
        {
            "Gacha_Field/Gacha_generic_british_large_194/Model/Gacha_AuroraVision/Gacha_AuroraVision1",
            new List<string>()
            {
                "Init/Gacha/Material/Gacha_AuroraVision_Sunny.mat",
                "Init/Gacha/Material/Gacha_AuroraVision_Evening.mat",
                "Init/Gacha/Material/Gacha_AuroraVision_Night.mat",
            }
        },
        {
            "GachaEffect/EffectAnime/RotateLineTop",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/ring04_Sunny.mat",
                "Init/Gacha/Effect/Material/ring04_Evening.mat",
                "Init/Gacha/Effect/Material/ring04_Night.mat",
            }
        },
        {
            "GachaEffect/EffectAnime/RotateLineCenter",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/ring04_Sunny.mat",
                "Init/Gacha/Effect/Material/ring04_Evening.mat",
                "Init/Gacha/Effect/Material/ring04_Night.mat",
            }
        },
        {
            "GachaEffect/EffectAnime/RotateLineBottom",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/ring04_Sunny.mat",
                "Init/Gacha/Effect/Material/ring04_Evening.mat",
                "Init/Gacha/Effect/Material/ring04_Night.mat",
            }
        },
        {
            "Gacha_Stage/Gacha_Stage_BgLight/Light",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/CommonLightO_Sunny.mat",
                "Init/Gacha/Effect/Material/CommonLightO_Evenig.mat",
                "Init/Gacha/Effect/Material/CommonLightO_Night.mat",
            }
        },
        {
            "Gacha_Stage/Gacha_Stage_BgLight/TopLight",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/CommonLightR_Sunny.mat",
                "Init/Gacha/Effect/Material/CommonLightR_Eveing.mat",
                "Init/Gacha/Effect/Material/CommonLightR_Night.mat",
            }
        },
        {
            "Gacha_Stage/Gacha_Stage_BgLight/TopLight2",
            new List<string>()
            {
                "Init/Gacha/Effect/Material/CommonLightO_Sunny.mat",
                "Init/Gacha/Effect/Material/CommonLightO_Evenig.mat",
                "Init/Gacha/Effect/Material/CommonLightO_Night.mat",
            }
        },
    };

    /// <summary>
    /// Shown during the normal animation and hidden during the skip animation by
    /// SwitchAnimationStates.
    /// </summary>
    public static readonly string[] OBJECTS_TO_DEACTIVATE_FOR_SKIP =
    {
        "FXsample",
        "Gacha_Field",
        "Gacha_Stage/Gacha_Stage_Ball",
        "Gacha_Stage/Gacha_Stage_EA",
        "Gacha_Stage/Gacha_Stage_AV",
        "Gacha_Stage/Gacha_Stage_Lid",
        "Gacha_Stage/TopLight",
        "GachaEffect/EffectAnime",
        "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_fix1",
        "Gacha_Stage/Gacha_Stage_Score/FX_Gacha_Score_fix2",
    };

    /// <summary>
    /// The opposite of the list above: hidden during the normal animation and shown during skip.
    /// </summary>
    public static readonly string[] OBJECTS_TO_ACTIVATE_FOR_SKIP =
    {
        "Gacha_Stage/Gacha_Stage_BgLight",
    };

    /// <summary>
    /// SwitchCoachStates hides these for coach cards and shows them otherwise; the next list does
    /// the reverse.
    /// </summary>
    public static readonly string[] OBJECTS_TO_DEACTIVATE_FOR_COACH =
    {
        "Gacha_Stage/Gacha_Stage_Score/Gacha_Score_base_group",
    };

    public static readonly string[] OBJECTS_TO_ACTIVATE_FOR_COACH =
    {
        "Gacha_Stage/Gacha_Stage_Score/Gacha_Score_Coachbase_group",
    };

    /// <summary>
    /// Hidden by SetAnimationEffects when the card has three or fewer shiny balls.
    /// </summary>
    public static readonly string[] LAST_BALLS_TO_HIDE =
    {
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball1/Ball1_4",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_center/Ballr2_4",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_center/Ballr2_4_FXsample",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4A_obj",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4B_obj",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4C_obj",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4_obj_FXsample",
        "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball3/Ball3_4_group",
    };

    /// <summary>
    /// Particle whose material is replaced with MATERIALS_FOR_PARTICLE[numStars - 1].
    /// </summary>
    public static readonly string PARTICLE_TO_CHANGE_MATERIAL_BY_STAR = "Gacha_Stage/Gacha_Stage_PlayerItem/LoopLight";

    /// <summary>
    /// Indexed by the star count minus one, for example 4 stars selects CardEffect04.mat; eight
    /// entries cover 1 to 8 stars.
    /// </summary>
    public static readonly string[] MATERIALS_FOR_PARTICLE =
    {
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect01.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect02.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect03.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect04.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect05.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect06.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect07.mat",
        "Init/Gacha/Effect/Material/CardFramEffect/CardEffect08.mat",
    };

    /// <summary>
    /// Index 0 is the ones position and index 1 the tens position, as used by
    /// SetPotentialRatingBoard.
    /// </summary>
    public static readonly string[] TWO_DIGIT_NUMBERS =
    {
        "Gacha_Stage/Gacha_Stage_Score/TwoDigits_1_group",
        "Gacha_Stage/Gacha_Stage_Score/TwoDigits_2_group",
    };

    /// <summary>
    /// Index 0 is ones, 1 tens and 2 hundreds, used for ratings of 100 and above.
    /// </summary>
    public static readonly string[] THREE_DIGIT_NUMBERS =
    {
        "Gacha_Stage/Gacha_Stage_Score/ThreeDigits_1_group",
        "Gacha_Stage/Gacha_Stage_Score/ThreeDigits_2_group",
        "Gacha_Stage/Gacha_Stage_Score/ThreeDigits_3_group",
    };

    /// <summary>
    /// These effect groups are parallel to the plain digit groups at the same index and are shown
    /// only when withEffect is true.
    /// </summary>
    public static readonly string[] EFFECT_TWO_DIGIT_NUMBERS =
    {
        "Gacha_Stage/Gacha_Stage_Score/FX_Digits_sample/TwoDigits_1_group",
        "Gacha_Stage/Gacha_Stage_Score/FX_Digits_sample/TwoDigits_2_group",
    };

    public static readonly string[] EFFECT_THREE_DIGIT_NUMBERS =
    {
        "Gacha_Stage/Gacha_Stage_Score/FX_Digits_sample/ThreeDigits_1_group",
        "Gacha_Stage/Gacha_Stage_Score/FX_Digits_sample/ThreeDigits_2_group",
        "Gacha_Stage/Gacha_Stage_Score/FX_Digits_sample/ThreeDigits_3_group",
    };

    /// <summary>
    /// The index is the digit shown, so DIGITS[7] is "score_7". Index 10 is what the coach methods
    /// pass.
    /// </summary>
    public static readonly string[] DIGITS =
    {
        "score_0",
        "score_1",
        "score_2",
        "score_3",
        "score_4",
        "score_5",
        "score_6",
        "score_7",
        "score_8",
        "score_9",
        "score_coach",
    };

    /// <summary>
    /// Paths whose GachaHelper events UpdateScene reads. Every path must carry a GachaHelper, or
    /// the null is dereferenced when its events are read.
    /// </summary>
    public static readonly string[] OBJECTS_WITH_HELPERS =
    {
        "Gacha3D_camera",
        "Gacha_Stage/Gacha_Stage_PlayerItem",
        "Gacha_Stage/Gacha_Stage_Score",
    };

    /// <summary>
    /// Slot i shows the i-th id from GetKadaiIdsFromConfigPlayer, so that list needs at least three
    /// entries.
    /// </summary>
    public static readonly string[] UNIQUE_CHALLENGES =
    {
        "Gacha_Stage/Gacha_Stage_Score/UniqueChallenge_group/UniqueChallenge_1_model",
        "Gacha_Stage/Gacha_Stage_Score/UniqueChallenge_group/UniqueChallenge_2_model",
        "Gacha_Stage/Gacha_Stage_Score/UniqueChallenge_group/UniqueChallenge_3_model",
    };

    /// <summary>
    /// Indexed by (int)BallType. Each entry lists the objects to show for that ball type, and
    /// SwitchBallModel hides the entries for the other types.
    /// </summary>
    public static readonly List<List<string>> OBJ_TO_CHANGE_MODEL_BY_BALL_TYPE = new List<List<string>>()
    {
        new List<string>()
        {
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4A_obj", 
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball3/Ball3_4_group/Ball3_4/Ball3_4A_obj"
        },
        new List<string>()
        {
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4B_obj", 
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball3/Ball3_4_group/Ball3_4/Ball3_4B_obj"
        },
        new List<string>()
        {
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball2/Ballr2_obj_group/Ballr2_4C_obj", 
            "Gacha_Stage/Gacha_Stage_Ball/Gacha_Stage_Ball3/Ball3_4_group/Ball3_4/Ball3_4C_obj"
        },
    };

    public static readonly string CAMERA_OBJECT = "Gacha3D_camera/MainCamera";
    public static readonly string CAMERA_CARD_OBJECT = "Gacha3D_camera/MainCardCamera";

    public static readonly string SE_OBJECT = "Gacha_SE";

    /// <summary>
    /// Sets up one card's look: clears the board (or shows the coach marks), swaps the lighting
    /// materials and lighting data, sets the star particle material, and either hides the last
    /// balls or picks their model. It reads animationInfo, so StartGachaOne must build that first.
    /// </summary>
    private void SetAnimationEffects()
    {
        // A coach card shows its coach marks at once without effects; other cards start blank
        // until the random flicker or the result fills them.
        if (animationInfo.isCoach)
        {
            SetPotentialRatingBoardForCoach(false);
        }
        else
        {
            ClearPotentialRatingBoard();
        }

        // Local cache so that a material path shared by several objects is loaded only once per
        // call.
        var loadedMaterial =  new Dictionary<string, Material>();

        var ite = OBJ_TO_CHANGE_MATERIAL_BY_GACHA_TYPE.GetEnumerator();
        int index = 0;
        // Maps the lighting type to the same 0/1/2 order as the material lists; any other value
        // keeps index 0.
        switch (animationInfo.lightingType)
        {
            case Gacha3DLightingType.SUNNY:
                index = 0;
                break;
            case Gacha3DLightingType.EVENING:
                index = 1;
                break;
            case Gacha3DLightingType.NIGHT:
                index = 2;
                break;
        }
        // Every key is handled independently, so the dictionary's enumeration order does not
        // matter.
        while (ite.MoveNext())
        {
            var key = ite.Current.Key;
            var materialName = ite.Current.Value[index];
            Material material = null;
            if (!loadedMaterial.TryGetValue(materialName, out material))
            {
                material = BundleResource.Load<Material>(materialName);
                loadedMaterial[materialName] = material;
            }
            var obj = GetGachaGameObject(key);
            obj.GetComponent<MeshRenderer>().material = material;
        }

        var cam = GetGachaGameObject(CAMERA_OBJECT).GetComponent<Camera>();

        // The lighting controller is given the main camera so it can apply the lighting data for
        // this card's lighting type.
        gacha.GetComponent<GachaController>().GetLightingController().TryApplyLightingData(animationInfo.lightingType, cam);

        // For example, numStars 5 loads CardEffect05.mat; a star count outside 1 to 8 is out of
        // range for the array.
        var star = BundleResource.Load<Material>(MATERIALS_FOR_PARTICLE[animationInfo.numStars - 1]);
        var particle = GetGachaGameObject(PARTICLE_TO_CHANGE_MATERIAL_BY_STAR);
        particle.GetComponent<ParticleSystemRenderer>().material = star;

        // Ball models are switched only when the last balls stay visible.
        if (animationInfo.hidingLastBall)
        {
            for (int i = 0; i < LAST_BALLS_TO_HIDE.Length; i++)
            {
                GetGachaGameObject(LAST_BALLS_TO_HIDE[i]).SetActive(false);
            }
        }
        else
        {
            SwitchBallModel(animationInfo.ballTypeOfLastBall);
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so the value is 0 to 99 and always takes
    /// the two-digit path with no effect groups.
    /// </summary>
    private void SetPotentialRatingBoardRandom()
    {
        SetPotentialRatingBoard(UnityEngine.Random.Range(0, 100), false);
    }

    /// <summary>
    /// Changes only the tens position to a random 0 to 9 and hides the three-digit groups. During
    /// DisplayPotentialRatingResult1 it runs next to SetPotentialRatingBoard1, which fixes the ones
    /// position.
    /// </summary>
    private void SetPotentialRatingBoardRandomCenter()
    {
        int digitIndex = UnityEngine.Random.Range(0, 10);
        SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[1], EFFECT_TWO_DIGIT_NUMBERS[1], digitIndex, false);
        DisableThreeDigitNumber();
    }

    private void DisableTwoDigitNumber()
    {
        for (int i = 0; i < TWO_DIGIT_NUMBERS.Length; ++i)
        {
            GetGachaGameObject(TWO_DIGIT_NUMBERS[i]).SetActive(false);
            GetGachaGameObject(EFFECT_TWO_DIGIT_NUMBERS[i]).SetActive(false);
        }
    }

    private void DisableThreeDigitNumber()
    {
        for (int i = 0; i < THREE_DIGIT_NUMBERS.Length; ++i)
        {
            GetGachaGameObject(THREE_DIGIT_NUMBERS[i]).SetActive(false);
            GetGachaGameObject(EFFECT_THREE_DIGIT_NUMBERS[i]).SetActive(false);
        }
    }

    /// <summary>
    /// Hides both digit sets with their effect groups, the same as calling DisableTwoDigitNumber
    /// and DisableThreeDigitNumber.
    /// </summary>
    private void ClearPotentialRatingBoard()
    {
        for (int i = 0; i < TWO_DIGIT_NUMBERS.Length; ++i)
        {
            GetGachaGameObject(TWO_DIGIT_NUMBERS[i]).SetActive(false);
            GetGachaGameObject(EFFECT_TWO_DIGIT_NUMBERS[i]).SetActive(false);
        }

        for (int i = 0; i < THREE_DIGIT_NUMBERS.Length; ++i)
        {
            GetGachaGameObject(THREE_DIGIT_NUMBERS[i]).SetActive(false);
            GetGachaGameObject(EFFECT_THREE_DIGIT_NUMBERS[i]).SetActive(false);
        }
    }

    /// <summary>
    /// Splits the rating into positions. For example, 87 shows 7 in ones and 8 in tens and hides
    /// the three-digit set, while 105 shows 5, 0 and 1 and hides the two-digit set.
    /// </summary>
    private void SetPotentialRatingBoard(int potentialRating, bool withEffect)
    {
        if (potentialRating < 100)
        {
            SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[0], EFFECT_TWO_DIGIT_NUMBERS[0], potentialRating % 10, withEffect);
            SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[1], EFFECT_TWO_DIGIT_NUMBERS[1], (potentialRating / 10) % 10, withEffect);
            DisableThreeDigitNumber();
        }
        else
        {
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[0], EFFECT_THREE_DIGIT_NUMBERS[0], potentialRating % 10, withEffect);
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[1], EFFECT_THREE_DIGIT_NUMBERS[1], (potentialRating / 10) % 10, withEffect);
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[2], EFFECT_THREE_DIGIT_NUMBERS[2], (potentialRating / 100) % 10, withEffect);
            DisableTwoDigitNumber();
        }
    }

    /// <summary>
    /// Both two-digit positions show DIGITS[10] in place of a number.
    /// </summary>
    private void SetPotentialRatingBoardForCoach(bool withEffect)
    {
        SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[0], EFFECT_TWO_DIGIT_NUMBERS[0], 10, withEffect);
        SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[1], EFFECT_TWO_DIGIT_NUMBERS[1], 10, withEffect);
        DisableThreeDigitNumber();
    }

    /// <summary>
    /// Fixes only the ones digit, for example 87 shows 7 and 105 shows 5, while the tens keeps
    /// flickering. It leaves the other digit set alone.
    /// </summary>
    private void SetPotentialRatingBoard1(int potentialRating, bool withEffect)
    {
        if (potentialRating < 100)
        {
            SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[0], EFFECT_TWO_DIGIT_NUMBERS[0], potentialRating % 10, withEffect);
        }
        else
        {
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[0], EFFECT_THREE_DIGIT_NUMBERS[0], potentialRating % 10, withEffect);
        }
    }

    private void SetPotentialRatingBoardForCoach1(bool withEffect)
    {
        SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[0], EFFECT_TWO_DIGIT_NUMBERS[0], 10, withEffect);
        DisableThreeDigitNumber();
    }

    /// <summary>
    /// Fixes the remaining positions: 87 sets tens to 8, while 105 sets tens to 0 and hundreds to 1
    /// and hides the two-digit set.
    /// </summary>
    private void SetPotentialRatingBoard2(int potentialRating, bool withEffect)
    {
        if (potentialRating < 100)
        {
            SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[1], EFFECT_TWO_DIGIT_NUMBERS[1], (potentialRating / 10) % 10, withEffect);
            DisableThreeDigitNumber();
        }
        else
        {
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[1], EFFECT_THREE_DIGIT_NUMBERS[1], (potentialRating / 10) % 10, withEffect);
            SetPotentialRatingBoardOne(THREE_DIGIT_NUMBERS[2], EFFECT_THREE_DIGIT_NUMBERS[2], (potentialRating / 100) % 10, withEffect);
            DisableTwoDigitNumber();
        }
    }

    private void SetPotentialRatingBoardForCoach2(bool withEffect)
    {
        SetPotentialRatingBoardOne(TWO_DIGIT_NUMBERS[1], EFFECT_TWO_DIGIT_NUMBERS[1], 10, withEffect);
        DisableThreeDigitNumber();
    }

    /// <summary>
    /// Activates one digit group and shows only the child named DIGITS[digitIndex]. The effect
    /// group and its matching digit are visible only when withEffect is set. A digitIndex outside 0
    /// to 10 leaves every digit child hidden.
    /// </summary>
    private void SetPotentialRatingBoardOne(string rootName, string effectRootName, int digitIndex, bool withEffect)
    {
        GetGachaGameObject(rootName).SetActive(true);
        GetGachaGameObject(effectRootName).SetActive(withEffect);

        for (int i = 0; i < DIGITS.Length; ++i)
        {
            GetGachaGameObject(rootName + "/" + DIGITS[i]).SetActive(i == digitIndex);
            GetGachaGameObject(effectRootName + "/" + DIGITS[i]).SetActive(withEffect && i == digitIndex);
        }
    }

    /// <summary>
    /// Fills the three challenge slots for the current player. An id of 0 hides its slot; any other
    /// id shows the slot with that challenge's image on the IconImage material. It runs at the
    /// start of each card and again when the card's continue button appears.
    /// </summary>
    private void SetUniqueChallenges()
    {
        var playerReward = GetCurrentPlayerReward();
        var playerConfig = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(playerReward.playerId);
        var uniqueChallenges = SingletonMono<KadaiProxy>.instance.GetKadaiIdsFromConfigPlayer(playerConfig);
        for (int i = 0; i < UNIQUE_CHALLENGES.Length; ++i)
        {
            var obj = GetGachaGameObject((UNIQUE_CHALLENGES[i]));
            if (uniqueChallenges[i] == 0)
            {
                obj.SetActive(false);
            }
            else
            {
                var kadaiConfig = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(uniqueChallenges[i]);
                var imageTex = SingletonMono<PlayerItemTextureLoader>.instance.LoadKadaiImageTexture(kadaiConfig.imageName);
                obj.SetActive(true);
                obj.transform.FindChild("IconImage").GetComponent<MeshRenderer>().material.mainTexture = imageTex;
            }
        }
    }

    /// <summary>
    /// Starts one card's reveal. It builds the animation settings, plays the normal tables paused
    /// behind the continue button for the first card or the skip tables at once for later ones,
    /// applies the coach and visual changes, puts the pre-rendered image on the card and turns the
    /// cameras on. It also starts rendering the next card's image.
    /// </summary>
    private void StartGachaOne()
    {
        var reward = GetCurrentPlayerReward();
        var effect = GetCurrentPlayerEffect();

        var configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(reward.playerId);
        var playerIsCoach = PlayerProxy.isPlayerCoach(configPlayer);
        var ballType = GetBallType(effect);

        this.animationInfo = new GachaAnimationInfo(
            reward.potentialRating,
            reward.rarity,
            effect.shinyBallCount,
            ballType,
            playerIsCoach,
            isCoachOnlyGacha,
            this.gachaCategory);

        // Only the first card waits for the continue tap. Every later card goes straight to the
        // skip tables so that it reaches its result sooner.
        if (playerIndex == 0)
        {
            SwitchAnimationStates(animationInfo.normalStateNames, false);
            continueBtn.SetActive(true);
            this.state = State.WaitTap;
        }
        else
        {
            SwitchAnimationStates(animationInfo.skipStateNames, true);
            continueBtn.SetActive(false);
            this.state = State.Playing;
        }

        // Coach parts are switched before SetAnimationEffects, which then fills or clears the
        // digit groups.
        SwitchCoachStates(animationInfo.isCoach);
        SetAnimationEffects();

        // 止めたらいけないから
        GetGachaGameObject(CARD_OBJECT).GetComponent<MeshRenderer>().material.mainTexture = this.CurrentBigItem().texture;
        // The cameras have been off since ResetAnimations, so nothing shows until the card is
        // fully set up.
        SetGachaVisible(true);
        
        SetUniqueChallenges();
        // Cleared for each card so that WaitNextGachaPrepare waits for this card's own "pause"
        // event.
        hasPauseEvent = false;

        // Rendering the next image now lets CanFinishAnimation finish as soon as possible; for the
        // last card there is no next image to wait for.
        if (!IsLastPlayer())
        {
            // for clicking speed
            NextBigItem().StartRender(GetNextPlayerReward());
        }
    }

    /// <summary>
    /// In WaitTap, sets every animator under the gacha object, including inactive ones, back to
    /// speed 1 and moves to Playing. In WaitTapToFinish, starts the next card or sets isFinish,
    /// which UpdateScene returns. Presses in other states do nothing.
    /// </summary>
    private void OnContinueButtonPressed(System.Object param)
    {
        switch (state)
        {
            case SceneShopGachaDetail.State.WaitTap:
                {
                    Animator[] animators = gacha.GetComponentsInChildren<Animator>(true);
                    for (int i = 0; i < animators.Length; ++i)
                    {
                        animators[i].speed = 1;
                    }
                    state = State.Playing;

                    continueBtn.SetActive(false);
                }
                break;
            case State.WaitTapToFinish:
                {
                    if (MoveNextPlayer())
                    {
                        StartGachaOne();
                    }
                    else
                    {
                        isFinish = true;
                    }
                }
                break;
        }
    }

    
    /// <summary>
    /// Ignored until the tutorial has finished. Otherwise, and only in Playing with the skip tables
    /// not yet running, it restarts the card on its skip tables. The "autoSkip" event goes through
    /// this same method, so the same conditions apply to it.
    /// </summary>
    private void OnTap()
    {
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
            return;
        }

        switch (state)
        {
            case State.Playing:
                {
                    if (!skipDisabled)
                    {
                        SwitchAnimationStates(this.animationInfo.skipStateNames, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Turns both the main and the card cameras of the gacha object on or off.
    /// </summary>
    private void SetGachaVisible(bool visible)
    {
        var cam = GetGachaGameObject(CAMERA_OBJECT).GetComponent<Camera>();
        cam.enabled = visible;

        cam = GetGachaGameObject(CAMERA_CARD_OBJECT).GetComponent<Camera>();
        cam.enabled = visible;
    }

    /// <summary>
    /// Hides the scene and restarts each animator's current layer-0 state at time 0, inactive ones
    /// included, so every poll of IsFinishInitScene leaves the object rewound.
    /// </summary>
    private void ResetAnimations()
    {
        SetGachaVisible(false);
        foreach (var animator in gacha.GetComponentsInChildren<Animator>(true))
        {
            var hash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
            animator.Play(hash, -1, 0.0f);
        }
    }

    /// <summary>
    /// Plays every listed state from time 0 on its object's animator, then sets the speed of all
    /// animators under the gacha object. Normal tables are left paused at speed 0 until the
    /// continue tap, while skip tables run at once at speed 1. It also shows or hides the
    /// skip-dependent objects and records isSkip in skipDisabled.
    /// </summary>
    private void SwitchAnimationStates(Dictionary<string, string> animationStates, bool isSkip)
    {
        skipDisabled = isSkip;

        bool normalized = !isSkip;

        var ite = animationStates.GetEnumerator();
        while (ite.MoveNext())
        {
            var key = ite.Current.Key;
            var val = ite.Current.Value;
            Animator ani = GetGachaGameObject(key).GetComponent<Animator>();
            ani.Play(val, -1, 0f);
        }

        var animators = gacha.GetComponentsInChildren<Animator>(true);
        float speed = normalized ? 0 : 1;
        for (int i = 0; i < animators.Length; ++i)
        {
            animators[i].speed = speed;
        }

        for (int i = 0; i < OBJECTS_TO_DEACTIVATE_FOR_SKIP.Length; ++i)
        {
            var obj = OBJECTS_TO_DEACTIVATE_FOR_SKIP[i];
            GetGachaGameObject(obj).SetActive(!isSkip);
        }

        for (int i = 0; i < OBJECTS_TO_ACTIVATE_FOR_SKIP.Length; ++i)
        {
            var obj = OBJECTS_TO_ACTIVATE_FOR_SKIP[i];
            GetGachaGameObject(obj).SetActive(isSkip);
        }
    }

    /// <summary>
    /// Coach cards hide the score base and show the coach base; other cards do the opposite.
    /// </summary>
    private void SwitchCoachStates(bool isCoach)
    {
        for (int i = 0; i < OBJECTS_TO_DEACTIVATE_FOR_COACH.Length; ++i)
        {
            var obj = OBJECTS_TO_DEACTIVATE_FOR_COACH[i];
            GetGachaGameObject(obj).SetActive(!isCoach);
        }

        for (int i = 0; i < OBJECTS_TO_ACTIVATE_FOR_COACH.Length; ++i)
        {
            var obj = OBJECTS_TO_ACTIVATE_FOR_COACH[i];
            GetGachaGameObject(obj).SetActive(isCoach);
        }
    }

    /// <summary>
    /// Shows the objects for the chosen ball type and hides those of the others. For example,
    /// SPECIAL_1 turns on the 4B objects and turns off 4A and 4C.
    /// </summary>
    private void SwitchBallModel(GachaAnimationInfo.BallType ballType)
    {
        int modelType = (int)ballType;
        for (int i = 0; i < OBJ_TO_CHANGE_MODEL_BY_BALL_TYPE.Count; ++i)
        {
            var objects = OBJ_TO_CHANGE_MODEL_BY_BALL_TYPE[i];
            if (i == modelType)
            {
                foreach (string obj in objects)
                {
                    GetGachaGameObject(obj).SetActive(true);
                }
            }
            else
            {
                foreach (string obj in objects)
                {
                    GetGachaGameObject(obj).SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Runs once per frame. It first handles the queued animation events, which may change state,
    /// then sound events, then the image renderers and the digit flicker, and only then the state
    /// switch, so a state set by an event is handled in the same frame. It returns isFinish.
    /// </summary>
    protected override bool UpdateScene()
    {
        // Built here rather than in Init so that GetGachaGameObject runs only after the gacha
        // object has been found.
        if (helpers == null)
        {
            helpers = new List<GachaHelper>();
            for (int i = 0; i < OBJECTS_WITH_HELPERS.Length; ++i)
            {
                helpers.Add(GetGachaGameObject(OBJECTS_WITH_HELPERS[i]).GetComponent<GachaHelper>());
            }
        }

        for (int i = 0; i < helpers.Count; ++i)
        {
            var helper = helpers[i];
            var events = helper.animationEvents;
            // Events are handled oldest first, and each is removed before it is handled.
            while (events.Count > 0)
            {
                var evName = events[0];
                DebugUtils.LogInfo("event " + evName);
                events.RemoveAt(0);
                
                switch (evName)
                {
                    case "applyAmbientLighting":
                        gacha.GetComponent<GachaController>().ApplyAmbientLightingEventData();
                        break;

                    case "autoSkip":
                        if (animationInfo.autoSkip)
                        {
                            OnTap();
                        }
                        break;

                    // Stops only the animator on this helper's object and marks that the card has
                    // reached its pause point.
                    case "pause":
                        {
                            var animator = helper.gameObject.GetComponent<Animator>();
                            animator.speed = 0;
                            hasPauseEvent = true;
                        }
                        break;

                    // scoreStop makes the state switch below show the whole rating; scoreStop1 and
                    // scoreStop2 split that into the ones digit, then the rest.
                    case "scoreStop":
                        this.state = State.DisplayPotentialRatingResult;
                        break;
                    case "scoreStop1":
                        this.state = State.DisplayPotentialRatingResult1;
                        break;
                    case "scoreStop2":
                        this.state = State.DisplayPotentialRatingResult2;
                        break;

                    default:
                        DebugUtils.LogWarning("not supported animation event :" + evName);
                        break;
                }
            }
        }

        UpdateSE();
        for (int i = 0; i < bigItems.Count; ++i)
        {
            bigItems[i].Update();
        }

        // The board flickers in Playing and, for the tens position only, in
        // DisplayPotentialRatingResult1.
        if (state == State.Playing || state == State.DisplayPotentialRatingResult1)
        {
            if (animationInfo.useScoreRandomAnimation)
            {
                // random waite は毎フレームのイベントだと7.5秒ぐらいかかるから
                // 少なすぎるとかっこ悪いから間隔を調整。
                var time = Time.time;
                // At 60 frames per second frames are about 0.0167 s apart, so the digits change
                // about every other frame.
                if (time - lastRandomUpdateTime > 0.020f)
                {
                    lastRandomUpdateTime = time;
                    switch (state)
                    {
                        case State.Playing:
                            SetPotentialRatingBoardRandom();
                            break;
                        case State.DisplayPotentialRatingResult1:
                            SetPotentialRatingBoardRandomCenter();
                            break;
                    }
                }
            }
        }

        switch (state)
        {
            // Shows the communication mark while the first card image renders.
            case State.Prepare:
                {
                    SingletonMono<CommMarkPanel>.instance.SetDisp(true);
                    CurrentBigItem().StartRender(GetCurrentPlayerReward());
                    state = State.WaitFirstBigImage;
                }
                break;
            case State.WaitFirstBigImage:
                // Once the first image is ready, hides the mark, activates the gacha object and
                // starts the first card.
                if (CurrentBigItem().IsDone)
                {
                    SingletonMono<CommMarkPanel>.instance.SetDisp(false);

                    gacha.SetActive(true);
                    StartGachaOne();
                }
                break;
            case State.WaitTap: break;
            case State.Playing:
                // イベント処理が遅いのを気にしなくてもいいように、毎フレームのイベントの代わりにランダム処理を入れ
                // ランダム処理の間隔を調整する事にしました。
                break;
            // Shows the full result once; the effect groups appear only when
            // useScoreRandomAnimation is set. The state then moves on so this does not repeat.
            case State.DisplayPotentialRatingResult:
                {
                    bool withEffect = animationInfo.useScoreRandomAnimation;
                    if (animationInfo.isCoach)
                    {
                        SetPotentialRatingBoardForCoach(withEffect);
                    }
                    else
                    {
                        SetPotentialRatingBoard(animationInfo.potentialRating, withEffect);
                    }

                    state = State.WaitNextGachaPrepare;
                }
                break;
            // Stays in this state and redraws the ones digit every frame until the scoreStop2
            // event arrives, while the tens position keeps flickering.
            case State.DisplayPotentialRatingResult1:
                {
                    bool withEffect = animationInfo.useScoreRandomAnimation;
                    if (animationInfo.isCoach)
                    {
                        SetPotentialRatingBoardForCoach1(withEffect);
                    }
                    else
                    {
                        SetPotentialRatingBoard1(animationInfo.potentialRating, withEffect);
                    }
                }
                break;
            case State.DisplayPotentialRatingResult2:
                {
                    bool withEffect = animationInfo.useScoreRandomAnimation;
                    if (animationInfo.isCoach)
                    {
                        SetPotentialRatingBoardForCoach2(withEffect);
                    }
                    else
                    {
                        SetPotentialRatingBoard2(animationInfo.potentialRating, withEffect);
                    }

                    state = State.WaitNextGachaPrepare;
                }
                break;
            // The continue button appears only when the next image is ready (or this is the last
            // card) and the card's pause event has arrived. The challenge slots are refreshed at
            // the same moment.
            case State.WaitNextGachaPrepare:
                if (CanFinishAnimation() && hasPauseEvent)
                {
                    SetUniqueChallenges();
                    continueBtn.SetActive(true);

                    state = State.WaitTapToFinish;
                }
                break;
            case State.WaitTapToFinish: break;
        }

        return isFinish;
    }

    /// <summary>
    /// Plays the sounds asked for by the SE object's events. One event may list several labels
    /// separated by commas, for example "A,B" plays two effects. Each name must parse as a
    /// SoundLabel.SELabel; a name that does not is logged and skipped, and the event is removed
    /// only after all its labels have been tried.
    /// </summary>
    private void UpdateSE()
    {
        // The lookup is retried each frame while no helper has been found.
        if(seHelper == null)
        {
            seHelper = GetGachaGameObject(SE_OBJECT).GetComponent<GachaHelper>();
        }

        if(seHelper != null)
        {
            var events = seHelper.animationEvents;
            while (events.Count > 0)
            {
                var evName = events[0];

                // 複数鳴らし対応
                var evNames = evName.Split(',');
                for (int i = 0; i < evNames.Length; ++i)
                {
                    try
                    {
                        var label = (SoundLabel.SELabel)Enum.Parse(typeof(SoundLabel.SELabel), evNames[i]);
                        SingletonMono<SoundProxy>.instance.PlaySoundEffect(label);
                    }
                    catch (Exception)
                    {
                        DebugUtils.LogWarning("se label name error: " + evNames[i]);
                    }
                }
                events.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// True for the last card, or when the other renderer has finished drawing the next card's
    /// image.
    /// </summary>
    private bool CanFinishAnimation()
    {
        return IsLastPlayer() || NextBigItem().IsDone;
    }

    /// <summary>
    /// Sets isFinish so the next UpdateScene returns true; the parameter is ignored.
    /// </summary>
    private void GotoResultScreen(object param)
    {
        isFinish = true;
    }

    /// <summary>
    /// Picks the ball type from the two color strings. Empty or "standard" in either gives NORMAL;
    /// "special_2" in both gives SPECIAL_2; "special_1" in either gives SPECIAL_1. For example,
    /// special_2 with special_1 gives SPECIAL_1, and special_2 with any other name falls through to
    /// NORMAL.
    /// </summary>
    private GachaAnimationInfo.BallType GetBallType(GachaAnimationEffect effect)
    {
        if (String.IsNullOrEmpty(effect.lastBallColor) || String.IsNullOrEmpty(effect.billboardColor))
        {
            return GachaAnimationInfo.BallType.NORMAL;
        }

        if (effect.lastBallColor == "standard" || effect.billboardColor == "standard")
        {
            return GachaAnimationInfo.BallType.NORMAL;
        }

        if (effect.lastBallColor == "special_2" && effect.billboardColor == "special_2")
        {
            return GachaAnimationInfo.BallType.SPECIAL_2;
        }

        if (effect.lastBallColor == "special_1" || effect.billboardColor == "special_1")
        {
            return GachaAnimationInfo.BallType.SPECIAL_1;
        }

        return GachaAnimationInfo.BallType.NORMAL;
    }

    /// <summary>
    /// Detaches every UI camera, moves it to layer 0, disables it and destroys it after 3 seconds.
    /// It hides the resident gacha object without destroying it, locks the frame rate again,
    /// restores the saved quality level and switches to the draw result scene.
    /// </summary>
    protected override void FinishScene()
    {
        foreach (var cam in ui.GetComponentsInChildren<Camera>(true))
        {
            GameObjectHelper.ChangeLayer(cam.gameObject, 0);
            cam.gameObject.transform.SetParent(null);
            cam.enabled = false;
            GameObject.Destroy(cam.gameObject, 3.0f);
        }
        gacha.SetActive(false);

        CommonUtils.LockFrameRate(true);

        QualitySettings.SetQualityLevel(prevQualityLevel);

        SceneManager.instance.ChangeScene(SceneManager.SceneName.GachaResult, true);
    }

    /// <summary>
    /// Locks the frame rate again even when the scene is destroyed without FinishScene running.
    /// </summary>
    private void OnDestroy()
    {
        CommonUtils.LockFrameRate(true);
    }
}
