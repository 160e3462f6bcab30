/*
 * Builds and runs the achievement list screen. On init it adds a footer with a back button, a
 * background, a header and a title bar, fills a UITable with one achievement widget per local
 * achievement, and then registers a request-complete callback with AchievementProxy. A claim press
 * stores the chosen achievement and sends a claim request through the proxy. When a
 * claim_achievement response arrives, a result dialog is shown, and closing it re-enters this same
 * scene. Both the back button and the dialog set isFinish and nextSceneName, so UpdateScene
 * reports completion and FinishScene changes to that scene.
 */
using Torravan;
using UnityEngine;
using System.Collections.Generic;

public class SceneAchievement : SceneTop<SceneAchievement>
{
    private List<AchievementProxy.UserAchievement> userAchievements;
    private AchievementProxy.UserAchievement currentUserAchievement;
    private GameObject ui;

    #region SceneTop

    #pragma warning restore 0108

    protected override void InitScene()
    {
        #region HideHeader

        // Every later lookup and widget creation in this scene is made under ui, so it must be set
        // before anything else in InitScene.
        ui = SceneManager.instance.GetNowSceneUI();

        #endregion HideHeader

        // Add back button
        var commandFooterOptions = new WidgetCommonFooter.Options();
        // Pressing back only sets the finish flag and target scene; the scene change itself
        // happens once UpdateScene returns true and FinishScene runs.
        commandFooterOptions.backButtonPressed = OnBackButtonPressed;
        WidgetCommonFooter.Create(ui, commandFooterOptions);

        Menu.MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
        var header = Header.MenuHeader.ShowInGameObject(ui, false);
        header.SetPointMode(Header.MenuHeader.PointMode.Training);

        WidgetCommonTitleBar.Create(ui, "Icons_Achievement", LocalizationProxy.instance.GetKey("Home.OtherMenu.Achievement"));

        InitAchievementList();

        // ShowCollectResult reads currentUserAchievement, which only OnClaimPressed sets, so a
        // claim response is expected to follow a claim press made on this screen.
        AchievementProxy.instance.SetCompleteCallback(OnRequestComplete);
    }

    #endregion
    private void OnBackButtonPressed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.HomeOtherMenu;
        TransitionManager.instance.ChangeTransition("TransitionMenu");
    }

    public void InitAchievementList()
    {
        userAchievements = AchievementProxy.instance.GetLocalAchievements();
        // A null or empty list shows the List/None placeholder and builds no rows; otherwise the
        // placeholder is hidden.
        var isEmpty = userAchievements == null || userAchievements.Count == 0;
        ui.transform.FindChild("List/None").gameObject.SetActive(isEmpty);
        if (isEmpty) return;

        var root = ui.transform.FindChild("List/ScrollView/Table").gameObject;
        var widgetAchievement = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneAchievement/WidgetAchievement.prefab");
        var widgetHeader = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneAchievement/WidgetHeader.prefab");
        var table = root.GetComponent<UITable>();

        // Starting at -1 gives the first entry a header row, unless its limit type casts to -1.
        var lastLimitType = -1;
        #pragma warning disable 168
        // n counts every added child, headers and items alike, so names follow creation order. For
        // example, two entries of one type and then one of another give header 00, item 01, item
        // 02, header 03, item 04.
        for (int i = 0, n = 0; i < userAchievements.Count; i++)
        #pragma warning restore 0168
        {
            GameObject go = null;
            var limitType = userAchievements[i].clientAchievementEvent.limitType;
            // Headers follow list order, so entries of the same limit type that are not adjacent
            // get a second header for that type.
            if (lastLimitType != (int)limitType)
            {
                lastLimitType = (int)limitType;
                go = NGUITools.AddChild(root, widgetHeader);
                var widgetList = go.transform.FindChild("Header/Sprite/Label").gameObject;
                widgetList.GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("LimitType." + limitType.ToString());
                go.name = string.Format("achivement{0:00}", n++);
            }
            go = NGUITools.AddChild(root, widgetAchievement);
            go.name = string.Format("achivement{0:00}", n++);
            // i, not n, indexes userAchievements, because n also counts header rows.
            OnLoadItem(go, i);
        }

        // The table is laid out once, after all header and item rows exist.
        table.Reposition();
    }

    private void OnLoadItem(GameObject go, int itemNumber)
    {
        var userAchievement = userAchievements[itemNumber];
        var options = new WidgetAchievement.Options
        {
            onClaimPressed = OnClaimPressed,
            userAchievement = userAchievement,
        };
        var widget = go.GetComponent<WidgetAchievement>();
        // A WidgetAchievement already present on the prefab instance is reused; one is added only
        // when absent.
        if (widget == null) widget = go.AddComponent<WidgetAchievement>();
        widget.Init(options);
    }

    private void OnClaimPressed(AchievementProxy.UserAchievement userAchievement)
    {
        // Stored so ShowCollectResult can describe the reward when the claim response comes back
        // through OnRequestComplete.
        currentUserAchievement = userAchievement;
        AchievementProxy.instance.ClaimAchievement(userAchievement);
    }

    private void ShowCollectResult()
    {
        // The message is filled with the reward description and amount of the achievement last
        // passed to OnClaimPressed.
        var message = LocalizationProxy.instance.GetKey("Achievement.CollectResult",
                                                        currentUserAchievement.rewardItem.description,
                                                        currentUserAchievement.rewardItem.amount.ToString());
        var initParam = NormalDialog.InitParam.Create(DialogBase.ButtonType.One, DialogBase.InitParam.defaultSize,
                                                      LocalizationProxy.instance.GetKey("Achievement.CollectTitle"), message, string.Empty,
                                                      LocalizationProxy.instance.GetKey("Common.Ok"), string.Empty,
                                                      OnDialogButtonPressed);
        var dialog = NormalDialog.Create(ui, initParam);
    }

    private void OnDialogButtonPressed(object param)
    {
        isFinish = true;
        // Re-entering this scene runs InitAchievementList again from the proxy's local data.
        nextSceneName  = SceneManager.SceneName.Achievement;
        TransitionManager.instance.ChangeTransition("SystemFade");
    }

    #region
    /// <summary>
    /// Only claim_achievement completions are handled; other commands reported through the same
    /// proxy callback fall through the switch and do nothing.
    /// </summary>
    private void OnRequestComplete(HttpCommand command, FOX3api.BaseDto result)
    {
        switch (command)
        {
            case HttpCommand.claim_achievement:
                ShowCollectResult();
                break;
        }
    }
    #endregion
    #region	SceneTop

    protected override bool UpdateScene()
    {
        // Stays false until OnBackButtonPressed or OnDialogButtonPressed sets isFinish.
        return isFinish;
    }

    protected override void FinishScene()
    {
        // Uses the nextSceneName that the last finishing handler set.
        SceneManager.instance.ChangeScene(nextSceneName);
    }
    #endregion
}
