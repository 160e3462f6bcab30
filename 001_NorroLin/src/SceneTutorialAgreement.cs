/*
 * Runs the first tutorial screen, where the player can open the privacy policy, terms of use and
 * EULA in web-view dialogs, set an age with a slider, and then agree or decline. InitScene wires
 * the buttons and the slider under the current scene UI. The slider handler saves the age to
 * PlayerPrefs and enables the agree button only when the age is above zero. Declining shows a
 * one-button notice. Agreeing starts and advances the tutorial and sets isFinish, which
 * UpdateScene reports before FinishScene changes to Home.
 */
using Torravan;
using Menu;
using UnityEngine;

/// <summary>
/// チュートリアルフェーズ1
/// </summary>
public class SceneTutorialAgreement : SceneTop<SceneTutorialAgreement> {
	//AgeCheck
	private InfoWebViewDialog infoWebViewDialog;
	/// <summary>
	/// Kept so OnDialogButtonPressed can close the notice that OnClickDisagree opened; the web-view
	/// field above does the same for OpenUrl.
	/// </summary>
	private NormalDialog normalDialog;
	private GameObject sliderButton;
	private UIScrollBar slider;
	private UILabel ageText;
	private SimpleSpriteButton agreeButton;

	/// <summary>
	/// シーン開始時のアセット読み込みと初期化
	/// </summary>
	protected override void InitScene ( ) {

		// Every lookup below is a path under this UI root; a missing path makes FindChild return
		// null, so the chained .gameObject or GetComponent call throws.
		GameObject nowSceneUI	= SingletonMono<SceneManager>.instance.GetNowSceneUI ( );

		SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common01.png", false);

		//PrivacyPolicy
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> ( nowSceneUI.transform.FindChild ( "Button1" ).gameObject , this.OnClickButton1 );
		//TermOfUse
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> ( nowSceneUI.transform.FindChild ( "Button2" ).gameObject , this.OnClickButton2 );
		//EULA
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> ( nowSceneUI.transform.FindChild ( "Button3" ).gameObject , this.OnClickButton3 );
		//No
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> ( nowSceneUI.transform.FindChild ( "Disagree" ).gameObject , this.OnClickDisagree );
		//Yes
		agreeButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> ( nowSceneUI.transform.FindChild ( "Agree" ).gameObject , this.OnClickAgree );
		// The agree button starts disabled, and only OnSliderChange enables it, once the age is
		// above zero.
		agreeButton.SetEnable(false, false);

		//Slider
		ageText	= nowSceneUI.transform.FindChild("AgeCheck/ageText").GetComponent<UILabel>();
		ageText.text	= 0.ToString();

		slider				= nowSceneUI.transform.FindChild("AgeCheck").GetComponent<UIScrollBar>();
		slider.value		= 0f;
		
		sliderButton		= nowSceneUI.transform.FindChild("AgeCheck/Button").gameObject;
		// BoxCollider.center is in the SliderBtn child's own local space and is copied unchanged
		// into the button's localPosition; OnSliderChange repeats this on every change so the
		// button follows the thumb.
		sliderButton.transform.localPosition		= slider.transform.FindChild("SliderBtn").GetComponent<BoxCollider>().center;
		
		// The setup above must run first, because the handler uses slider, ageText, sliderButton
		// and agreeButton.
		slider.onChange.Add(new EventDelegate(this.OnSliderChange));
	}

	private void OnSliderChange(){
		// The 0–1 value is scaled and truncated to 0–100: 0.257 becomes 25, 0.999 becomes 99, and
		// only 1.0 gives 100.
		int modifiedValue 	= (int)(slider.value * 100);
		ageText.text		= modifiedValue.ToString();

		sliderButton.transform.localPosition		= slider.transform.FindChild("SliderBtn").GetComponent<BoxCollider>().center;
		// Saved under "age" on every change, not only on agree, so the last slider position stays
		// stored even if the player declines.
		PlayerPrefs.SetInt("age", modifiedValue);
		PlayerPrefs.Save();

		// Any age of 1 or more enables agreeing, and moving back to 0 disables it again.
		agreeButton.SetEnable(modifiedValue > 0, true);	
	}

	private void OnClickButton1(object param)
	{
		OpenUrl( "Tutorial.privacy-policy" , "privacy-policy");
	}

	private void OnClickButton2(object param)
	{
		OpenUrl( "Tutorial.term-of-use" , "term-of-use");
	}

	private void OnClickButton3(object param)
	{
		OpenUrl( "Tutorial.eula" , "eula");
	}

