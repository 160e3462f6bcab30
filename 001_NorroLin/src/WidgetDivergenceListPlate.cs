/*
 * Fills one plate in the divergence list, either for a difficulty or a league depending on
 * DivergenceProxy.listMode. Setup takes the options and branches to SetupDifficulty or
 * SetupLeagues. Each writes the texts and up to two condition rows through ProcCondition, which
 * also stores time data. They then decide whether the plate is unlocked, and that sets the locked
 * overlay, the condition panel and the button. FinishedFadeIn queues the unlock animation for a
 * plate marked nowUnlocked, and Update plays it. After Setup, Update also checks the stored time
 * data every frame and switches the plate between locked and unlocked whenever the result changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

public class WidgetDivergenceListPlate : MonoBehaviour
{
    /// <summary>
    /// ProcCondition fills at most two condition rows, however many conditions the config lists.
    /// </summary>
    private const int MAX_COND_NUM = 2;
    /// <summary>
    /// Only one of the two config fields is read, chosen by the proxy's list mode at Setup time. id
    /// must match that same kind of entry.
    /// </summary>
    public class Options
    {
        public int id;
        public DivergenceMatchLeagueConfig leagueMatchConfig;
        public DivergenceMatchDifficultyConfig difficultyMatchConfig;
        public SimpleButtonBase.buttonCallBack callbackFunc;
        public object callbackParam;
        /// <summary>
        /// Set when this plate has just become unlocked. The plate then stays showing as locked
        /// until FinishedFadeIn triggers the unlock animation.
        /// </summary>
        public bool nowUnlocked;
    }
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private UILabel subTitleLabel;
    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private UILabel[] conditionLabels = null;
    [SerializeField]
    private GameObject[] conditionObjs = null;
    [SerializeField]
    private GameObject buttonObj;
    [SerializeField]
    private GameObject noneOpenObj;
    [SerializeField]
    private GameObject difficultyPanelObj;
    [SerializeField]
    private GameObject leaguePanelObj;
    [SerializeField]
    private UITexture difficultyTexture;
    [SerializeField]
    private UITexture leagueTexture;
    [SerializeField]
    private GameObject conditionTopObj;
    [SerializeField]
    private GameObject newObj;
    [SerializeField]
    private UILabel remainCountLabel;
    [SerializeField]
    private UILabel roadRankLabel;
    [SerializeField]
    private GameObject subTextObj;
    private Options options;
    private ConfigDivergenceDifficulty difficultyConfig;
    private ConfigDivergenceLeague leagueConfig;
    /// <summary>
    /// Set by FinishedFadeIn and cleared by Update only once the animation has actually been
    /// started.
    /// </summary>
    private bool requestUnlocked;
    /// <summary>
    /// This stays false until Setup has run, so Update does no time checks on an unset plate.
    /// </summary>
    private bool setuped;
    private bool unlocked;
    private SimpleSpriteButton button;
    /// <summary>
    /// Produced by ProcCondition. It is cleared for a difficulty with zero remaining count, and
    /// null means Update never re-checks the lock.
    /// </summary>
    private DivergenceProxy.TimeDuration timeDuration;
    /// <summary>
    /// While this is true, Update's time check is skipped so it cannot switch the plate's lock
    /// state before the queued unlock animation has run.
    /// </summary>
    private bool waitUnlockAnim;

    /// <summary>
    /// The mode comes from the proxy, not from the options. If it is neither Difficulty nor
    /// Leagues, nothing is filled in, but setuped still becomes true.
    /// </summary>
    public void Setup(Options options)
    {
        this.options = options;
        this.waitUnlockAnim = false;

        switch (SingletonMono<DivergenceProxy>.instance.listMode)
        {
            case DivergenceProxy.ListMode.Difficulty:
                SetupDifficulty();
                break;

            case DivergenceProxy.ListMode.Leagues:
                SetupLeagues();
                break;

            default:
                break;
        }

        // This is set last, so Update's time check only begins once the lock state and
        // timeDuration are in place.
        this.setuped = true;
    }

    /// <summary>
    /// Fills the plate from options.difficultyMatchConfig. Unlike the league path, it shows a
    /// remaining-play count and forces the plate locked when that count is zero.
    /// </summary>
    private void SetupDifficulty()
    {
        this.difficultyConfig = options.difficultyMatchConfig.difficulty;

        this.leaguePanelObj.SetActive(false);
        this.difficultyPanelObj.SetActive(true);
        // A default panel texture is loaded first. The config banner is applied separately by
        // SetupBanner at the end.
        this.difficultyTexture.mainTexture = BundleResource.Load<Texture2D>("Init/SingleFiles/DivergenceDifficultyPanel/640x132/0.png");
        
        // 作成の共通化1
        SetTitleText(this.titleLabel, difficultyConfig.titleText, difficultyConfig.titleFontSize);

        // 作成の共通化2
        switch (difficultyConfig.widgetType)
        {
            // 難易度
            case DivergenceWidgetType.Difficulty:
            // Unknown widget types are handled like Difficulty: the subtitle goes into
            // subTitleLabel and the road rank label is hidden.
            default:
                SetTitleText(this.subTitleLabel, difficultyConfig.subtitleText, difficultyConfig.subtitleFontSize);
                this.roadRankLabel.gameObject.SetActive(false);
                break;
            // 旅路
            case DivergenceWidgetType.Journey:
                // A Journey hides the sub-text block and puts the subtitle into the road rank
                // label instead, leaving subTitleLabel unset.
                this.subTextObj.SetActive(false);
                this.roadRankLabel.text = difficultyConfig.subtitleText;
                break;
        }

        // 作成の共通化3
        SetTitleText(this.descriptionLabel, this.difficultyConfig.detailsText, this.difficultyConfig.detailsFontSize);

        // 作成の共通化4
        int remainCount = 0;
        // A negative count hides the label. Zero or more shows it, so 3 shows "3" and 0 shows "0"
        // and also locks the plate below.
        remainCount = SingletonMono<DivergenceProxy>.instance.GetRemainCountFromDifficultyId(options.id);

        if (remainCount >= 0)
        {
            this.remainCountLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.Difficulty.RemainCount", remainCount.ToString());
            this.remainCountLabel.gameObject.SetActive(true);
        }
        else
        {
            this.remainCountLabel.gameObject.SetActive(false);
        }
        // 作成の共通化5
        ProcCondition(options.difficultyMatchConfig.unlockConditions, options.difficultyMatchConfig.utcTimeConditions);

        // 時間条件も含めたアンロック処理
        this.unlocked = SingletonMono<DivergenceProxy>.instance.IsUnlockedDifficulty(options.id);

        // A zero count overrides the proxy's unlock answer. Clearing timeDuration stops Update
        // from unlocking the plate again by time.
        if (remainCount == 0)
        {
            this.unlocked = false;
            this.timeDuration = null;
        }

        if (this.unlocked)
        {
            // Unlike the league path, this branch does not set waitUnlockAnim, so Update's time
            // check stays active while the unlock animation is queued.
            if (this.options.nowUnlocked)
            {
                // これから開放されるので、ボタンは非表示かつ演出再生
                this.noneOpenObj.SetActive(true);
                this.conditionTopObj.SetActive(true);
                
            }
            else
            {
                // ボタンを表示
                if (this.options.callbackFunc != null)
                {
                    // The button is only attached when a callback exists. Otherwise an unlocked
                    // plate has no overlay but does not react to taps.
                    this.button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.buttonObj, this.OnClickButton);
                }

                this.noneOpenObj.SetActive(false);
                this.conditionTopObj.SetActive(false);
            }
        }
        else
        {
            // A locked plate shows the overlay and the condition panel. This can turn the panel
            // back on after ProcCondition hid it for having no conditions.
            this.noneOpenObj.SetActive(true);
            this.conditionTopObj.SetActive(true);
        }

        // The banner texture from ImagePool is set on the panel object's own UITexture component,
        // which the panel object must have.
        SetupBanner(options.difficultyMatchConfig.banner, difficultyPanelObj);
    }

    void SetupBanner(string banner, GameObject go)
    {
        DebugUtils.Log("SetupBanner:" + banner);
        // Every banner name is logged before the lookup.
        Texture2D texture2D = SingletonMono<ImagePool>.instance.GetTexture(banner);
        UITexture banner_texture = go.GetComponent<UITexture>();
        banner_texture.mainTexture = texture2D;
    }

    /// <summary>
    /// The same steps as SetupDifficulty, but read from options.leagueMatchConfig, with no
    /// remaining-count label and no zero-count lock.
    /// </summary>
    private void SetupLeagues()
    {
        this.leagueConfig = options.leagueMatchConfig.league;

        this.remainCountLabel.gameObject.SetActive(false);
        this.difficultyPanelObj.SetActive(false);
        this.leaguePanelObj.SetActive(true);
        this.leagueTexture.mainTexture = BundleResource.Load<Texture2D>("Init/SingleFiles/DivergenceLeaguesPanel/640x132/0.png");

        // 作成の共通化1
        SetTitleText(this.titleLabel, leagueConfig.titleText, this.leagueConfig.titleFontSize);

        // 作成の共通化2
        switch (leagueConfig.widgetType)
        {
            // 難易度
            case DivergenceWidgetType.Difficulty:
            default:
                SetTitleText(this.subTitleLabel, leagueConfig.subtitleText, this.leagueConfig.subtitleFontSize);
                this.roadRankLabel.gameObject.SetActive(false);
                break;
            // 旅路
            case DivergenceWidgetType.Journey:
                this.subTextObj.SetActive(false);
                this.roadRankLabel.text = leagueConfig.subtitleText;
                break;
        }

        // 作成の共通化3
        SetTitleText(this.descriptionLabel, this.leagueConfig.detailsText, this.leagueConfig.detailsFontSize);

        // 作成の共通化4
        ProcCondition(options.leagueMatchConfig.unlockConditions, options.leagueMatchConfig.utcTimeConditions);

        // 時間条件も含めたアンロック処理
        bool leagueUnlocked = SingletonMono<DivergenceProxy>.instance.IsUnlockedLeague(options.id);
        this.unlocked = leagueUnlocked;

        if (leagueUnlocked)
        {
            // A just-unlocked league sets waitUnlockAnim. This holds Update's time check off until
            // the unlock animation has been started.
            if (this.options.nowUnlocked)
            {
                // これから開放されるので、演出のために少し猶予を
                this.waitUnlockAnim = true;
                // ボタンは非表示かつ演出再生
                this.noneOpenObj.SetActive(true);
                this.conditionTopObj.SetActive(true);
            }
            else
            {
                // ボタンを表示
                if (this.options.callbackFunc != null)
                {
                    this.button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.buttonObj, this.OnClickButton);
                }

                this.noneOpenObj.SetActive(false);
                this.conditionTopObj.SetActive(false);
            }
        }
        else
        {
            this.noneOpenObj.SetActive(true);
            this.conditionTopObj.SetActive(true);
        }

        SetupBanner(options.leagueMatchConfig.banner, leaguePanelObj);
    }

    // テキスト設定しつつ、サイズからの設定も行う共通メソッド
    private void SetTitleText(UILabel uiLabel, string text, string size)
    {
        // The label's size is recorded after the text is set. If the helper returns a size below 5
        // (such as 0), that recorded size is put back.
        uiLabel.SetLineEndWrapText(text);
        int defaultFontSize = uiLabel.fontSize;
        int setFontSize = CommonUtils.SetUILabelFontSizeFromString(uiLabel, size);

        // 新しいフォントサイズに設定できなかったらデフォルトに設定
        if (setFontSize < 5)
        {
            uiLabel.fontSize = defaultFontSize;
        }
    }

    // 条件表示の共通化
    private void ProcCondition(List<ConfigDivergenceCondition> unlockConditions , Dictionary<ConfigDivergenceConditionType, string> utcTimeConditions)
    {
        // 時間条件に対応したデータを作ったので再作成
        this.timeDuration = SingletonMono<DivergenceProxy>.instance.GetTimeData(unlockConditions, utcTimeConditions);

        // With no conditions, every row and the panel are hidden and the method returns.
        // timeDuration has already been set above, so time polling still applies.
        if (unlockConditions == null || unlockConditions.Count <= 0)
        {
            for (int i = 0; i < this.conditionObjs.Length; i++)
            {
                this.conditionObjs[i].SetActive(false);
            }

            this.conditionTopObj.SetActive(false);
            return;
        }

        this.conditionTopObj.SetActive(true);

        // Rows past the condition count are hidden, and the loop returns early if there are fewer
        // row objects than two. For example, with two rows and one condition, row 0 shows the
        // description and row 1 is hidden.
        for (int i = 0; i < MAX_COND_NUM; i++)
        {
            if (i >= this.conditionObjs.Length)
            {
                return;
            }

            if (i >= unlockConditions.Count)
            {
                this.conditionObjs[i].SetActive(false);
            }
            else
            {
                this.conditionObjs[i].SetActive(true);
                // conditionLabels is indexed alongside conditionObjs, so it needs at least as many
                // entries as the rows that get shown.
                this.conditionLabels[i].text = unlockConditions[i].description;
            }
            
        }
    }

    /// <summary>
    /// タッチコールバック
    /// </summary>
    private void OnClickButton(object param)
    {
        // This is reached only through buttons created when callbackFunc was non-null. The check
        // also covers callbackFunc being cleared later.
        if (options.callbackFunc != null)
        {
            this.options.callbackFunc(this.options.callbackParam);
        }
    }

    // アンロック演出終了を入力されたらアンロック演出再生開始
    public void FinishedFadeIn(bool nowUnlocked)
    {
        // This only records the request. Update plays the animation on its next frame if the
        // locked overlay is active.
        requestUnlocked = nowUnlocked;
    }

    private void Update()
    {
        // アンロック演出再生
        if (requestUnlocked && noneOpenObj.activeSelf)
        {
            // This block runs only while the locked overlay is active. If the overlay is inactive,
            // requestUnlocked stays true until it becomes active.
            var animator = noneOpenObj.GetComponent<Animator>();

            // アニメーション済みのもので演出再生時間はある程度取っているので、連打しない限りは途中で止まらない
            if (animator != null)
            {
                // The state is restarted from time 0 on the default layer, so a repeated request
                // replays the animation from the start.
                animator.Play("RootUnLock", -1, 0.0f);
            }

            // ボタンを表示
            if (this.options.callbackFunc != null)
            {
                // The NEW marker appears only together with the button, so a plate without a
                // callback plays the animation but shows no marker.
                this.button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.buttonObj, this.OnClickButton);
                // NEWも表示
                this.newObj.SetActive(true);
            }

            this.conditionTopObj.SetActive(false);
            // Both flags are cleared after the animation starts. This lets the time check below
            // resume from the next frame for league plates.
            requestUnlocked = false;
            this.waitUnlockAnim = false;
        }

        // 時間条件を満たしたらアンロック
        if (!this.waitUnlockAnim && setuped && this.timeDuration != null)
        {
            // CheckNow is evaluated on every frame once Setup has run. The plate only changes when
            // the result differs from the stored unlocked state.
            bool nowUnlocked = this.timeDuration.CheckNow();

            // For example, if a time window opens, unlocked goes from false to true: the button is
            // created or re-enabled and the overlay is hidden. When the window closes, the reverse
            // happens.
            if (nowUnlocked != this.unlocked)
            {
                if (nowUnlocked)
                {
                    // The button is created only on the first unlock. Later unlocks re-enable the
                    // same component instead of creating a new one.
                    if (this.button == null)
                    {
                        // ボタンを表示
                        if (this.options.callbackFunc != null)
                        {
                            this.button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.buttonObj, this.OnClickButton);
                        }
                    }
                    else
                    {
                        this.button.enabled = true;
                    }

                    this.noneOpenObj.SetActive(false);
                    this.conditionTopObj.SetActive(false);
                }
                else
                {
                    if (this.button != null)
                    {
                        // Relocking disables the button component rather than removing it, so the
                        // later re-enable branch can reuse it.
                        this.button.enabled = false;
                    }
                    
                    this.noneOpenObj.SetActive(true);
                    this.conditionTopObj.SetActive(true);
                }

                // The new result is stored so the change is handled once per transition, not on
                // every frame.
                this.unlocked = nowUnlocked;
            }
        }
    }
}
