/*
 * Opens a challenge with a start effect. InitScene reads the status report and the first selected
 * kadai from ChallengeProxy and writes the kadai's name and the schedule's totalTurns into labels
 * under animCtrl. After the fade-in the KadaiStart animation plays. Once it ends, UpdateScene
 * picks the training select.
 */
using FOX3api;
using Menu;
using UnityEngine;
using Torravan;

/// <summary>
/// Start of a challenge (AEP KadaiStart): the start effect over the kadai the challenge trains and
/// its number of days, then the first day's training select.
/// </summary>
public class SceneChallengeStart : SceneTop<SceneChallengeStart> {
    private UIAnimChallenge animCtrl;

    protected override void InitScene() {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_ChallengeMain.png", false);

        ChallengeStatusReport report = ChallengeProxy.instance.challengeStatusOutDto.report;
        // Needs the kadai select to have stored an entry; an empty list fails here.
        KadaiProxy.PlayerKadai playerKadai = ChallengeProxy.instance.SelectedChallengeKadaiList[0].playerKadai;
        animCtrl = ui.transform.FindChild("animCtrl").GetComponent<UIAnimChallenge>();
        animCtrl.transform.FindChild("KadaiName").GetComponent<UILabel>().text = playerKadai.configKadaiItem.name;
        animCtrl.transform.FindChild("DayValue").GetComponent<UILabel>().text = report.turnSchedule.totalTurns.ToString();
    }

    protected override void FinishedFadeInScene() {
        animCtrl.GetComponent<Animator>().Play("KadaiStart");
    }

    protected override bool UpdateScene() {
        // The isFinish check makes the next scene get set only once.
        if (!isFinish && animCtrl.IsAnimationEnd) {
            nextSceneName = SceneManager.SceneName.ChallengeTrainingSelect;
            isFinish = true;
        }
        return isFinish;
    }

    protected override void FinishScene() {
        SceneManager.instance.ChangeScene(nextSceneName);
    }
}
