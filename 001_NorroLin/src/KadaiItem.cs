/*
 * Shows one kadai as an icon: a prefab instance whose child objects are switched on or off to
 * match one ShowType state, plus an image texture loaded by kadai id. Create builds the instance
 * and runs Init to cache the shadow widget. It then either sets the icon up from a PlayerKadai,
 * where CalcShowTypeFromPlayerKadai picks the state and SetupShow applies it, or only loads the
 * image. With use3d, SetupShow also creates a KadaiItemUnlockAnimation whose render texture feeds
 * chainLearningObj3d. AchievedIcon later moves the stored state to its achieved form and plays
 * that animation, which is destroyed when it ends or together with the icon.
 */
using UnityEngine;


using Torravan;

/// <summary>
/// 課題違いアイコン.
/// </summary>
public class KadaiItem : GameBehaviour
{
    /// <summary>オプション</summary>
    public class Options
    {
        public bool orderInTraining;
        public int orderKadaiSlotId;
        public int orederNonAssignKadaiId;
        public int uniqueKadaiSlotId;
        public FOX3api.Player player;
    }

    /// <summary>表示タイプ</summary>
    public enum ShowType
    {
        /// <summary>
        /// None is the starting value in CalcShowTypeFromPlayerKadai; SetupShow sends it to the
        /// default case, which hides every part.
        /// </summary>
        None,

        // Order 注文系
        OrderNonAssign,         // 未割り当て
        OrderNonLearning,       // 獲得済み
        OrderLearning,          // チャレンジ中
        OrderAchieved,          // 達成済み

        // Unique 限定系
        UniqueNonLearning,      // 未獲得
        UniqueLearning,         // 獲得済み
        UniqueAchieved,         // 達成済み
    };

    /// <summary>
    /// Shifts the depth of each listed part by the same amount, so the icon keeps its internal draw
    /// order while moving relative to other widgets; for example, an adjustment of 10 turns depths
    /// 1 and 2 into 11 and 12. SetWidgetDepth skips missing objects, but uniqueTextLabel and
    /// m_Image are dereferenced here and must be assigned.
    /// </summary>
    public void AdjustDepth(int adjustment)
    {
        SetWidgetDepth(uniqueObj, adjustment);

        SetWidgetDepth(chainNonAssignObj, adjustment);

        SetWidgetDepth(chainNonLearningObj, adjustment);

        SetWidgetDepth(chainLearningObj, adjustment);
        SetWidgetDepth(chainLearningObj3d, adjustment);

        SetWidgetDepth(backShadowObj, adjustment);

        SetWidgetDepth(uniqueLabelObj, adjustment);
        SetWidgetDepth(uniqueTextLabel.gameObject, adjustment);

        SetWidgetDepth(orderLabelObj, adjustment);
        SetWidgetDepth(orderTextLabel.gameObject, adjustment);

        SetWidgetDepth(m_Image.gameObject, adjustment);
    }

    /// <summary>課題の名前のラベルをつける.</summary>
    public void WithKadaiNameLabel(string kadaiName, bool isUnique = false)
    {
        // A null name hides both labels; otherwise exactly one label, the unique or the order one
        // as chosen by isUnique, is shown and takes the text.
        if (kadaiName == null)
        {
            uniqueLabelObj.SetActive(false);
            orderLabelObj.SetActive(false);
        }
        else if (isUnique)
        {
            uniqueLabelObj.SetActive(true);
            uniqueTextLabel.text = kadaiName;
            orderLabelObj.SetActive(false);
        }
        else
        {
            uniqueLabelObj.SetActive(false);
            orderLabelObj.SetActive(true);
            orderTextLabel.text = kadaiName;
        }
    }

    public void SetKadai(int kadaiId)
    {
        // kadaiId is stored before the lookup, so it keeps this value even when no config is found
        // and the texture stays as it was.
        this.kadaiId = kadaiId;
        FOX3api.ConfigKadaiItem configKadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
        this.SetKadai(configKadaiItem);
    }

    public void SetKadai(FOX3api.ConfigKadaiItem kadaiItem)
    {
        // Does nothing if either the config or m_Image is missing; otherwise the id is taken from
        // the config, and the texture is loaded by the config's image name and cast to Texture2D.
        if (kadaiItem != null && m_Image != null)
        {
            this.kadaiId = kadaiItem.id;
            string imageName = kadaiItem.imageName;
            m_Image.mainTexture = (Texture2D)SingletonMono<PlayerItemTextureLoader>.instance.LoadKadaiImageTexture(imageName);
        }
    }
    
