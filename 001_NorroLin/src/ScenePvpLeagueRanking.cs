/*
 * Builds the PvP ranking screen. It has a title bar, an info web-view button, a rank toggle and
 * the player's own row at the top. Below come a scrolling list of ten rows with the player
 * inserted at a random position, a global/league switch and a footer. Row taps and the back button
 * set nextSceneName and isFinish. UpdateScene returns isFinish, and FinishScene then changes to
 * nextSceneName. The ranking values are generated with UnityEngine.Random.
 */
using Header;
using Menu;
using PvpLeague;
using Torravan;

public class ScenePvpLeagueRanking : SceneTop<ScenePvpLeagueRanking> {

  private InfoWebViewDialog m_InfoWebViewDialog;

  /// <summary>
  /// Starts true, and each press of the rank toggle flips it.
  /// </summary>
  private bool isTopRank = true;

  protected override void InitScene() {
    var rootGo = SceneManager.instance.GetNowSceneUI();
    MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_PvpLeague.png", false);
    MenuHeader.ShowInGameObject(rootGo, false);

    WidgetCommonTitleBar.Create(rootGo, "Icons_PVP", LocalizationProxy.instance.GetKey("PvP.Ranking"));

    var webviewGo = rootGo.transform.FindChild("WebviewButton");
    webviewGo.gameObject.GetOrCreate<SimpleSpriteButton>(param => {
      var initParam = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize, "PvP", LocalizationProxy.instance.GetKey("Common.Close"), OnInfoWebViewButton, "http://www.pvp-info.example", true, "Normal");
      // The reference is kept so OnInfoWebViewButton can close the dialog. Each press creates a
      // new dialog and overwrites it.
      m_InfoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), initParam);
    });

    var rankToggleGo = rootGo.transform.FindChild("RankToggleButton");
    var label = rankToggleGo.FindChild("Label").GetComponent<UILabel>();
    rankToggleGo.gameObject.GetOrCreate<SimpleSpriteButton>(param => {
      // The label names the other view. After the first press isTopRank is false and the label
      // shows the PvP.TopRank text.
      isTopRank = !isTopRank;
      label.text = LocalizationProxy.instance.GetKey(isTopRank ? "PvP.MyRank" : "PvP.TopRank");
    });

    // とりあえずダミーデータを作成
    var user = new PvpLeagueRankingUser.RankingUser {
      DivisionId = UnityEngine.Random.Range(1, 10),
      Name = UserProxy.instance.GetLocalClubName(),
      LeagueRank = UnityEngine.Random.Range(1, 100),
      GlobalRank = UnityEngine.Random.Range(1000, 10000),
      Points = UnityEngine.Random.Range(10000, 100000),
      IsUser = true
    };

    // ユーザを一番上に配置
    var userGo = rootGo.transform.FindChild("User");
    // Tapping the player's row at the top leads to the season history scene.
    var userPvpLeagueGo = userGo.GetComponent<PvpLeagueRankingUser>();
    userPvpLeagueGo.SetUser(user, () => {
      isFinish = true;
      nextSceneName = SceneManager.SceneName.PvpLeagueSeasonHistory;
    });

    const int RankingCount = 10;

    var users = new System.Collections.Generic.List<PvpLeagueRankingUser.RankingUser>();
    // Random.Range(0, 10) gives 0 to 9. The row whose i equals divided is replaced by the player.
    // For 0 no i matches, so the list keeps ten generated rows.
    var divided = UnityEngine.Random.Range(0, RankingCount);
    for (var i = 1; i <= RankingCount; i++) {
      var now = new PvpLeagueRankingUser.RankingUser {
        DivisionId = UnityEngine.Random.Range(1, 10),
        Name = "他のユーザ" + i,
        LeagueRank = i,
        GlobalRank = i + 100,
        Points = i + 100000,
        IsUser = false,
      };
      if (i == divided) {
        now = user;
      }
      users.Add(now);
    }
    // List indices start at 0 while i starts at 1, so divided 4 puts the player at index 3 and the
    // list opens there. Divided 0 opens at the top.
    var startIndex = 0 < divided ? divided - 1 : 0;

    var option = new WidgetCommonScrollView.Options();
    option.WidgetPrefabPath = "Prefabs/SceneUI/ScenePvpLeagueRanking/WidgetPvpLeagueRankingUser.prefab";
    // Called for each row the scroll view loads, with itemIndex indexing users. A tap on any row,
    // the player's or not, goes to the FriendDeck scene.
    option.OnLoadItem = (go, itemIndex) => {
      var pvpLeagueRankingUser = go.GetComponent<WidgetPvpLeagueRankingUser>();
      pvpLeagueRankingUser.SetUser(users[itemIndex], (isUser) => {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.FriendDeck;
      });
    };
    option.NumItems = users.Count;
    option.inStartIndex = startIndex;
    WidgetCommonScrollView.Create(rootGo.transform.FindChild("List/Panel").GetComponent<WidgetCommonScrollViewHelper>(), option);

    var switchButtonParent = rootGo.transform.FindChild("SwitchButtonParent");
    // The switch only logs which side was chosen.
    WidgetCommonSwitchButton.Create(switchButtonParent.gameObject, new WidgetCommonSwitchButton.Options() {
      LeftButtonText = LocalizationProxy.instance.GetKey("PvP.GlobalRank"),
      RightButtonText = LocalizationProxy.instance.GetKey("PvP.LeagueRank"),
      ToggleCallback = (isRight) => DebugUtils.Log("isRight:" + isRight)
    });

    var footerParam = new WidgetCommonFooter.Options() { backType = WidgetCommonFooter.BackType.Big, backButtonPressed = OnBackButtonPressed };
    WidgetCommonFooter.Create(rootGo, footerParam);
  }

  protected override void FinishedFadeInScene() {
  }

  /// <summary>
  /// インフォメーション用水使用ボタンを押した.
  /// </summary>
  /// <param name="param">Parameter.</param>
  private void OnInfoWebViewButton(object param) {
    // The null check covers a press before any dialog was created.
    if (m_InfoWebViewDialog != null) {
      m_InfoWebViewDialog.Close();
    }
  }

  /// <summary>
  /// 戻るボタンが押された時のコールバック
  /// </summary>
  private void OnBackButtonPressed(object param) {
    isFinish = true;
    nextSceneName = SceneManager.SceneName.PvpLeagueTop;
  }

  protected override bool UpdateScene() {
    return isFinish;
  }

  protected override void FinishScene() {
    SceneManager.instance.ChangeScene(nextSceneName, true);
  }
}
