using FOX3api;
using Menu;
using UnityEngine;
using Torravan;

/// <summary>
/// A training day of a challenge (AEP KadaiPlayer): the training's result, or its accident, with the
/// XP it brought to the kadai; then the next day's training select, or the finish when the day
/// trained was the last.
/// </summary>
public class SceneChallengeTraining : SceneTop<SceneChallengeTraining> {
    private EndTrainingReport report;
    private UIAnimChallengePlaySequence playSequence;
    private UIAnimChallengeAccident accident;

    protected override void InitScene() {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_ChallengeMain.png", false);

        report = ChallengeProxy.instance.kadaiTrainingOutDto.endTrainingReport;
        ChallengeProxy.XpCalc xpCalc = ChallengeProxy.instance.xpCalc;
        int xpToActivate = xpCalc.playerKadai.configKadaiItemRarity.xpToActivate;

        playSequence = ui.transform.FindChild("animCtrl").GetComponent<UIAnimChallengePlaySequence>();
        playSequence.Init();
        playSequence.uiLabelKadaiName.text = xpCalc.playerKadai.configKadaiItem.name;
        playSequence.uiLabelKadaiDiscription.text = report.completedTraining.achievementText;
        playSequence.uiLabelXp.text = report.trainingPts.ToString();
        playSequence.uiLabelKadaiXp.text = Mathf.Min(xpCalc.xp, xpToActivate).ToString();
        playSequence.uiSliderKadaiGauge.value = Mathf.Clamp01((float)xpCalc.xp / xpToActivate);
        playSequence.abilityIconSpr.spriteName = AbilityTypeSprite.ToSpriteName(xpCalc.playerKadai.configKadaiItem.category);

        accident = ui.transform.FindChild("accidentCtrl").GetComponent<UIAnimChallengeAccident>();
    }

    protected override void FinishedFadeInScene() {
        switch (report.successLevel) {
        case SuccessType.ACCIDENT:
            accident.PlayOpen();
            break;
        case SuccessType.EXCELLENT:
            playSequence.PlayAnim(UIAnimChallengePlaySequence.PlayResult.Excellent, IsNewlyMastered());
            break;
        case SuccessType.GREAT:
            playSequence.PlayAnim(UIAnimChallengePlaySequence.PlayResult.Great, IsNewlyMastered());
            break;
        default:
            playSequence.PlayAnim(UIAnimChallengePlaySequence.PlayResult.Nice, IsNewlyMastered());
            break;
        }
    }

    private bool IsNewlyMastered() {
        return ChallengeProxy.instance.xpCalc.achieved && !ChallengeProxy.instance.xpCalc.preAchieved;
    }

    protected override bool UpdateScene() {
        bool animationEnd = report.successLevel == SuccessType.ACCIDENT ? accident.IsAnimationEnd : playSequence.IsAnimationEnd;
        if (!isFinish && animationEnd) {
            // The status is still the one of the day trained.
            nextSceneName = ChallengeUtil.GetNextSceneName(ChallengeProxy.instance.challengeStatusOutDto.report);
            isFinish = true;
        }
        return isFinish;
    }

    protected override void FinishScene() {
        // The training select reuses the challenge's 3D player, so its assets stay loaded.
        SceneManager.instance.ChangeScene(nextSceneName, false);
    }
}