    public void SetAlpha( float alpha )
    {
        // Alpha is set only on the root object's UIWidget; if the root has none, the call has no
        // effect.
        UIWidget widget = base.gameObject.GetComponent<UIWidget>();
        if( widget != null )
        {
            widget.alpha = alpha;
        }
    }

    public void SetupShow(ShowType showType, bool use3d = false)
    {
        // Stored so that AchievedIcon can derive the achieved state from the current one.
        this.nowShowType = showType;

        // Each use3d call replaces any earlier unlock animation with a new one whose render
        // texture goes into chainLearningObj3d's UITexture. DestroyUnlockAnimation also hides
        // chainLearningObj3d, and the switch below turns it back on where needed.
        if(use3d)
        {
            if (m_UnlockAnimation != null)
            {
                DestroyUnlockAnimation();
            }

            UITexture texture = chainLearningObj3d.GetComponent<UITexture>();
            m_UnlockAnimation = CreateUnlockAnimation(texture);
        }

        // Order states use a black shadow, and unique states a white one with uniqueObj shown.
        // NonAssign and NonLearning each show their own chain object. Learning shows
        // chainLearningObj, or its 3D version with use3d. Achieved shows only the 3D version, and
        // only with use3d.
        switch (showType)
        {
            case ShowType.OrderNonAssign:                
                {
                    uniqueObj.SetActive(false);
                    backShadowWidget.color = Color.black;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(true);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(false);
                }
                break;
            case ShowType.OrderNonLearning:
                {
                    uniqueObj.SetActive(false);
                    backShadowWidget.color = Color.black;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(true);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(false);
                }
                break;
            case ShowType.OrderLearning:
                {
                    uniqueObj.SetActive(false);
                    backShadowWidget.color = Color.black;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(!use3d);
                    chainLearningObj3d.SetActive(use3d);
                }
                break;
            case ShowType.OrderAchieved:
                {
                    uniqueObj.SetActive(false);
                    backShadowWidget.color = Color.black;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(use3d);
                }
                break;
            case ShowType.UniqueNonLearning:
                {
                    uniqueObj.SetActive(true);
                    backShadowWidget.color = Color.white;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(true);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(false);
                }
                break;
            case ShowType.UniqueLearning:
                {
                    uniqueObj.SetActive(true);
                    backShadowWidget.color = Color.white;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(!use3d);
                    chainLearningObj3d.SetActive(use3d);
                }
                break;
            case ShowType.UniqueAchieved:
                {
                    uniqueObj.SetActive(true);
                    backShadowWidget.color = Color.white;
                    backShadowObj.SetActive(true);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(use3d);
                }
                break;
            // None and any unlisted value hide every part, and the shadow colour is left
            // unchanged.
            default:
                {
                    uniqueObj.SetActive(false);
                    backShadowObj.SetActive(false);
                    chainNonAssignObj.SetActive(false);
                    chainNonLearningObj.SetActive(false);
                    chainLearningObj.SetActive(false);
                    chainLearningObj3d.SetActive(false);
                }
                break;
        }
    }
    /// <summary>課題が受託中であるかどうか.</summary>
    private bool isInChallenge(FOX3api.Kadai kadai)
    {
        // A null kadai counts as not in challenge.
        if (kadai == null)
        {
            return false;
        }
        return kadai.inChallenge;
    }

