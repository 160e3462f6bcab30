/*
 * Builds the home screen's rotating footer from a prefab, using a SwipeFooter with five looping
 * plates, one per page. textTbl and spriteName are parallel tables indexed by page number.
 * OnSwipeSetup uses them to label each plate and give it an icon, and OnSwipeChanged uses them to
 * update the header label and icon before passing the change on to the caller's callbackChange.
 * While the tutorial is unfinished, swiping is disabled, the Home plate's button is hidden and the
 * Team plate's front widget is exposed through TeamFooterButton.
 */
using UnityEngine;
using Torravan;

namespace RendaLor
{
  public class WidgetHomeFooter : MonoBehaviour
  {
    /// <summary>
    /// Localization keys indexed by page number; the array length also sets the number of swipe
    /// pages.
    /// </summary>
    readonly string[] textTbl = new string[] {
      "Home.Footer.Shop",
      "Home.Footer.Match",
      "Home.Footer.Home",
      "Home.Footer.Team",
      "Home.Footer.Player"
    };

    /// <summary>
    /// Sprite names in the same order as textTbl; the two tables must keep the same length and
    /// order.
    /// </summary>
    readonly string[] spriteName = new string[] {
      "Icons_Shop",
      "Icons_Match",
      "Icons_Home",
      "Icons_Team",
      "Icons_Player"
    };

    [SerializeField]
    private UILabel headerLabel;

    [SerializeField]
    private UISprite headerIcon;

    [SerializeField]
    private UIWidget footerBackgound;

    // プロパティ -------------------------------------------------------
    public BoxCollider HomeFooterCollider { get { return this.homeFooterCollider; } }
    public UIWidget TeamFooterButton { get { return this.teamFooterButton; } }

    private BoxCollider homeFooterCollider;
    private UIWidget teamFooterButton;

    /// <summary>
    /// Counts how many times the Team plate has been set up; only the setup made when the count is
    /// 1 stores its front widget.
    /// </summary>
    private int tutorialTeamFooterCount;

    private Options options;

    public struct Options
    {
      public SwipeFooter.CallbackChange callbackChange;
      public RendaLor.Page startPage;
    }

    private SwipeFooter _swipeFooter;
    // スワイプフッタ
    public SwipeFooter swipeFooter { get { return _swipeFooter; } }

