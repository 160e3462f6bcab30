/*
 * Fills one challenge category plate from Options. Setup picks the 192x228 panel image for the
 * story's type and rarity, switches between the order and unique titles, and shows the rarity
 * marker and icon. It also shows the count from ChallengeUtil.CalcNoAchivedKadaiNum and the
 * localized ticket text. When that count is zero, the lock mask is shown and no click handler is
 * registered; otherwise the first click passes the Options back to options.callback.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class ChallengeCategoryPlateWidget : MonoBehaviour
{
#pragma warning disable 0649
	/// <summary>
	/// Element i is shown for rarity i+1, and a rarity beyond the array length shows none.
	/// </summary>
	[SerializeField]
	private GameObject[] kadaiRarityObjs;

	[SerializeField]
	private GameObject orderTitleObj;
	[SerializeField]
	private GameObject uniqueTitleObj;

	[SerializeField]
	private UILabel noAchievedLabel;
	[SerializeField]
	private UILabel requiredTicketLabel;
	[SerializeField]
	private GameObject buttonObj;
	[SerializeField]
	private UITexture imageTexture;

	/// <summary>
	/// 課題アイコン.
	/// </summary>
	[SerializeField]
	private UISprite kadaiIconSpr;

	/// <summary>
	/// ガイドのチュートリアル用ダミー課題ボタン位置合わせ用.
	/// </summary>
	[SerializeField]
	public UIWidget tutorialButton;

	/// <summary>
	/// 鍵がかかってることを示すマスク.
	/// </summary>
	[SerializeField]
	private GameObject maskObj;
#pragma warning restore 0649

    //---------------------------------------
    private class WidgetImageInfo
    {
		public WidgetImageInfo( int _rarity, string _imagePath )
		{
			rarity = _rarity;
			imagePath = _imagePath;
		}

		/// <summary>
		/// Loads through BundleResource on each call; this class keeps no cached texture.
		/// </summary>
		public Texture2D LoadImage()
		{
			Texture2D tex = BundleResource.Load<Texture2D>(imagePath);
			return tex;
		}

        public int rarity;
        public string imagePath;
    }

    //---------------------------------------
    private WidgetImageInfo[] order_images = new WidgetImageInfo[]{
        new WidgetImageInfo(1, "Init/SingleFiles/KadaiPanelImage/192x228/order_1.png")
        ,new WidgetImageInfo(2, "Init/SingleFiles/KadaiPanelImage/192x228/order_2.png")
        ,new WidgetImageInfo(3, "Init/SingleFiles/KadaiPanelImage/192x228/order_3.png")
        ,new WidgetImageInfo(4, "Init/SingleFiles/KadaiPanelImage/192x228/order_4.png")
        ,new WidgetImageInfo(5, "Init/SingleFiles/KadaiPanelImage/192x228/order_5.png")
    };
    /// <summary>
    /// Used when the story's ability type is Skill, and order_images otherwise; both tables cover
    /// rarities 1 to 5 only.
    /// </summary>
    private WidgetImageInfo[] unique_images = new WidgetImageInfo[]{
        new WidgetImageInfo(1, "Init/SingleFiles/KadaiPanelImage/192x228/unique_1.png")
        ,new WidgetImageInfo(2, "Init/SingleFiles/KadaiPanelImage/192x228/unique_2.png")
        ,new WidgetImageInfo(3, "Init/SingleFiles/KadaiPanelImage/192x228/unique_3.png")
        ,new WidgetImageInfo(4, "Init/SingleFiles/KadaiPanelImage/192x228/unique_4.png")
        ,new WidgetImageInfo(5, "Init/SingleFiles/KadaiPanelImage/192x228/unique_5.png")
    };

    //---------------------------------------
    public class Options
    {
        public ConfigChallengeStory story;
        public int index;
        public CallbackClick callback;
    }

	public delegate void CallbackClick(Options options);

    //---------------------------------------
    private Options options;
    /// <summary>
    /// Set after the first click and never cleared here, so later clicks are ignored.
    /// </summary>
    private bool bPressed = false;

    // Setup
    public void Setup(Options _options)
    {
        bool bHasOne = false;

        options = _options;
    
        // キャラクター画像
        isUnique = (options.story.abilityType == ConfigAbilityType.Skill);
        rarityNo = options.story.kadaiRarity;

        WidgetImageInfo info = SearchWidgetImageInfo(isUnique, rarityNo);
        // A rarity outside 1 to 5 falls back to 1, and the replaced rarityNo also drives the
        // rarity marker and icon, so a rarity-7 story shows as rarity 1 throughout.
        if (info == null)
        {
            // 検索できなかった場合は１を指定しておく
            rarityNo = 1;
            info = SearchWidgetImageInfo(isUnique, rarityNo);
        }
        imageTexture.mainTexture = info.LoadImage();

        // 課題名
        if (isUnique)
        {
            orderTitleObj.SetActive(false);
            uniqueTitleObj.SetActive(true);
        }
        else
        {
            orderTitleObj.SetActive(true);
            uniqueTitleObj.SetActive(false);
        }

        // 未クリア数
        int cleared = ChallengeUtil.CalcNoAchivedKadaiNum(options.story);
        // A positive count unlocks the plate at the end of Setup.
        if ( cleared > 0 ) {
	        bHasOne = true;
        } else {
			bHasOne = false;
        }
        noAchievedLabel.text = cleared.ToString();

        // 必要チケット
        requiredTicketLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey(
            "Match.Challenge.CategorySelect.RequiredTickets", options.story.requiredTickets.ToString());
    
        // レア度
        for(int i=0; i<kadaiRarityObjs.Length; i++)
        {
            // For rarityNo 3 only element 2 is active.
            if (i == (rarityNo - 1))
            {
                kadaiRarityObjs[i].SetActive(true);
            }
            else
            {
                kadaiRarityObjs[i].SetActive(false);
            }
        } 

        // 課題アイコン
        string spriteName = ChallengeProxy.instance.GetKadaiIconSpriteName(rarityNo, isUnique);
        kadaiIconSpr.spriteName = spriteName;

        // ボタンCallback登録
        if ( bHasOne ) {
			maskObj.SetActive( false );
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonObj, OnButtonCallBack);
        } else {
        	maskObj.SetActive( true );
        }
    }

    // ボタンCallback
    private void OnButtonCallBack(object param)
    {
        // The flag is checked first and set after the callback, so only the first press reaches
        // it; with no callback the flag is still set.
        if (bPressed) return;
        if (options.callback != null)
        {
            options.callback(options);
        }
        bPressed = true;
    }

    // WidgetImageInfo取得
    private WidgetImageInfo SearchWidgetImageInfo(bool isUnique, int rarity)
    {
        WidgetImageInfo[] infos = null;
        if (isUnique)
        {
            infos = unique_images;
        }
        else
        {
            infos = order_images;
        }

        // A linear search that returns the first entry whose rarity matches, or null.
        int count = infos.Length;
        for(int i=0; i<count; i++)
        {
            if (infos[i].rarity == rarity)
            {
                return infos[i];
            }
        }

        return null;
    }

    //---------------------------------------
    // 課題内容
    private bool isUnique;
    private int rarityNo;
}