    /// <summary>
    /// PlayerKadaiからSetupShowのタイプを計算する.
    /// </summary>
    public ShowType CalcShowTypeFromPlayerKadai( KadaiProxy.PlayerKadai playerKadai, bool checkAchievedByXP = false )
    {
        // playerKadai must not be null. Priority: no kadai gives OrderNonAssign, then isSkill
        // selects the unique family, then achieved beats in-challenge, which beats not-learned.
        // Every branch assigns a state, so the result is never None.
        ShowType showType = ShowType.None;
        var rarity = playerKadai.configKadaiItemRarity;
        
        // 注文課題類
        if( playerKadai.kadai == null )
        {
            showType = ShowType.OrderNonAssign;
        }
        // 特別課題(固有課題うんぬん)
        else if (playerKadai.isSkill)
        {
            if (playerKadai.kadai.achieved)
            {
                showType = ShowType.UniqueAchieved;
            }
            else if (isInChallenge(playerKadai.kadai))
            {
                if( checkAchievedByXP )
                {
                    //注意：ここのifでチェックするXPの総量は「現在獲得済み(今挑戦中)の課題」に基づく。
                    //      挑戦中の課題を達成済みにするのが目的だからSetupShowをやり直す。
                    int totalPlayerXP = ChallengeProxy.GetKadaiXpWithPsuedo( playerKadai );
                    // The check includes equality: with xpToActivate 100, 100 XP gives
                    // UniqueAchieved and 99 XP gives UniqueLearning.
                    if( rarity.xpToActivate <= totalPlayerXP )
                    {
                        showType = ShowType.UniqueAchieved;
                    }
                    else
                    {
                        showType = ShowType.UniqueLearning;
                    }
                }
                else
                {
                    showType = ShowType.UniqueLearning;
                }
            }
            else
            {
                showType = ShowType.UniqueNonLearning;
            }
        }
        // 注文課題
        else
        {
            if (playerKadai.kadai.achieved)
            {
                showType = ShowType.OrderAchieved;
            }
            else if (isInChallenge(playerKadai.kadai))
            {
                if (checkAchievedByXP)
                {
                    //注意：ここのifでチェックするXPの総量は「現在獲得済み(今挑戦中)の課題」に基づく。
                    //      挑戦中の課題を達成済みにするのが目的だからSetupShowをやり直す。
                    int totalPlayerXP = ChallengeProxy.GetKadaiXpWithPsuedo( playerKadai );
                    // This is the same threshold test as the unique branch, giving OrderAchieved
                    // or OrderLearning.
                    if( rarity.xpToActivate <= totalPlayerXP )
                    {
                        showType = ShowType.OrderAchieved;
                    }
                    else
                    {
                        showType = ShowType.OrderLearning;
                    }
                }
                else
                {
                    showType = ShowType.OrderLearning;
                }
            }
            else
            {
                showType = ShowType.OrderNonLearning;
            }
        }

        return showType;
    }

    public void AchievedIcon()
    {
        // Maps each state that is not yet achieved to its family's achieved state; achieved states
        // and None keep their value.
        ShowType newShowType = this.nowShowType;
        switch( nowShowType )
        {
            case ShowType.None:
                {

                }
                break;
            case ShowType.OrderNonAssign:
            case ShowType.OrderNonLearning:
            case ShowType.OrderLearning:
                newShowType = ShowType.OrderAchieved;
                break;
            case ShowType.OrderAchieved:
                break;
            case ShowType.UniqueNonLearning:
            case ShowType.UniqueLearning:
                newShowType = ShowType.UniqueAchieved;
                break;
            case ShowType.UniqueAchieved:
                break;
        }

        // Taken before SetupShow, because SetupShow overwrites nowShowType.
        bool isChangedShowType = (nowShowType != newShowType);

        // Always takes the 3D path, so a fresh unlock animation is created and chainLearningObj3d
        // becomes the visible chain for achieved states.
        this.SetupShow(newShowType, true);

        // The animation plays only when the state actually changed. On completion it is destroyed,
        // which also clears the texture and hides chainLearningObj3d.
        if (isChangedShowType && m_UnlockAnimation != null)
	    {
            m_UnlockAnimation.Animate(() => {
                DestroyUnlockAnimation();
            });
        }
    }

    /// <summary>
    /// Loads the unlock prefab and instantiates it under the current scene's root object. When a
    /// texture is given, that texture is set to display the animation's render texture. The caller
    /// holds the returned object.
    /// </summary>
    static public KadaiItemUnlockAnimation CreateUnlockAnimation(UITexture texture)
    {
        var prefab = Torravan.BundleResource.Load<GameObject>("Init/KadaiUnlock/Prefab/UnLock.prefab");
    	GameObject scene = SingletonMono<Torravan.SceneManager>.instance.GetNowSceneGameObject();
    	KadaiItemUnlockAnimation animation = KadaiItemUnlockAnimation.Create(scene, prefab);

        if( texture != null )
            texture.mainTexture = animation.renderTexture;
        
        return animation;
    }

    void DestroyUnlockAnimation()
    {
        // The texture's reference to the render texture is cleared before the object is destroyed,
        // and chainLearningObj3d is hidden even when no animation existed.
        if (m_UnlockAnimation != null)
        {
            UITexture texture = chainLearningObj3d.GetComponent<UITexture>();
            if (texture != null)
            {
                texture.mainTexture = null;
            }

            Torravan.GameObjectHelper.SafeDestroy(m_UnlockAnimation.gameObject);
            m_UnlockAnimation = null;
        }
        chainLearningObj3d.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // The unlock animation sits under the scene object rather than under this icon, so it is
        // destroyed here along with the icon.
        DestroyUnlockAnimation();
    }

