/*
 * Shows the kadais a challenge story can train and turns a tap into the challenge's kadai.
 * InitScene builds the header, title bar and footer, then runs the player's active kadais through
 * ChallengeUtil.CheckDefaultFiltering with the selected story's rarity and whether its ability
 * type is Skill, and hands the survivors to a scroll view of reusable rows. OnLoadItem fills each
 * row as the view needs it. OnSelectKadai stores the tapped kadai in ChallengeProxy and heads for
 * ChallengeKadaiReady, while back returns to the scene the SceneManager peeks as last. UpdateScene
 * only reports isFinish, and FinishScene makes the change.
 */
using FOX3api;
using Menu;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

/// <summary>
/// Kadai select of a challenge story: lists the unachieved kadais that the story trains (those the
/// story's plate on the match top counts) and takes the one tapped into the challenge.
/// </summary>
public class SceneChallengeKadaiSelect : SceneTop<SceneChallengeKadaiSelect> {
    private GameObject ui;
    /// <summary>
    /// Filtered kadais, in the order rows are numbered, so a row's item number indexes this list
    /// directly.
    /// </summary>
    private List<KadaiProxy.PlayerKadai> kadaiList;
    /// <summary>
    /// Set by the first accepted tap so that a second tap before the scene changes is ignored.
    /// </summary>
    private bool bSelected;
    /// <summary>
    /// The first row given to the tutorial; once it is set, later rows are not handed over.
    /// </summary>
    private UIWidget tutorialPlate;

    protected override void InitScene() {
        ui = SceneManager.instance.GetNowSceneUI();

        Header.MenuHeader.ShowInGameObject(ui, false);
        WidgetCommonTitleBar.Create(ui, "Icons_Challenge", LocalizationProxy.instance.GetKey("Match.Challenge.KadaiSelect.Header"));
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        WidgetCommonFooter.Create(ui, footerOptions);

        ConfigChallengeStory story = MatchProxy.instance.selectedChallengeStory;
        kadaiList = new List<KadaiProxy.PlayerKadai>();
        foreach (KadaiProxy.PlayerKadai playerKadai in KadaiProxy.instance.GetPlayerActiveKadais()) {
            // A kadai is listed only if the filter accepts it for the story's rarity and Skill
            // flag; if none pass, the list has zero rows.
            if (ChallengeUtil.CheckDefaultFiltering(playerKadai, 0, story.kadaiRarity, story.abilityType == ConfigAbilityType.Skill)) {
                kadaiList.Add(playerKadai);
            }
        }

        WidgetCommonScrollView.Options options = new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneChallengeKadaiSelect/ChallengeKadaiSelectLine.prefab";
        options.OnLoadItem = OnLoadItem;
        // The row count equals kadaiList.Count, so every itemNumber passed to OnLoadItem is a
        // valid index.
        options.NumItems = kadaiList.Count;
        WidgetCommonScrollView.Create(ui.transform.FindChild("List/Panel").GetComponent<WidgetCommonScrollViewHelper>(), options);
    }

    private void OnLoadItem(GameObject go, int itemNumber) {
        KadaiProxy.PlayerKadai playerKadai = kadaiList[itemNumber];
        WidgetKadaiPlayerChallengeSelectLong widget = go.transform.FindChild("WidgetChallengeKadaiSelectPlateLong").GetComponent<WidgetKadaiPlayerChallengeSelectLong>();
        WidgetKadaiPlayerChallengeSelectLong.InitParam param = new WidgetKadaiPlayerChallengeSelectLong.InitParam();
        param.playerKadai = playerKadai;
        param.index = itemNumber;
        param.description = playerKadai.configKadaiItem.description;
        param.isButtonWidget = true;
        widget.Setup(param);
        // The row's object is passed, since the list reuses rows for other items.
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(widget.gameObject, OnSelectKadai, go);

        // Only the first loaded row is pointed at by the tutorial.
        if (tutorialPlate == null && !TutorialProxy.instance.IsTutorialFinished) {
            tutorialPlate = widget.GetComponent<UIWidget>();
            TutorialHelper.instance.ProgressTutorial(tutorialPlate);
        }
    }

    private void OnSelectKadai(object param) {
        if (bSelected) {
            return;
        }
        bSelected = true;

        // The index is read from the row at tap time, so a reused row selects the item it shows
        // now rather than the one it first loaded.
        int index = ((GameObject)param).GetComponent<InfiniteItemBehavior>().itemDataIndex;
        // Clearing first leaves exactly one kadai in the list, and the following challenge scenes
        // read element 0.
        ChallengeProxy.instance.SelectedChallengeKadaiList.Clear();
        ChallengeProxy.instance.SelectedChallengeKadaiList.Add(new ChallengeProxy.ChallengeKadai(kadaiList[index]));

        nextSceneName = SceneManager.SceneName.ChallengeKadaiReady;
        isFinish = true;
    }

    private void OnBackButtonPressed(object param) {
        nextSceneName = SceneManager.instance.PeekLastScene();
        isFinish = true;
    }

    protected override bool UpdateScene() {
        return isFinish;
    }

    protected override void FinishScene() {
        SceneManager.instance.ChangeScene(nextSceneName);
    }
}
