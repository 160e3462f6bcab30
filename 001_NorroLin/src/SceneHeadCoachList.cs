/*
 * Scene that lists the kadai managers on offer and moves to another scene once one is tapped or
 * back is pressed. InitScene builds the header, footer, title bar and background, then
 * InitCoachList gets the available managers from KadaiProxy and hands their count to a scroll
 * view, which calls OnLoadCoachItem for each row. A tap stores the chosen manager id in KadaiProxy
 * and picks the next scene. Setting isFinish makes UpdateScene report completion, after which
 * FinishScene changes to nextSceneName.
 */
using Torravan;
using FOX3api;
using System.Collections.Generic;
using UnityEngine;

public class SceneHeadCoachList : SceneTop<SceneHeadCoachList>
{
    List<ConfigKadaiManager> configKadaiManagers;
    GameObject ui;
    UIWidget firstHeadCoachStatus;

    protected override void InitScene()
    {
        ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();

        Header.MenuHeader.ShowInGameObject(ui, false);
        var options = new WidgetCommonFooter.Options();
        options.backButtonPressed = OnBackButtonPressed;
        WidgetCommonFooter.Create(ui, options);

        WidgetCommonTitleBar.Create(ui, "Icons_Coach", SingletonMono<LocalizationProxy>.instance.GetKey("KadaiCoachList.BannerTitle"));

        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        InitCoachList();
    }

    /// <summary>
    /// Called by the scroll view for each row. itemNumber indexes configKadaiManagers and is also
    /// stored as the row's callback parameter, so a tap maps back to the same manager. While the
    /// tutorial is unfinished, the first row loaded has its background kept and passed to the
    /// tutorial, and setting the field stops that branch for later rows.
    /// </summary>
    void OnLoadCoachItem(GameObject go, int itemNumber)
    {
        var configKadaiManager =  (ConfigKadaiManager)configKadaiManagers[itemNumber];

        var option = new WidgetKadaiHeadCoachStatus.Options();
        option.configKadaiManager = configKadaiManager;
        option.callbackFunc = OnClickButton;
        option.callbackParam = itemNumber;

        var widget = go.GetComponent<WidgetKadaiHeadCoachStatus>();
        widget.Init(option);

        if (firstHeadCoachStatus == null)
        {
            if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
            {
                firstHeadCoachStatus = widget.background;

                SingletonMono<TutorialHelper>.instance.ProgressTutorial(firstHeadCoachStatus, TutorialDelegate);
            }
            else if (SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep == TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.HEAD_COACH_LIST_2_1)
            {
                SingletonMono<TutorialHelper>.instance.ProgressMatchLeagueTutorial();
            }
        }
    }

    void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep)
    {

    }

    void OnClickButton(object param)
    {
        OnTapItem(this.gameObject, (int)param);
    }

    /// <summary>
    /// Goes to KadaiHeadCoach only when the tapped manager is already the current one and the
    /// tutorial is finished. Otherwise, including every tap during the tutorial, it goes to the
    /// compare scene.
    /// </summary>
    void OnTapItem(GameObject go, int itemNumber)
    {
        SingletonMono<KadaiProxy>.instance.SelectedManagerId = configKadaiManagers[itemNumber].id;
        
        if(SingletonMono<KadaiProxy>.instance.SelectedManagerId == SingletonMono<KadaiProxy>.instance.currentKadaiManagerId && SingletonMono<TutorialProxy>.instance.IsTutorialFinished )
        {
            nextSceneName = SceneManager.SceneName.KadaiHeadCoach;
        }
        else
        {
            nextSceneName = SceneManager.SceneName.KadaiHeadCoachCompare;
        }

        isFinish = true;
    }

    /// <summary>
    /// The flag is true when the tutorial is unfinished or the match league tutorial is finished,
    /// and it is passed to GetAvailableKadaiManagers. When it is false and the call returns no
    /// entries, the call is repeated with true so the list can still be filled.
    /// </summary>
    public void InitCoachList()
    {
        bool isMatchLeagueTutorial = ( !SingletonMono<TutorialProxy>.instance.IsTutorialFinished || SingletonMono<TutorialProxy>.instance.IsMatchLeagueTutorialFinished );

        this.configKadaiManagers = SingletonMono<KadaiProxy>.instance.GetAvailableKadaiManagers(isMatchLeagueTutorial) ;
        if(isMatchLeagueTutorial == false && configKadaiManagers.Count == 0)
        {
            // ハードな条件とソフトな条件を切り替える
            this.configKadaiManagers = SingletonMono<KadaiProxy>.instance.GetAvailableKadaiManagers(true);
        }

        // A null or empty result shows the NoKadai child and skips building the scroll view.
        bool isEmpty = this.configKadaiManagers == null || configKadaiManagers.Count == 0;

        ui.transform.FindChild("NoKadai").gameObject.SetActive(isEmpty);

        if (isEmpty)
        {
            return;
        }

        var go = ui.transform.FindChild("KadaiPanel").gameObject;
        var options = new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiHeadCoachStatus.prefab";
        options.OnLoadItem = OnLoadCoachItem;
        options.NumItems = configKadaiManagers.Count;

        WidgetCommonScrollView.Create(go.GetComponent<WidgetCommonScrollViewHelper>(), options);

    }

    /// <summary>
    /// Returns isFinish, so the scene ends once a tap or the back button sets it.
    /// </summary>
    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        SceneManager.instance.ChangeScene(nextSceneName, true);
    }

    /// <summary>
    /// Back targets whatever scene PeekLastScene reports, and FinishScene passes that to
    /// ChangeScene like any other choice.
    /// </summary>
    private void OnBackButtonPressed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.instance.PeekLastScene();
    }

}