    /// <summary>
    /// ウィジェット作成
    /// </summary>
    public static WidgetHomeFooter Create(GameObject parent, Options options)
    {
      // プレハブからインスタンス作成
      GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/Footer/WidgetHomeFooter.prefab");
      // The instance is parented under parent, renamed and initialized before it is returned, so
      // callers get a ready footer.
      GameObject obj = NGUITools.AddChild(parent, prefab);
      obj.name = "WidgetHomeFooter";

      WidgetHomeFooter component = obj.GetComponent<WidgetHomeFooter>();
      component.Init(options);

      return component;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(Options options)
    {
      this.options = options;

      int pageNum = textTbl.Length;

      // スワイプ初期化
      SwipeFooter.Options swipeFooterOptions = new SwipeFooter.Options();
      swipeFooterOptions.usePager = true;
      swipeFooterOptions.pagerPosition = new Vector2(0, -46);
      swipeFooterOptions.arrowOffset = new Vector2(340, -19);
      swipeFooterOptions.dispPlateNum = 5;
      // startPage must be a valid index (0 to 4) into textTbl and spriteName, because the header
      // is filled from it below.
      swipeFooterOptions.startNo = (int)options.startPage;
      swipeFooterOptions.pageTable = new GameObject[pageNum];
      swipeFooterOptions.platePathTable = new string[pageNum];
      swipeFooterOptions.useBackground = false;
      swipeFooterOptions.useFade = false;
      swipeFooterOptions.swipeFooterHeight = 190;
      swipeFooterOptions.swipeAreaY = -546;
      swipeFooterOptions.normalScale = 0.9f;
      swipeFooterOptions.smallScale = 0.5f;
      swipeFooterOptions.radius = 580f;
      swipeFooterOptions.loop = true;

      // Every page uses the same plate prefab, and OnSwipeSetup customizes each one by its index.
      for (int i = 0; i < pageNum; ++i)
      {
        swipeFooterOptions.platePathTable[i] = "Prefabs/SceneUI/SceneHome/Footer/HomeSwipeFooterPlate.prefab";
      }

      // 背景寸法、距離設定用
      swipeFooterOptions.circleScale = new Vector2(1.1f, 0.1f);
      swipeFooterOptions.centerPosition = new Vector3(0, -505.0f, 0);
      // コールバック関数
      swipeFooterOptions.callbackChange = OnSwipeChanged;
      swipeFooterOptions.callbackSetupPlate = OnSwipeSetup;

      _swipeFooter = SwipeFooter.Create(this.gameObject, swipeFooterOptions);
      // The fade panel height follows the footer background's height.
      _swipeFooter.SetFadePanel(footerBackgound.height);

      // チュートリアルの場合は動かないようにする
      if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
      {
        EnableSwipe(false);
      }

      // 初期値設定
      headerLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey(textTbl[swipeFooterOptions.startNo]);
      headerIcon.spriteName = spriteName[swipeFooterOptions.startNo];

    }

    /// <summary>
    /// スワイプ動作を有効にする
    /// </summary>
    /// <param name="isEnabled"></param>
    public void EnableSwipe(bool isEnabled)
    {
      // スワイプ領域にあるコライダーを有効化
      this._swipeFooter.SwipeArea.gameObject.SetActive(isEnabled);
    }

    /// <summary>
    /// スワイプ切り替え
    /// </summary>
    private void OnSwipeChanged(int now, int pre, GameObject nowObj, GameObject prevObj)
    {
      // 初回を除く
      if (pre == -1)
      {
        return;
      }

      // For example, swiping to page 1 shows the Home.Footer.Match text and the Icons_Match
      // sprite.
      headerLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey(textTbl[now]);
      headerIcon.spriteName = spriteName[now];
      if (options.callbackChange != null)
      {
        options.callbackChange(now, pre, nowObj, prevObj);
      }
    }

    /// <summary>
    /// スワイプ初期化
    /// </summary>
    private void OnSwipeSetup(int no, GameObject obj)
    {
      Page page = (Page)no;

      // tutorial support
      if(SingletonMono<TutorialProxy>.instance.IsTutorialFinished == false)
      {
        if(page == Page.Home)
        {
          obj.transform.FindChild("Button").gameObject.SetActive(false);
        }
      }

      // The FrontPlate widget is stored only when the counter is 1, so the first Team setup is
      // skipped and later ones leave the stored widget unchanged.
      if (page == Page.Team)
      {
        if (tutorialTeamFooterCount == 1)
        {
          teamFooterButton = obj.transform.FindChild("FrontPlate").GetComponent<UIWidget>();
        }
        tutorialTeamFooterCount++;
      }

      // チュートリアル用にチーム編成ボタンの有効化を切り替える処理
      var plateCom = obj.GetComponent<HomeSwipeFooterPlate>();
      plateCom.ActivateTutorialButtonCheck(SingletonMono<TutorialProxy>.instance.IsTutorialFinished);

      // The plate's parent is renamed by index, for example "Menu:3" for plate 3.
      obj.transform.parent.gameObject.name = "Menu:" + no;

      var label = obj.transform.FindChild("TitleLabel").gameObject;
      var uiLabel = label.GetComponent<UILabel>();
      uiLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey(textTbl[no]);

      var icon = obj.transform.FindChild("Icon").gameObject;
      var uiIcon = icon.GetComponent<UISprite>();
      uiIcon.spriteName = spriteName[no];
    }

    /// <summary>
    /// 強制スワイプ
    /// </summary>
    private void OnPressClick(object param)
    {
      // param must be a boxed int page index.
      int changeTo = (int)param;

      // 強制スワイプコマンドを追加
      this._swipeFooter.RegistForceSwipe(changeTo, null, null);
    }
  }
}
