/*
 * Shows the result screen after a player evolution: a common background, a footer and a large card
 * for the trained player held by EvolutionProxy. Tapping the card or the footer's next button
 * opens the player detail widget without leaving the scene. The back button ends the scene by
 * rolling back to the evolution scene. On finish the proxy is cleaned and the scene changes to the
 * stored next scene.
 */
using UnityEngine;
using Torravan;

/// <summary>
/// シーン EvolutionResult
/// </summary>
public class SceneEvolutionResult : SceneTop<SceneEvolutionResult>
{

    protected override void InitScene()
    {
        GameObject ui = Torravan.SingletonMono<SceneManager>.instance.GetNowSceneUI();

        Torravan.SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", true);


        WidgetCommonFooter.Options orderOption = new WidgetCommonFooter.Options();

        orderOption.nextButtonLabel=Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PlayerDetail.PlayerDetail");
        orderOption.backButtonPressed=BackButtonPressed;
        orderOption.nextButtonPressed = OkButtonPressed;
        WidgetCommonFooter.Create(ui, orderOption);


        PlayerItemBig.Spawn(ui,
                            Torravan.SingletonMono<EvolutionProxy>.instance.trainedPlayer,
                            false,  
                            Vector2.one, null).AddTapCallback(this.PlayerBigCallback);
    }

    private void PlayerBigCallback()
    {
        // Card taps reuse the next-button handler with a null parameter, which that handler does
        // not read.
        OkButtonPressed(null);
    }

    private void BackButtonPressed(System.Object param)
    {
        nextSceneName = SceneManager.SceneName.PlayerEvolution;
        SingletonMono<SceneManager>.instance.RollbackScene(nextSceneName);
        // UpdateScene returns this flag, and this handler is the only place in this scene that
        // sets it.
        isFinish = true;
    }

    private void OkButtonPressed(System.Object param)
    {
        WidgetPlayerListDetail.Create(SingletonMono<EvolutionProxy>.instance.trainedPlayer);
    }

    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        Torravan.SingletonMono<EvolutionProxy>.instance.CleanProxy();
        Torravan.SingletonMono<Torravan.SceneManager>.instance.ChangeScene(nextSceneName, true);
    }
}
