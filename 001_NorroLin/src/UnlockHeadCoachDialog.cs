/*
 * Fills a head coach contract dialog from the ConfigKadaiManager passed in Options: name, rank
 * icon, cost with a TP or coin icon, contract length, national flag and manager face icon. Setup
 * must run before any click, because OnClickIcon reads the stored options. The button is created
 * only when a callback is given, and it then passes the configured callbackParam to that callback.
 */
using UnityEngine;
using System;
using Torravan;
using FOX3api;

/// <summary>
/// ヘッドコーチ契約ダイアログ
/// </summary>
public class UnlockHeadCoachDialog : MonoBehaviour
{
  [SerializeField]
  private UILabel uiLabelName;

  [SerializeField]
  private UITexture uiTextureRank;

  // コスト用TPアイコン
  [SerializeField]
  private UISprite m_CostTpIcon;

  // コスト用コインアイコン
  [SerializeField]
  private UISprite m_CostCoinIcon;

  [SerializeField]
  private UILabel uiLabelCost;

  [SerializeField]
  private UILabel uiLabelContractLength;

  [SerializeField]
  private GameObject iconImageObj;

  [SerializeField]
  private GameObject nationalFlagObj;

  [SerializeField]
  private GameObject buttonObj;

  // ダイアログ情報
  private Options options;

  /// <summary>
  /// 初期化
  /// </summary>
  /// <param name="_options"></param>
  public void Setup(Options _options)
  {
    options = _options;

    // Name
    gameObject.name = "UnlockHeadCoachDialog:" + options.configKadaiManager.id.ToString();

    // 名前
    this.uiLabelName.text = options.configKadaiManager.name;

    // Rank
    Texture texture = KadaiCoachTextureLoader.LoadClassIconTexture(options.configKadaiManager.rarity);
    // A null texture leaves the rank texture that the prefab already has.
    if(texture != null)
    {
      this.uiTextureRank.mainTexture = texture;
    }

    this.uiLabelCost.text = options.configKadaiManager.cost.ToString();
    // Resizes the label to the natural size of the cost text.
    uiLabelCost.AssumeNaturalSize();

    // Only TP and MONEY show an icon; any other cost type hides both.
    bool typeIsTp   = options.configKadaiManager.costType == ConfigCostType.TP;
    bool typeIsCoin = options.configKadaiManager.costType == ConfigCostType.MONEY;

    this.m_CostTpIcon.gameObject.SetActive(typeIsTp);
    this.m_CostCoinIcon.gameObject.SetActive(typeIsCoin);

    // Contract types not listed here leave the label's existing text. TERM turns duration into a
    // DateTime and formats it with a localized format string. PERIOD shows the remaining time
    // computed from duration.
    switch (options.configKadaiManager.contractType) 
    {
    case KadaiManagerContractType.NONE:
        this.uiLabelContractLength.text = SingletonMono<LocalizationProxy>.instance.GetKey("HeadCoach.ExpirationRemainNone");
        break;
    case KadaiManagerContractType.TERM:
        System.DateTime dateTime = HttpSendRequest.ConvertLongToDateTime(options.configKadaiManager.duration);
        string format = SingletonMono<LocalizationProxy>.instance.GetKey("HeadCoach.FixedPeriod.Format");
        this.uiLabelContractLength.text = dateTime.ToString(format);
        break;
    case KadaiManagerContractType.PERIOD:
        this.uiLabelContractLength.text = SingletonMono<KadaiProxy>.instance.CalcExpirationRemainString(options.configKadaiManager.duration);
        break;
    }

    // 国旗
    {
      WidgetCommonFlag.Options nationalOptions = new WidgetCommonFlag.Options();
      UIWidget nation = nationalFlagObj.GetComponent<UIWidget>();
      nationalOptions.nationalityId = options.configKadaiManager.nationalityId;
      // The flag is sized to the placeholder widget's width and height.
      nationalOptions.width = nation.width;
      nationalOptions.height = nation.height;
      WidgetCommonFlag.Create(nationalFlagObj, nationalOptions);
    }

    // アイコンの作成
    {
      KadaiManagerItem.Options kadaiManagerOptions = new KadaiManagerItem.Options();
      kadaiManagerOptions.configKadaiManager = options.configKadaiManager;
      kadaiManagerOptions.faceType = KadaiManagerItem.FaceType.Normal;
      kadaiManagerOptions.scale = new Vector2(1.0f, 1.0f);

      UIWidget uiWidget = iconImageObj.GetComponent<UIWidget>();

      KadaiManagerItem item = KadaiManagerItem.Create(iconImageObj, kadaiManagerOptions);
      UIWidget iconItemUIWidget = item.gameObject.GetComponent<UIWidget>();
      // The created icon takes the placeholder's depth, so it draws at the same layer.
      iconItemUIWidget.depth = iconImageObj.GetComponent<UIWidget>().depth;
    }

    if (options.callbackFunc != null)
    {
      // OnClickIcon receives callbackParam, not the click source, and passes it on.
      SimpleButtonUtility.GetOrCreate<SimpleTextureButton>(buttonObj, OnClickIcon, options.callbackParam);
    }
  }

  private void OnClickIcon(object param)
  {
    options.callbackFunc(param);
  }

  public class Options
  {
    public ConfigKadaiManager  configKadaiManager;
    public SimpleButtonBase.buttonCallBack callbackFunc;
    public System.Object callbackParam;
  }
}
