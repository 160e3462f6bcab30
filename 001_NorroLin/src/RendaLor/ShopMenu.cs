/*
 * Drives the shop tab of the home menu. Awake turns each assigned panel object into a sprite
 * button tagged with its array index, and clicks go to OnButtonPanel, which finds the current
 * SceneHome and then changes scene, follows a banner redirect or opens the coin shop.
 * BuildHomeBanners creates two rotating banner widgets: one merges the point-exchange, shop and
 * shop-bundle lists, and one shows the home scout main list. IsMenuReady reports true only once
 * both widgets exist and have finished downloading, and HomeDataReady fills the shop event label
 * from cached event data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;
using FOX3api;

namespace RendaLor
{
  public class ShopMenu : GameMenuBase
  {
    [SerializeField]
    private GameObject topBanner;
    [SerializeField]
    private GameObject mainBanner;
    [SerializeField]
    private GameObject menuShopPanel;
    [SerializeField]
    private GameObject[] panelButtonsObjTbl;
    [SerializeField]
    private UILabel shopEventLabel;

    /// <summary>
    /// Created by BuildHomeBanners and null until then, which keeps IsMenuReady false and makes the
    /// post-tutorial Panel02 branch do nothing.
    /// </summary>
    private Banner mainBannerWidget;
    private Banner  shopBannerWidget;

    /// <summary>
    /// Transforms of the non-null panel objects, in array order; rebuilt on every SetupButtons call
    /// and reset to unit scale in OnEnable.
    /// </summary>
    private List<Transform> buttonTransTbl;

    /// <summary>
    /// Values match positions in panelButtonsObjTbl, so the fourth inspector slot (index 3) is
    /// Panel04.
    /// </summary>
    private enum ButtonType
    {
      Panel01 = 0,
      Panel02 = 1,
      Panel03 = 2,
      Panel04 = 3,
      Num = 4,
    }

    void OnEnable()
    {
      // Entries are checked one by one because a Unity object that has since been destroyed
      // compares equal to null.
      if (buttonTransTbl != null)
      {
        for (int i = 0; i < buttonTransTbl.Count; ++i)
        {
          if (buttonTransTbl[i] != null)
          {
            buttonTransTbl[i].localScale = Vector3.one;
          }
        }
      }
    }

    private void Awake()
    {
      SetupButtons();
    }

    public void SetupButtons()
    {
      buttonTransTbl = new List<Transform>();

      // Null slots are skipped, but the button tag is still the slot index i and not the count of
      // buttons added, so an empty slot 1 leaves slot 2 reporting Panel03.
      for (int i = 0; i < panelButtonsObjTbl.Length; ++i)
      {
        if (panelButtonsObjTbl[i] == null)
        {
          continue;
        }
        buttonTransTbl.Add(panelButtonsObjTbl[i].transform);

        // The enum is boxed as the click parameter, and OnButtonPanel unboxes it through int,
        // which the runtime allows because int is the enum's underlying type.
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(panelButtonsObjTbl[i], OnButtonPanel, (ButtonType)i);
      }
    }

    public override void BuildHomeBanners()
    {
      {
        Banner.Options options = new Banner.Options();

        // Any of the three lists may be null, and a null list is skipped rather than added.
        var bannerList1 = SingletonMono<EventProxy>.instance.GetPointExchangeBannerList();
        var bannerList2 = SingletonMono<EventProxy>.instance.GetShopBannerList();
        var bannerList3 = SingletonMono<EventProxy>.instance.GetShopBundleBannerList();

        List<BannerProperty> allBannerList = new List<BannerProperty>();

        if (bannerList1 != null)
        {
          for (int i = 0; i < bannerList1.Count; ++i)
          {
            allBannerList.Add(bannerList1[i]);
          }
        }

        if (bannerList2 != null)
        {
          for (int i = 0; i < bannerList2.Count; ++i)
          {
            allBannerList.Add(bannerList2[i]);
          }
        }

        if (bannerList3 != null)
        {
          for (int i = 0; i < bannerList3.Count; ++i)
          {
            allBannerList.Add(bannerList3[i]);
          }
        }

        // The merged list is reordered by BannerProperty's own default comparison, so the source
        // order (point exchange, shop, bundle) is not kept.
        allBannerList.Sort();

        options.bannerProperties = allBannerList;
        // Scene changes are not automatic and go through OnPressedTopBanner and SceneHome instead,
        // while web views still open on their own.
        options.autoExecSceneChange = false;
        options.autoExecWebView = true;
        options.onPressed = OnPressedTopBanner;
        // Rotation interval of four seconds; the main banner below keeps Banner's default.
        options.intervalSec = 4.0f;

        //シーン内にいればbannerGameObject、コンポーネントをAttachしたGameObjectを渡します。
        shopBannerWidget = Banner.Create(topBanner, options);
      }

      //MainBanner
      {
        Banner.Options options = new Banner.Options();
        options.bannerProperties = SingletonMono<EventProxy>.instance.GetHomeScoutMainBannerSortedList();
        options.autoExecSceneChange = false;
        options.autoExecWebView = false;

        //シーン内にいればbannerGameObject、コンポーネントをAttachしたGameObjectを渡します。
        mainBannerWidget = Banner.Create(mainBanner, options);
      }
    }

    public override bool IsMenuReady()
    {
      // Both widgets must exist and both downloads must be complete, so a call before
      // BuildHomeBanners returns false.
      if (shopBannerWidget != null
      && mainBannerWidget != null
      && shopBannerWidget.IsDownloadCompleted
      && mainBannerWidget.IsDownloadCompleted)
      {
        return true;
      }
      return false;
    }

    private void Update()
    {
    }

    private void OnPressedTopBanner(ConfigRedirectType redirectType, object param)
    {
      GameObject sceneHomeGameObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
      SceneHome homeScene = sceneHomeGameObject.GetComponent<SceneHome>();
      // The banner widget passes the pressed BannerProperty as param, and the cast assumes that
      // type.
      BannerProperty bannerProperty = (BannerProperty)param;

      homeScene.ExecFromBannerRedirectType(redirectType, bannerProperty);

      // After the banner's own redirect, the event type picks a further redirect to the matching
      // screen; other event types add nothing.
      BannerProperty.EventType eventType = bannerProperty.GetEventType();
      switch (eventType)
      {
      case BannerProperty.EventType.PointExchange:
        homeScene.ExecFromBannerRedirectType(ConfigRedirectType.POINT_EXCHANGE, bannerProperty);
        break;
      case BannerProperty.EventType.Shop:
        homeScene.ExecFromBannerRedirectType(ConfigRedirectType.SHOP, bannerProperty);
        break;
      case BannerProperty.EventType.ShopBundle:
        homeScene.ExecFromBannerRedirectType(ConfigRedirectType.SHOP_BUNDLE, bannerProperty);
        break;
      }
    }

    private void OnButtonPanel(object param)
    {
      DebugUtils.Log("ShopMenu:" + DebugUtils.GetMethod() + " " + param);

      GameObject sceneHomeGameObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
      SceneHome homeScene = sceneHomeGameObject.GetComponent<SceneHome>();

      // Values outside the enum, such as 4 from a fifth inspector slot, match no case, so the
      // click does nothing.
      ButtonType buttonType = (ButtonType)(int)param;
      switch (buttonType)
      {
      case ButtonType.Panel01:
      {
        break;
      }
      case ButtonType.Panel02:
      {
        // Until the tutorial is finished Panel02 opens the free gacha. Afterwards it follows
        // whichever main banner is showing, and does nothing if there is no widget or no current
        // banner.
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
          homeScene.ChangeScene(SceneManager.SceneName.ShopGachaFree);
        }
        else
        {
          // バナー
          if (mainBannerWidget != null)
          {
            BannerProperty bannerProperty = mainBannerWidget.GetNowBannerProperty();
            if(bannerProperty != null)
            {
              homeScene.ExecFromBannerRedirectType(bannerProperty.GetRedirectType(), bannerProperty);
            }
          }
        }
      }
      break;
      case ButtonType.Panel03:
      {
        homeScene.ChangeScene(SceneManager.SceneName.ShopGachaFree);
        break;
      }
      case ButtonType.Panel04:
      {
        // ショップ（コイン）
        homeScene.InitShop(ShopProxy.Mode.Coin);
        break;
      }
      }
    }

    /// <summary>
    /// The panel that opens the free gacha during the tutorial.
    /// </summary>
    public UIWidget GetGachaPanelWidget()
    {
      // Reads slot 1 directly, so panelButtonsObjTbl must have at least two entries.
      return SimpleButtonUtility.GetButtonWidget(panelButtonsObjTbl[(int)ButtonType.Panel02]);
    }

    public void HomeDataReady()
    {
      SetupEventLabels();
    }

    private void SetupEventLabels()
    {
      // Each shop event writes the same label and activates its parent, so with several events the
      // label holds the last title; with none the label is left as it was.
      List<ClientShopEvent> shopEvents = SingletonMono<EventProxy>.instance.GetCachedEvents().events.shopEvents;
      for (int i = 0; i < shopEvents.Count; ++i)
      {
        ClientShopEvent e = shopEvents[i];
        shopEventLabel.text = e.titleText;
        shopEventLabel.transform.parent.gameObject.SetActive(true);
      }
    }
  }
}