	private void OnClickDisagree(object param)
	{
		NormalDialog.InitParam param_ = NormalDialog.InitParam.Create(DialogBase.ButtonType.One, DialogBase.InitParam.defaultSize,
																	SingletonMono<LocalizationProxy>.instance.GetKey("Tutorial.YouMustAgreeTitle"),
																	SingletonMono<LocalizationProxy>.instance.GetKey("Tutorial.YouMustAgreeToProceed"),
																	string.Empty, SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"), string.Empty, this.OnDialogButtonPressed, null,"Normal",false);
		// Its single OK button only closes this notice, so declining keeps the player on this
		// screen.
		normalDialog = NormalDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), param_, false);
	}

	private void OpenUrl(string title, string url)
	{
		// title is a localization key for the dialog heading, and url is the key that
		// TutorialProxy.GetLinkUrl turns into the page address.
		InfoWebViewDialog.InitParam param_ = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
																				SingletonMono<LocalizationProxy>.instance.GetKey(title),
																				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Close"), this.OnInfoWebViewButton, 
																				SingletonMono<TutorialProxy>.instance.GetLinkUrl(url),true);
		infoWebViewDialog = InfoWebViewDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneGameObject(), param_);
	}

	private void OnInfoWebViewButton(object param)
	{
		infoWebViewDialog.Close();
	}

	private void OnDialogButtonPressed(object param){
		normalDialog.Close();
	}

	/// <summary>
	/// "Yes"ボタンを押した時のアクション
	/// </summary>
	/// <param name="param"></param>
	private void OnClickAgree(object param)
	{
		// StartTutorial runs on every press, before the guard; only the first press advances the
		// step and sets isFinish.
		SingletonMono<TutorialProxy>.instance.StartTutorial();

        if (isFinish)
			return;

		SingletonMono<TutorialHelper>.instance.ProgressTutorial ( null );
		nextSceneName = SceneManager.SceneName.Home;
		isFinish    = true;
	}

	/// <summary>
	/// "Skip"ボタンを押した時のアクション
	/// </summary>
	/// <param name="param"></param>
	private void OnClickSkip(object param)
	{
		// Gives the player a random name and marks the tutorial finished before going straight to
		// Home.
		SingletonMono<TutorialProxy>.instance.SetUsername(SingletonMono<TutorialProxy>.instance.RandomName());
		SingletonMono<TutorialProxy>.instance.FinishTutorial();
		SingletonMono<SceneManager>.instance.ChangeScene(SceneManager.SceneName.Home, true);
	}

	/// <summary>
	/// ガチャフェーズ1に飛ぶ
	/// </summary>
	/// <param name="param"></param>
	private void OnClickPart2(object param)
	{
		// The step is set before ResumeAndReturnSceneName is called, so that call already sees the
		// new step; the jump handlers below follow the same order.
		SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.GACHA_RESULT_1;
		SingletonMono<SceneManager>.instance.ChangeScene(SingletonMono<TutorialHelper>.instance.ResumeAndReturnSceneName(), true);
	}

	/// <summary>
	/// バトルフェーズ1に飛ぶ
	/// </summary>
	/// <param name="param"></param>
	private void OnClickPart3(object param)
	{
		SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_MATCH_1;
		SingletonMono<SceneManager>.instance.ChangeScene(SingletonMono<TutorialHelper>.instance.ResumeAndReturnSceneName(), true);
	}

	/// <summary>
	/// バトルフェーズ2に飛ぶ
	/// </summary>
	/// <param name="param"></param>
	private void OnClickPart4(object param)
	{
		SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1;
		SingletonMono<SceneManager>.instance.ChangeScene(SingletonMono<TutorialHelper>.instance.ResumeAndReturnSceneName(), true);
	}

	/// <summary>
	/// ユーザ名強制確認フェーズに飛ぶ
	/// </summary>
	/// <param name="param"></param>
	private void OnClickPart5(object param)
	{
		SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1;
		SingletonMono<SceneManager>.instance.ChangeScene(SingletonMono<TutorialHelper>.instance.ResumeAndReturnSceneName(), true);
	}

	/// <summary>
	/// シーンの終了時処理
	/// </summary>
	/// <returns>シーンの終了を通知するブール値</returns>
	protected override bool UpdateScene ( )
	{
		// Stays false until OnClickAgree sets isFinish.
		return isFinish;
	}

	/// <summary>
	/// シーンの終了時処理
	/// </summary>
	/// <returns>シーンの終了を通知するブール値</returns>
	protected override void FinishScene ( )
	{
        // ホーム遷移
		SingletonMono<SceneManager>.instance.ChangeScene ( SceneManager.SceneName.Home , true );
    }
}
