/*
 * Fills one shop entry prefab from a ShopProxy.Item and turns its button into a purchase trigger
 * that passes the item to a callback. Setup finds the WidgetShop already on the object and runs
 * Init, which sets the icon, texts, price, ribbon, expiry and remaining amount. UpdateExpire can
 * be polled while needUpdate is true. When the time runs out or the limit is reached, items
 * without a sku are greyed out and disabled, while sku items only lose their bundle, amount, time
 * and ribbon labels.
 */
using UnityEngine;
using Torravan;

public class WidgetShop : MonoBehaviour
{
    public delegate void OnPurchaseDelegate(ShopProxy.Item item);

    /// <summary>
    /// With imageName "abc" the loaded path is "Player_ItemImage/100x100/abc.png".
    /// </summary>
    private const string IconPath = "Player_ItemImage/100x100/{0}.png";

    private WidgetShop.OnPurchaseDelegate callback;
    private ShopProxy.Item item;
    private Torravan.SimpleSpriteButton button;

    private UILabel labelLeftTime;
    private UILabel labelLeftValue;
    /// <summary>
    /// The last whole-second remaining time seen, so the label is rebuilt only when that second
    /// changes.
    /// </summary>
    private int currentLeftSec;

    /// <summary>
    /// Boolが有効だったら、このフラグをつける。
    /// </summary>
    public bool needUpdate = false;

    #region static

    public static Texture2D LoadIcon( string imageName )
    {
        Texture2D texture = BundleResource.Load<Texture2D>( string.Format( IconPath, imageName ) );
        // A missing icon is logged and null is returned.
        if ( texture == null )
        {
            DebugUtils.LogWarning( "Icon Image:" + imageName + " is not found" );
        }

        return texture;
    }

    public static void Setup(GameObject gameObject, ShopProxy.Item item, WidgetShop.OnPurchaseDelegate callback)
    {
        // The component must already be on the object, since Init is private and reached only from
        // here.
        var script = gameObject.GetComponent<WidgetShop>();
        script.Init(item, callback);
    }
    #endregion

    /// <summary>
    /// 期限切れまでの残り時間更新。
    /// </summary>
    public void UpdateExpire()
    {
        // item.end is compared with GetCurrentTime and divided by 1000, so both are in
        // milliseconds: 65500 ms left gives leftSec 65.
        if (item.end > 0 && this.needUpdate)
        {
            int leftSec = (int)((item.end - HttpSendRequest.GetCurrentTime()) / 1000);
            if (currentLeftSec != leftSec)
            {
                currentLeftSec = leftSec;

                // At zero or below, updates stop; nothing in this class sets needUpdate back to
                // true afterwards.
                if (leftSec <= 0)
                {
                    leftSec = 0;
                    this.needUpdate = false;

                    if (string.IsNullOrEmpty(item.sku))
                    {
                        // 期限切れ表示はアイテムの表示だけ切る
                        this.labelLeftTime.color = Color.red;
                        this.SetDisable();
                    }
                    // 課金とかに影響するので、all対応
                    else
                    {
                        ResetEvent();
                    }
                }

                // The text comes from ShopProxy for item.end; an empty result clears the label.
                string leftString = SingletonMono<ShopProxy>.instance.CalcRemainString(item.end);
                if (string.IsNullOrEmpty(leftString))
                {
                    this.labelLeftTime.text = string.Empty;
                }
                else
                {
                    this.labelLeftTime.text = SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Expire.Left", new string[] { leftString });
                }
            }
        }
    }

    /// <summary>
    /// 期限切れ購入アイテムかどうか
    /// </summary>
    public bool isExpiredItem()
    {
        // True for any nonzero end, whether or not that time has passed.
        return ( item.end != 0 ) ? true : false;
    }

    /// <summary>
    /// 数量制限つきアイテムかどうか
    /// </summary>
    public bool isLimitedItem()
    {
        return ( item.limit != 0 ) ? true : false;
    }

    /// <summary>
    /// 購入数更新更新。
    /// </summary>
    public void UpdateBoughtCount()
    {
        // With limit 5 and boughtCount 2, the label gets "3".
        this.labelLeftValue.text = SingletonMono<LocalizationProxy>.instance
            .GetKey("ShopAndPoint.Amount", new string[] { ( item.limit - item.boughtCount ).ToString() } );

        // 制限数を超えていたらグレーアウトする。
        // 0だと購入できるようになっちゃうから注意
        if ( item.limit <= item.boughtCount )
        {
            // Items without a sku also have their end set to now through ForceExpired before the
            // gray mask is applied.
            if ( string.IsNullOrEmpty( item.sku ) )
            {
                this.labelLeftValue.color = Color.red;
                this.ForceExpired();
                this.SetDisable();
            }
            else
            {
                ResetEvent();
            }
        }
    }