    /// <summary>
    /// Creates an icon under parent and sets it up from playerKadai; the state, object name and
    /// image are all applied through SetupPlayerKadai.
    /// </summary>
    public static KadaiItem Create(GameObject parent, KadaiProxy.PlayerKadai playerKadai, bool use3d = false, bool checkAchievedByXP = false )
    {
        var prefab = LoadPrefab();
        GameObject obj = NGUITools.AddChild(parent, prefab);
        KadaiItem kadaiItem = obj.GetComponent<KadaiItem>();

        // Init must run before setup because SetupShow writes backShadowWidget.color.
        kadaiItem.Init();
        kadaiItem.SetupPlayerKadai( playerKadai, use3d, checkAchievedByXP );

        return kadaiItem;
    }

    /// <summary>
    /// Creates a plain icon, optionally from a prefab supplied by the caller so none is loaded; the
    /// state is left for the caller to set with SetupShow. A kadaiId of 0 or less loads no image.
    /// </summary>
    public static KadaiItem Create(GameObject parent, int kadaiId = 0, GameObject prefab = null)
    {
        if (prefab == null)
        {
            prefab = LoadPrefab();
        }
        GameObject obj = NGUITools.AddChild( parent, prefab );
        obj.name = "KadaiItem";
        KadaiItem kadaiItem = obj.GetComponent<KadaiItem>();

        kadaiItem.Init();

        if (0 < kadaiId)
        {
            kadaiItem.SetKadai(kadaiId);
        }

        return kadaiItem;
    }

    public static GameObject LoadPrefab()
    {
        return Torravan.BundleResource.Load<GameObject>("Items/KadaiItem/KadaiItem.prefab");
    }

    private void Init()
    {
        backShadowWidget = backShadowObj.GetComponent<UIWidget>();
    }

    void SetupPlayerKadai(KadaiProxy.PlayerKadai playerKadai, bool use3d, bool checkAchievedByXP)
    {
        var showType = CalcShowTypeFromPlayerKadai( playerKadai, checkAchievedByXP );

        if (showType != ShowType.None)
        {
            // The id comes from configKadaiItem, and SetKadai then looks the config up again by
            // that id to load the image.
            kadaiId = playerKadai.configKadaiItem.id;
            gameObject.name = WIDGET_NAME;
            SetupShow(showType, use3d);

            SetKadai(kadaiId);
        }
    }

    /// <summary>
    /// Adds adjustment to the widget's depth, so negative values lower it; a null object or one
    /// without a UIWidget is skipped.
    /// </summary>
    private void SetWidgetDepth(GameObject go, int adjustment)
    {
        if (go == null) { return; }
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget == null) { return; }

        widget.depth += adjustment;
    }

    private void SetWidgetDimension(GameObject go, int width, int height)
    {
        if (go == null) { return; }
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget == null) { return; }

        widget.width = width;
        widget.height = height;
    }

    public const string WIDGET_NAME = "KadaiItem";
    [SerializeField]
    private ShowType nowShowType;

    [SerializeField]
    private int kadaiId;

    // 固有課題
    [SerializeField]
    public GameObject uniqueObj;

    // 注文アイコン
    [SerializeField]
    public GameObject chainNonAssignObj;
    [SerializeField]
    public GameObject chainNonLearningObj;
    [SerializeField]
    public GameObject chainLearningObj;
    [SerializeField]
	public GameObject chainLearningObj3d;

    // 背景シャドウ
    [SerializeField]
    public GameObject backShadowObj;

    // 注文、固有アイコンの上に出るやつ
    [SerializeField]
    public GameObject uniqueLabelObj;
    [SerializeField]
    public UILabel uniqueTextLabel;
    [SerializeField]
    public GameObject orderLabelObj;
    [SerializeField]
    public UILabel orderTextLabel;

    /// <summary>
    /// Cached by Init from backShadowObj; it is null until Init has run.
    /// </summary>
    UIWidget backShadowWidget;

    [SerializeField]
    public UITexture m_Image;

    /// <summary>
    /// Set by SetupShow when use3d is true, and cleared by DestroyUnlockAnimation.
    /// </summary>
    KadaiItemUnlockAnimation m_UnlockAnimation;
}
