using Menu;
using UnityEngine;
using Torravan;

/// <summary>
/// A rest day of a challenge (AEP KadaiRestScene): the rest effect, then the next day's training
/// select, or the finish when the day rested was the last.
/// </summary>
public class SceneChallengeRest : SceneTop<SceneChallengeRest> {
    private UIAnimChallenge animCtrl;

    protected override void InitScene() {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_ChallengeMain.png", false);
        animCtrl = ui.transform.FindChild("animCtrl").GetComponent<UIAnimChallenge>();
    }

    protected override void FinishedFadeInScene() {
        animCtrl.GetComponent<Animator>().Play("KadaiRestScene");
    }

    protected override bool UpdateScene() {
        if (!isFinish && animCtrl.IsAnimationEnd) {
            // The status is still the one of the day rested.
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
