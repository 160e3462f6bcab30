/*
 * Shows the result screen after a divergence match and then returns to the divergence difficulty
 * list. InitScene fetches the scene UI and its ParamsDivergenceResult. It fills the current-route
 * and unlocked-route labels, reads an optional webview URL from the end-match output, and picks a
 * clear type from whether anything was unlocked. After the fade-in, the matching animation plays.
 * UpdateScene then waits until the animation exposes its tap button and wires it once. Pressing
 * the button, after an optional webview dialog is closed, sets isFinish and the next scene, and
 * FinishScene performs the change.
 */
using FOX3api;
using Menu;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class SceneDivergenceResult : SceneTop<SceneDivergenceResult>
{
    // クリアタイプ
    public enum ClearType
    {
        UnlockClear = 0,    // アンロック演出クリア
        Clear = 1,          // 通常演出クリア
        Failed = 2,         // 失敗
    }

    // ゲームオブジェクトを要求
    private GameObject ui;
    
    // ゲームオブジェクトから付け替える用参照
    private ParamsDivergenceResult paramsTop;

    // 結果画面に表示する情報
    private List<DivergenceHistory.UnlockDifficultyAndLeague> unlockList = null;
    /// <summary>
    /// This is set in InitScene (UnlockClear when unlockList is non-null, otherwise Clear) and read
    /// again in FinishedFadeInScene to choose the animation.
    /// </summary>
    private ClearType clearType;

    // ボタンのコールバック一往復目
    private bool bSetTapCallback;

    // webviewが使われているかどうか
    string webViewUrl;
    /// <summary>
    /// The title is chosen in InitScene to match the clear type and is only used if the webview
    /// dialog is shown.
    /// </summary>
    string webViewTitleText = string.Empty;
    /// <summary>
    /// This becomes true only when the end-match output carries a non-empty webview string. It
    /// routes the next button through the dialog.
    /// </summary>
    bool showWebView = false;

    // ボタン通信を通ってるかどうか、タップされた時に使う
    bool bNextButtonPressed = false;

    /// <summary>
    /// Runs before the fade-in. Everything the animation shows (route name, unlock labels, result
    /// text) must be filled here, because PlayUnlockAnimation only starts playback.
    /// </summary>
    protected override void InitScene()
    {
        // The params component must sit on the scene's root UI object. Every later step goes
        // through paramsTop.animCtrl.
        this.ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
        this.paramsTop = this.ui.GetComponent<ParamsDivergenceResult>();

        // コールバック通信をやったかどうか
        bSetTapCallback = false;

        // ヘッダー非表示
        Header.MenuHeader.ShowInGameObject(ui, false);
        SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        // 現在のルートを反映
        if (SingletonMono<DivergenceProxy>.instance.selectedMatchLeagueConfig != null)
        {
            // The route label is shown only when a league config was selected for the match.
            // Otherwise it is hidden rather than left with stale text.
            this.paramsTop.animCtrl.nowRouteLabel.gameObject.SetActive(true);
            this.paramsTop.animCtrl.nowRouteLabel.text = SingletonMono<DivergenceProxy>.instance.selectedMatchLeagueConfig.league.titleText;
        }
        else
        {
            this.paramsTop.animCtrl.nowRouteLabel.gameObject.SetActive(false);
        }
        

        // アンロック情報
        DivergenceHistory divergenceHistory = UserData.instance.divergenceHistory;

        if (divergenceHistory != null)
        {
            // A null return means nothing was unlocked. That null decides both the label clearing
            // below and the UnlockClear/Clear choice further down.
            unlockList = divergenceHistory.CheckUnlockDifficultyAndLeague();

            if (unlockList == null)
            {
                for (int i = 0; i < this.paramsTop.animCtrl.unlockRouteLabels.Length; i++)
                {
                    this.paramsTop.animCtrl.unlockRouteLabels[i].text = string.Empty;
                }
            }
            else
            {
                // Label i takes unlock entry i, and extra labels are blanked. For example, with
                // three labels and two entries, labels 0 and 1 get text and label 2 is cleared.
                // Entries beyond the label count are never shown.
                for (int i = 0; i < this.paramsTop.animCtrl.unlockRouteLabels.Length; i++)
                {
                    if (i < unlockList.Count)
                    {
                        // If an entry has both a difficulty and a league, the difficulty wins. An
                        // entry with neither gives an empty label. Each label is built as title, a
                        // newline, then subtitle.
                        if (unlockList[i].difficulty != null)
                        {
                            this.paramsTop.animCtrl.unlockRouteLabels[i].text = unlockList[i].difficulty.difficulty.titleText + "\n" + unlockList[i].difficulty.difficulty.subtitleText;
                        }
                        else if (unlockList[i].league != null)
                        {
                            this.paramsTop.animCtrl.unlockRouteLabels[i].text = unlockList[i].league.league.titleText + "\n" + unlockList[i].league.league.subtitleText;
                        }
                        else
                        {
                            this.paramsTop.animCtrl.unlockRouteLabels[i].text = string.Empty;
                        }
                    }
                    else
                    {
                        this.paramsTop.animCtrl.unlockRouteLabels[i].text = string.Empty;
                    }
                }
            }
        }

        // webview情報渡し
        EndDivergenceMatchOuput EndMatchDto = MatchProxy.instance.EndMatchOutDto as EndDivergenceMatchOuput;

        // A non-empty webview string makes the next button open that page in a dialog before
        // leaving the scene.
        if (!string.IsNullOrEmpty(EndMatchDto.webview))
        {
            showWebView = true;
            webViewUrl = EndMatchDto.webview;
        }

        //アンロック演出用のwebviewタイトルをセット
        if (unlockList != null)
        {
            // The clear type depends only on whether unlockList is null. An unlock list with zero
            // entries still counts as UnlockClear.
            this.clearType = ClearType.UnlockClear;
            webViewTitleText = LocalizationProxy.instance.GetKey("Divergence.Webview.TitleOnUnlockResult");
        }
        else
        {
            this.clearType = ClearType.Clear;
            webViewTitleText = LocalizationProxy.instance.GetKey("Divergence.Webview.TitleOnResult");
        }

        // 結果しめし
        switch (this.clearType)
        {
            // Both clear types share the same result text and differ only in which animation
            // plays.
            case ClearType.UnlockClear:
            case ClearType.Clear:
                this.paramsTop.animCtrl.resultLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.Result.RouteClear");
                break;

            case ClearType.Failed:
                this.paramsTop.animCtrl.resultLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.Result.RouteClearFailed");

                break;

            default:
                this.paramsTop.animCtrl.resultLabel.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// The animation waits for the fade-in so it is not hidden behind the transition.
    /// </summary>
    protected override void FinishedFadeInScene()
    {
        PlayUnlockAnimation(this.clearType);
    }

    // アンロック演出再生処理
    void PlayUnlockAnimation(ClearType clearType)
    {
        // Each case activates the controller object before calling it. A clear type outside the
        // three cases leaves the controller untouched.
        switch (clearType)
        {
            case ClearType.UnlockClear:
                this.paramsTop.animCtrl.gameObject.SetActive(true);
                this.paramsTop.animCtrl.PlayUnlock();

                break;
            case ClearType.Clear:

                this.paramsTop.animCtrl.gameObject.SetActive(true);
                this.paramsTop.animCtrl.PlayClear();

                break;
            case ClearType.Failed:
                this.paramsTop.animCtrl.gameObject.SetActive(true);
                this.paramsTop.animCtrl.PlayFailed();

                break;
        }
    }


    //次へボタンが押されたとき
    void OnNextButtonPressed(object param)
    {
        // The flag is never reset, so only the first press in this scene's lifetime does anything.
        // Repeated taps cannot open several dialogs or set the next scene twice.
        if (bNextButtonPressed)
        {
            return;
        }
        bNextButtonPressed = true;

        if (showWebView)
        {
            // The close callback first closes the dialog. Only in that close's own callback does
            // it set isFinish and the next scene, so UpdateScene keeps returning false until the
            // webview has fully closed.
            InfoWebViewDialog.InitParam _param = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize, 
                                                                                    webViewTitleText, 
                                                                                    SingletonMono<LocalizationProxy>.instance.GetKey("Common.Close"),
                                                                                    delegate (object webViewparam)
                                                                                    {
                                                                                        DialogBase.currentDialog.Close(delegate(object webViewparam2)
                                                                                        {
                                                                                            isFinish = true;

                                                                                            SingletonMono<DivergenceProxy>.instance.listMode = DivergenceProxy.ListMode.Difficulty;
                                                                                            nextSceneName = SceneManager.SceneName.DivergenceList;
                                                                                        });
                                                                                    },
                                                                                    webViewUrl, true, "Normal");
            InfoWebViewDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneGameObject(), _param);
        }
        else
        {
            // Without a webview the scene finishes at once. The list is set to Difficulty mode
            // before DivergenceList loads so that scene opens on difficulties.
            isFinish = true;

            SingletonMono<DivergenceProxy>.instance.listMode = DivergenceProxy.ListMode.Difficulty;
            nextSceneName = SceneManager.SceneName.DivergenceList;
        }
    }

    // 更新メソッド
    protected override bool UpdateScene()
    {
        // The tap handler is attached only once the animation reports that its button is showing,
        // and bSetTapCallback keeps it from being attached again on later frames.
        if (paramsTop.animCtrl.IsShowTapButton && !bSetTapCallback)
        {
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.paramsTop.animCtrl.buttonObj, this.OnNextButtonPressed);
            bSetTapCallback = true;
        }

        // Returning true ends the scene's update loop, after which FinishScene runs.
        return isFinish;
    }

    // 終了するときに呼ばれるメソッド
    protected override void FinishScene()
    {
        // nextSceneName is only set by OnNextButtonPressed, so the scene should only reach this
        // point after the button path has run.
        SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
    }
}
