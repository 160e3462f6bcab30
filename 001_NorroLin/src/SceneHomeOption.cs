/*
 * Runs the home option screen. InitScene builds the background, header, common footer with a back
 * button, title bar and option widget list, and records the push notification setting. UpdateScene
 * reports isFinish, which the back button or a scene request from the option widget sets after
 * choosing nextSceneName. FinishScene then re-registers push notifications only if the setting
 * changed, hides the background and moves to that scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

public class SceneHomeOption : SceneTop<SceneHomeOption>
{
  bool initialValue_PNs;

  protected override void InitScene()
  {
    GameObject sceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI();
    SingletonMono<Menu.MenuBG>.instance.ShowBackground(SceneHome.GetBgFilename(RendaLor.Page.Home), false);
    Header.MenuHeader.ShowInGameObject( SingletonMono<SceneManager>.instance.GetNowSceneUI(), false);

    WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
    footerOptions.backButtonPressed = OnBackButtonCallBack;
    footerOptions.backButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.Back");
    WidgetCommonFooter.Create(sceneUI, footerOptions);
    WidgetCommonTitleBar.Create(sceneUI, "Icons_Setting", SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.Option"));

    // テーブルにオブジェクトを追加していく
    GameObject table = sceneUI.transform.FindChild("List/ScrollView/Table").gameObject;
    UITable uitable = table.GetComponent<UITable>();

    WidgetOption.InitParam initParam = WidgetOption.InitParam.Create(OnChangeScene);
    WidgetOption.Create(table, initParam);

    // The option widget is added after the table is found, so the table is repositioned to lay out
    // the new children.
    uitable.Reposition();

    // 押し通知受け取るか初期化
    initialValue_PNs = GameOptions.AllowPushNotifications;

  }

  protected override bool UpdateScene()
  {
    return isFinish;
  }

  /// <summary>
  /// 終了処理
  /// </summary>
  /// <returns></returns>
  protected override  void FinishScene()
  {
    // 通知オフ/オン登録
    if (initialValue_PNs != GameOptions.AllowPushNotifications)
    {
      SingletonMono<SocialProxy>.instance.RegisterPushTNG();
    }
    SingletonMono<Menu.MenuBG>.instance.Hide(true);
    SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName,true);
  }

  /// <summary>
  /// 戻るボタン 
  /// </summary>
  private void OnBackButtonCallBack(System.Object param)
  {
    nextSceneName = SceneManager.SceneName.HomeOtherMenu;
    isFinish = true;
  }

  /// <summary>
  /// 各画面切り替え 
  /// </summary>
  private void OnChangeScene(SceneManager.SceneName scene)
  {
    // The target is stored before isFinish, so FinishScene reads it once UpdateScene returns true.
    nextSceneName = scene;
    isFinish = true;
  }
}
