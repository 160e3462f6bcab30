/*
 * Closes a challenge on the server while its kadai's plate and effect show. InitScene drops the
 * training 3D scene, sets up the plate from the first selected kadai, registers the completion and
 * failure callbacks on ChallengeProxy and sends the finalize request. The result scene comes only
 * when both the server's finalize answer and the KadaiTrRankupDisp animation are done, in either
 * order. A failed request shows an OK dialog that leads back to the match top.
 */
using FOX3api;
using Menu;
using UnityEngine;
using Torravan;

/// <summary>
/// End of a challenge whose last day is over or whose kadai is mastered (AEP KadaiTrRankupDisp):
/// the challenge is finalized on the server while the kadai's plate shows, then its result.
/// </summary>
public class SceneChallengeTrainingFinish : SceneTop<SceneChallengeTrainingFinish> {
    private UIAnimChallenge animCtrl;
    /// <summary>
    /// Becomes true only when the finalize_challenge command completes; UpdateScene waits on it.
    /// </summary>
    private bool bFinalized;

    protected override void InitScene() {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        // The challenge screens that show the 3D player are over.
        TrainingJuegoSceneManager.Destroy();

        WidgetKadaiPlayerChallengeConfirmPlate plate = ui.transform.FindChild("Top/PlayerAbility/WidgetChallengeKadaiConfirmPlate").GetComponent<WidgetKadaiPlayerChallengeConfirmPlate>();
        plate.Setup(WidgetKadaiPlayerChallengeConfirmPlate.InitParam.Create(ChallengeProxy.instance.SelectedChallengeKadaiList[0].playerKadai, 0));
        animCtrl = ui.transform.FindChild("animCtrl").GetComponent<UIAnimChallenge>();

        // Both callbacks are in place before the request goes out, so its outcome reaches this
        // scene's handlers.
        ChallengeProxy.instance.SetCompleteCallback(RequestCompletedFinalize);
        ChallengeProxy.instance.SetFailedCallback(FailedFinalize);
        ChallengeProxy.instance.RequestFinalizeChallenge();
    }

    public void RequestCompletedFinalize(HttpCommand command, BaseDto result) {
        // Completions of other commands are ignored and leave bFinalized false.
        if (command == HttpCommand.finalize_challenge) {
            bFinalized = true;
        }
    }

    private void FailedFinalize(object param) {
        // The failure parameter is cast to HttpResponseError, and its message becomes the dialog
        // body.
        DialogOk.InitParam initParam = DialogOk.InitParam.Create(
          DialogBase.InitParam.defaultSize,
          LocalizationProxy.instance.GetKey("Common.ErrorTitle"),
          ((HttpResponseError)param).message,
          OnClickErrorDialogButton);
        DialogOk.Create(this.gameObject, initParam);
    }

    private void OnClickErrorDialogButton(object param) {
        DialogBase.CurrentClose();
        // Setting isFinish directly skips the wait on the finalize answer and the animation, so
        // the match top follows at once.
        nextSceneName = SceneManager.SceneName.MatchTop;
        isFinish = true;
    }

    protected override void FinishedFadeInScene() {
        animCtrl.GetComponent<Animator>().Play("KadaiTrRankupDisp");
    }

    protected override bool UpdateScene() {
        // Both conditions must hold; an animation that ends before the server answers just waits
        // for the answer.
        if (!isFinish && bFinalized && animCtrl.IsAnimationEnd) {
            nextSceneName = SceneManager.SceneName.ChallengeTrainingResult;
            isFinish = true;
        }
        return isFinish;
    }

    protected override void FinishScene() {
        SceneManager.instance.ChangeScene(nextSceneName);
    }
}
