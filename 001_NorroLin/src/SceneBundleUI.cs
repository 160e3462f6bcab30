/*
 * Shows one button: InitScene hooks the UI child named Button to OnClick, which picks the next
 * scene and sets isFinish; UpdateScene returns that flag, and FinishScene changes to the chosen
 * scene.
 */
using UnityEngine;
using Torravan;

public class SceneBundleUI : SceneTop<SceneBundleUI>
{
    protected override void InitScene()
    {
        GameObject uiRoot = SingletonMono<SceneManager>.instance.GetNowSceneUI();

        GameObject o_left = uiRoot.transform.FindChild("Button").gameObject;
        SimpleSpriteButton pButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(o_left, OnClick);
        pButton.SetLabelColor(Color.white);
    }

    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
    }

    #region private methods
    private void OnClick(object parama)
    {
        nextSceneName = SceneManager.SceneName.DebugMirera;
        isFinish = true;
    }
    #endregion
}
