/*
 * Builds the season history screen: title bar, info web-view button, ten history rows in a UIGrid,
 * and a footer. The back button returns to the scene SceneManager reports as the last one. Row
 * values are generated with UnityEngine.Random. UpdateScene returns isFinish, and FinishScene
 * changes to nextSceneName.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using Header;
using Menu;
using PvpLeague;

public class ScenePvpLeagueSeasonHistory : SceneTop<ScenePvpLeagueSeasonHistory> {

  private InfoWebViewDialog m_InfoWebViewDialog;
  private UIGrid m_HistoriesGrid;

  protected override void InitScene() {
    var rootGo = SceneManager.instance.GetNowSceneUI();
    MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_PvpLeague.png", false);
    MenuHeader.ShowInGameObject(rootGo, false);

    WidgetCommonTitleBar.Create(rootGo, "Icons_PVP", "シーズン履歴");
    var webviewGo = rootGo.transform.FindChild("WebviewButton");
    webviewGo.gameObject.GetOrCreate<SimpleSpriteButton>(param => {
      var initParam = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize, "PvP", LocalizationProxy.instance.GetKey("Common.Close"), OnInfoWebViewButton, "http://www.pvp-info.example", true, "Normal");
      m_InfoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), initParam);
    });

    var histories = new List<WidgetPvpLeagueSeasonHistory.SeasonHistory>();

    // とりあえずでっち上げる
    for (var i = 1; i <= 10; i++) {
      // Result casts 0, 1 or 2 to SeasonResult, LeagueId is 1 to 9 and Rank is 1 to 99999, because
      // the int Random.Range excludes its max.
      var history = new WidgetPvpLeagueSeasonHistory.SeasonHistory {
        SeasonName = "シーズン" + i,
        Result = (FOX3api.SeasonResult)UnityEngine.Random.Range(0, 3),
        LeagueId = UnityEngine.Random.Range(1, 10),
        Rank = UnityEngine.Random.Range(1, 100000)
      };
      histories.Add(history);
    }

    var widgetHistoryPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueSeasonHistory/WidgetPvpSeasonHistory.prefab");

    m_HistoriesGrid = rootGo.transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>();
    // The bound 10 matches the ten entries built above, and histories[i] relies on that.
    for (var i = 0; i < 10; i++) {
      var history = WidgetPvpLeagueSeasonHistory.Create(m_HistoriesGrid.gameObject, widgetHistoryPrefab);
      history.SetHistory(histories[i]);
    }
    // Called after all rows are added, so the grid lays them out in one pass.
    m_HistoriesGrid.Reposition();

    var footerParam = new WidgetCommonFooter.Options { backButtonPressed = OnBackButtonPressed };
    WidgetCommonFooter.Create(rootGo, footerParam);
  }

  protected override void FinishedFadeInScene() {
  }

  /// <summary>
  /// インフォメーション用水使用ボタンを押した.
  /// </summary>
  /// <param name="param">Parameter.</param>
  private void OnInfoWebViewButton(object param) {
    if (m_InfoWebViewDialog != null) {
      m_InfoWebViewDialog.Close();
    }
  }

  /// <summary>
  /// 戻るボタンが押された時のコールバック
  /// </summary>
  private void OnBackButtonPressed(object param) {
    // nextSceneName is set before isFinish, so FinishScene sees the target scene.
    nextSceneName = SceneManager.instance.PeekLastScene();
    isFinish = true;
  }

  protected override bool UpdateScene() {
    return isFinish;
  }

  protected override void FinishScene() {
    SceneManager.instance.ChangeScene(nextSceneName, true);
  }
}
