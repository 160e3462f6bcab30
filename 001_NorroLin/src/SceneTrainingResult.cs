/*
 * Shows the outcome of a training session. InitScene spawns the trained player, fills the result
 * labels from TrainingProxy and instantiates the training animation panel, handing it the earlier
 * experience, level, stats and bonus data. The animation's tap callback, OnButtonClick, rolls back
 * to PlayerTraining and sets isFinish; FinishScene clears the training partner list and changes
 * scene.
 */
using UnityEngine;
using Torravan;
using FOX3api;

/// <summary>
/// 画面移動を行うシーン
/// </summary>
public class SceneTrainingResult : SceneTop<SceneTrainingResult>
{
	private GameObject ui;
	/// <summary>
	/// Cached prefab, loaded from the bundle only on the first StartAnimation call on this
	/// instance.
	/// </summary>
	private GameObject trainingPrefab;
	
    public SceneTrainingResult(): base()
    {
    }

    protected override void InitScene()
    {
        ui = SceneManager.instance.GetNowSceneUI();
        
        //ヘッダー
        Header.MenuHeader.ShowInGameObject(ui, false);
        
        //背景の初期化
        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
        
        GameObject trainingPlayer = ui.transform.Find("TrainingPlayer").gameObject;
        PlayerItemBig.Spawn(trainingPlayer, SingletonMono<TrainingProxy>.instance.trainingPlayer, false, new Vector2(0.7f, 0.7f));

        UpdateResulLabels(SingletonMono<TrainingProxy>.instance.trainingPlayer.experience);
        
        StartAnimation();
    }

    private void OnButtonClick()
    {
        // nextSceneName is set first so that both RollbackScene here and ChangeScene in
        // FinishScene get PlayerTraining.
        nextSceneName = SceneManager.SceneName.PlayerTraining;
        SceneManager.instance.RollbackScene(nextSceneName);
        isFinish = true;
    }

    private void PlayLevelUpAnimation()
    {
        ui.transform.FindChild("LevelUp/Label").gameObject.GetComponent<Animator>().Play("LevelUp");
    }

    private void UpdateResulLabels(int newExp)
    {
        ui.transform.FindChild("AcquiredText").GetComponent<UILabel>().text = SingletonMono<LocalizationProxy>.instance.GetKey("Training.AcquiredExperience");
        // Both the previous and result labels start at the previous level; the result label is
        // later handed to the animation through SetLevelLabel.
        ui.transform.FindChild("prevText").GetComponent<UILabel>().text = SingletonMono<TrainingProxy>.instance.GetPrevLevel().ToString();
        ui.transform.FindChild("resultText").GetComponent<UILabel>().text = SingletonMono<TrainingProxy>.instance.GetPrevLevel().ToString();
        // The gain is the new experience minus the stored earlier experience, for example 180 -
        // 120 shown as "+60".
        ui.transform.FindChild("NewExpLevel").GetComponent<UILabel>().text = "+" + (newExp - SingletonMono<TrainingProxy>.instance.GetPrevExperience()).ToString();
        ui.transform.FindChild("KeishoExp").GetComponent<UILabel>().text = "+" + SingletonMono<TrainingProxy>.instance.GetLastResult().inheritanceBonusXp;
        // The bonus label and its text start hidden and are handed to the animation in
        // StartAnimation together with hasBonus.
        ui.transform.FindChild("KeishoExp").gameObject.SetActive(false);
        ui.transform.FindChild("KeishoText").gameObject.SetActive(false);
    }

    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        // The partner list held by TrainingProxy is emptied before the scene change.
        SingletonMono<TrainingProxy>.instance.GetTrainingPartners().Clear();
        SceneManager.instance.ChangeScene(nextSceneName, true);
    }

    private void StartAnimation()
    {
        if (trainingPrefab == null)
        {
            trainingPrefab = BundleResource.Load<GameObject>("AnimationData/Training/TrainingAnimMainPanel.prefab");
        }

        GameObject animButtonGo = NGUITools.AddChild(ui, trainingPrefab);
        
        UIAnimTraining animTraining = animButtonGo.GetComponent<UIAnimTraining>();
        animTraining.SetTapButtonCallback(OnButtonClick);
        // The animation is reset to zero before any of its values are set, and is started only
        // after the stats, labels and bonus flag are in place.
        animTraining.SetAnimationToZero();

        PlayerTrainingOutDto trainingResult = SingletonMono<TrainingProxy>.instance.GetLastResult();

        animTraining.startExperience = SingletonMono<TrainingProxy>.instance.GetPrevExperience();
        animTraining.startLevel = SingletonMono<TrainingProxy>.instance.GetPrevLevel();
        
        animTraining.finalLevel = trainingResult.trainedPlayer.level;
        animTraining.currentRarity = trainingResult.trainedPlayer.rarity;
        
        animTraining.skillsPentagon = ui.transform.Find("SkillsPentagon").GetComponent<SkillsPentagon>();
        animTraining.skillsPentagon.Init();
        animTraining.skillsPentagon.SetParameters(SingletonMono<TrainingProxy>.instance.BeforeStats);
        animTraining.SetStartingPlayerStats(SingletonMono<TrainingProxy>.instance.BeforeStats);
        animTraining.SetLevelLabel(ui.transform.FindChild("resultText").GetComponent<UILabel>());
        
        // The bonus is flagged only when inheritanceBonusXp is above zero; zero or a negative
        // value counts as no bonus.
        animTraining.hasBonus = trainingResult.inheritanceBonusXp > 0;
        
        animTraining.bonusLabel = ui.transform.FindChild("KeishoExp").gameObject;
        animTraining.bonusTextLabel = ui.transform.FindChild("KeishoText").gameObject;

        // degreeOfSuccess is cast straight to AnimationType, so its numeric values must match that
        // enum's members.
        UIAnimTraining.AnimationType animType =
            (UIAnimTraining.AnimationType) trainingResult.degreeOfSuccess;

        animTraining.StartAnimation(null, animType);
        // The bar starts from the normalized previous experience, while the before and after
        // labels get raw experience values and the trained player's maximum-level experience.
        animTraining.SetExperienceValue(SingletonMono<TrainingProxy>.instance.GetNormalizedPrevExperience());
        animTraining.SetBeforeAndAfterLabels(trainingResult.trainedPlayer.experience, 
                                            SingletonMono<TrainingProxy>.instance.GetPrevExperience(), 
                                            SingletonMono<TrainingProxy>.instance.GetMaxLevelExperienceForPlayer(trainingResult.trainedPlayer));
        animTraining.SetLevelUpCounts(trainingResult.levelUpCount);
    }
}