    private void Init(ShopProxy.Item item, WidgetShop.OnPurchaseDelegate callback)
    {
        this.callback = callback;
        this.item = item;

        // A null item hides the Button child and returns here, leaving the button and labels
        // unset.
        if ( item == null )
        {
            this.transform.FindChild( "Button" ).gameObject.SetActive( false );
            return;
        }

        // ボタンコールバックおよびobjectのセット.
        button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>( gameObject, OnClickPurchase, gameObject );
        button.useDisableColor = false;

        var buttonTrans = gameObject.transform.Find("Button");

        // アイコンのセット.
        var iconObj = buttonTrans.Find("Icon").gameObject;
        var options = new WidgetCommonItem.Options();
        // A game item id with no config falls back to the fixed id 2001 for the icon.
        options.itemId = Torravan.SingletonMono<ItemProxy>.instance.GetConfigItemById( item.gameItemId ) != null ? item.gameItemId : 2001;
        var widget  = WidgetCommonItem.Create( iconObj, options );
        // The icon's collider is turned off so the touch reaches the purchase button.
        widget.gameObject.GetComponent<BoxCollider>().enabled = false;

        // タイトルのセット.
        buttonTrans.Find("LabelTitle").gameObject.GetComponent<UILabel>().text = item.title;

        // 説明文のセット.
        buttonTrans.Find("LabelDescription").gameObject.GetComponent<UILabel>().text = item.details;
        if ( !string.IsNullOrEmpty( item.detailsExtra ) )
        {
            var widgetBundleText = buttonTrans.Find( "LabelBundle" ).gameObject;
            widgetBundleText.SetActive( true );
            widgetBundleText.GetComponent<UILabel>().text = item.detailsExtra;
        }

        var streamManMoneyWidget = buttonTrans.Find( "LabelPriceMoney" ).gameObject;
        var priceStrWidget = buttonTrans.Find( "CostType" ).gameObject;
        // An empty sku selects the CostType price group; otherwise the price text goes to
        // LabelPriceMoney.
        if ( string.IsNullOrEmpty( item.sku ) )
        {
            // 珠購入.
            priceStrWidget.SetActive( true );
            buttonTrans.Find( "CostType/LabelPrice" ).gameObject.GetComponent<UILabel>().text = item.price;
            streamManMoneyWidget.SetActive( false );
        }
        else
        {
            // Sku購入.
            priceStrWidget.SetActive( false );
            streamManMoneyWidget.SetActive( true );
            streamManMoneyWidget.GetComponent<UILabel>().text = item.price;
        }

        // リボンのセット.
        var hasRibbon = !string.IsNullOrEmpty( item.saleRibbon );
        // The ribbon is shown only when saleRibbon has text.
        if ( hasRibbon )
        {
            buttonTrans.Find( "Ribbon/Label" ).gameObject.GetComponent<UILabel>().text = item.saleRibbon;
        }
        buttonTrans.Find( "Ribbon" ).gameObject.SetActive( hasRibbon );

        // 有効期限のセット.
        if ( this.item.end == 0 )
        {
            this.needUpdate = false;
            buttonTrans.Find( "LabelLeftTime" ).gameObject.SetActive( false );
        }
        else
        {
            // needUpdate stays true even when the time label is hidden, so polling UpdateExpire
            // can still disable the entry at expiry.
            this.needUpdate = true;
            labelLeftTime = buttonTrans.Find( "LabelLeftTime" ).gameObject.GetComponent<UILabel>();
            if ( item.showRemainingTime == true ) 
            {
                UpdateExpire();
            }
            else
            {
                buttonTrans.Find( "LabelLeftTime" ).gameObject.SetActive( false );
            }
        }

        // 購入可能数のセット.
        if ( this.item.limit == 0 )
        {
            // A limit of 0 means no amount label and no limit check.
            buttonTrans.Find( "LabelLeftAmount" ).gameObject.SetActive( false );
        }
        else
        {
            labelLeftValue = buttonTrans.Find( "LabelLeftAmount" ).gameObject.GetComponent<UILabel>();
            UpdateBoughtCount();
        }
    }

    private void SetDisable()
    {
        // Disables the button and shows the GrayMask child over the entry.
        this.button.SetEnable( false, false );
        this.gameObject.transform.Find( "GrayMask" ).gameObject.SetActive( true );
    }

    private void ForceExpired()
    {
        // Setting end to now makes UpdateExpire see zero seconds left; it has no effect if
        // needUpdate is already false.
        item.end = HttpSendRequest.GetCurrentTime();
        UpdateExpire();
    }

    private void ResetEvent()
    {
        // Hides the bundle, amount, time and ribbon elements while leaving the button usable.
        var buttonTrans = gameObject.transform.Find("Button");

        buttonTrans.Find( "LabelBundle" ).gameObject.SetActive( false );
        buttonTrans.Find( "LabelLeftAmount" ).gameObject.SetActive( false );
        buttonTrans.Find( "LabelLeftTime" ).gameObject.SetActive( false );
        buttonTrans.Find( "Ribbon" ).gameObject.SetActive( false );
    }

    private void OnClickPurchase(object param)
    {
        // The click parameter is ignored; the callback receives the stored item.
        if (this.callback != null)
        {
            this.callback(this.item);
        }
    }
}
