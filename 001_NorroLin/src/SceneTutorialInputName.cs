/*
 * Runs the username entry scene, both during the tutorial and later from the options. InitScene
 * shows the "Option" or "Tutorial" panel and keeps Ok disabled until the input is non-empty.
 * Pressing Ok runs local emoji and space checks, then asks the server for an NG-word check.
 * OnRequestComplete routes check_ngword to CheckNGComplete, which shows either an error dialog or
 * a confirm dialog. Confirming sends SetUsername, and the change_username reply reaches OnSuccess,
 * which picks the next scene or advances the tutorial. UpdateScene reports isFinish, and
 * FinishScene switches to nextSceneName.
 */
using UnityEngine;
using Torravan;
using Menu;

public class SceneTutorialInputName : SceneTop<SceneTutorialInputName> {
	
	const int USERNAME_SIZE_MAX = 10;
	GameObject window;
	string startName;
	NormalDialog dialog;
	UIInput inputName;
	UIButton btnOk;
	InfoWebViewDialog infoWebViewDialog;
	bool isTutorialProgressed;
	
	protected override void InitScene(){

		window = SceneManager.instance.GetNowSceneUI().transform.FindChild("Window").gameObject;
		MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common01.png", false);

		inputName = window.transform.FindChild("Input").gameObject.GetComponent<UIInput>();
		inputName.defaultText = LocalizationProxy.instance.GetKey("Tutorial.InputName.InputBox");
		EventDelegate.Add(inputName.onChange, OnChangeName);
		
		// チュートリアル終わってる
		if(TutorialProxy.instance.IsTutorialFinished) {
			window.transform.FindChild("Option").gameObject.SetActive(true);
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.window.transform.FindChild("Option/Ok").gameObject, OnNextButtonPressed, null);
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.window.transform.FindChild("Option/Back").gameObject, OnClickBack, null);

			btnOk = this.window.transform.FindChild("Option/Ok/Button").GetComponent<UIButton>();
		}
		// チュートリアルやってる
		else {
			window.transform.FindChild("Tutorial").gameObject.SetActive(true);
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.window.transform.FindChild("Tutorial/Ok").gameObject, OnNextButtonPressed, null);

			btnOk = this.window.transform.FindChild("Tutorial/Ok/Button").GetComponent<UIButton>();
		}

		// OnChangeName enables the button once the input holds text.
		btnOk.isEnabled = false;

		// Tutorialをフェーズ進行
		TutorialHelper.instance.ProgressTutorialIfTutorialMode(null, TutorialDelegate);

		// Every server reply for this scene arrives through OnRequestComplete.
		TutorialProxy.instance.SetCompleteCallback(OnRequestComplete);

		MenuCollisionMask.instance.Off();
		isTutorialProgressed = false;
	}

	void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep)
	{
		switch (currentStep)
		{
			// Only this step opens the closing web view; all other steps do nothing here.
			case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_2:
			{
				InfoWebViewDialog.InitParam param = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize
				                                                                       , LocalizationProxy.instance.GetKey("Tutorial.LastSceneTitle")
				                                                                       , LocalizationProxy.instance.GetKey("Common.Close")
				                                                                       , OnInfoWebViewButton, TutorialProxy.instance.GetTutorialEndUrl(), true);
				infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), param);
				break;
			}
		}
	}

	void OnInfoWebViewButton(object param)
	{
		infoWebViewDialog.Close(OnInfoClosed);
	}

	void OnInfoClosed(object param)
	{
		// The tutorial advances only after the web view has finished closing.
		TutorialHelper.instance.ProgressTutorial();
	}

	// 決定ボタン押された。
	void OnNextButtonPressed(object param) {
		// The local checks run before the server request, so emoji or space-only names never reach
		// the server.
		if (TutorialProxy.instance.HasEmoji(inputName.value)){
			ShowMessageDialog(LocalizationProxy.instance.GetKey("Tutorial.InputName.InvalidName"), true);
			return;
		}

		if (TutorialProxy.instance.IsSpaceOnly(inputName.value)) {
			ShowMessageDialog(LocalizationProxy.instance.GetKey("Tutorial.InputName.SpaceOnly"), true);
			return;
		}

		// The answer arrives asynchronously as check_ngword in OnRequestComplete.
		TutorialProxy.instance.CheckNGWord(inputName.value);
	}

	// 名前チェック完了
	void CheckNGComplete(bool isSuccess, string text) {
		if(isSuccess) {
			// If the server returns text that differs from the input, for example with words
			// altered, the name is treated as invalid.
			if(text != inputName.value) {
				ShowMessageDialog(LocalizationProxy.instance.GetKey("Tutorial.InputName.InvalidName"), true);
			}
			else {
				ShowMessageDialog(LocalizationProxy.instance.GetKey("Tutorial.InputName.NameConfirm", inputName.value), false);
			}
		}
		else {
			ShowMessageDialog(LocalizationProxy.instance.GetKey("Tutorial.InputName.InvalidName"), true);
		}
	}

	// TextInputで入力が変更されている度に呼ばれます。
	public void OnChangeName() {
		string ret = inputName.value;

		// ValidateChars may rewrite ret, and the input is overwritten only when it returns true.
		if(TutorialProxy.instance.ValidateChars(ref ret)) {
			inputName.value = ret;
		}

		if(string.IsNullOrEmpty(inputName.value)) {
			btnOk.isEnabled = false;
		}
		else {
			btnOk.isEnabled = true;
		}
	}

	void ShowMessageDialog(string message, bool isError) {
		string title = isError ? LocalizationProxy.instance.GetKey("Common.ErrorTitle") : LocalizationProxy.instance.GetKey("Tutorial.InputName.ConfirmTitle");
		// Errors get one button; the confirmation gets two, showing the No and Yes labels.
		DialogBase.ButtonType buttonType = isError ? DialogBase.ButtonType.One : DialogBase.ButtonType.Two;
		
		NormalDialog.InitParam popupParam = NormalDialog.InitParam.Create(
			buttonType, DialogBase.InitParam.bigSize, 
			title, 
			message, 
			LocalizationProxy.instance.GetKey("Common.No"), 
			LocalizationProxy.instance.GetKey("Common.Ok"), 
			LocalizationProxy.instance.GetKey("Common.Yes"), OnConfirm);

		
		// Error dialogs swap OnConfirm for a callback that just closes the current dialog, so they
		// can never submit the name.
		if(isError) {
			popupParam.callback = OnErrorDialogClosed;
		}

		dialog = NormalDialog.Create(base.gameObject, popupParam);
	}

	void OnErrorDialogClosed(object param)
	{
		DialogBase.CurrentClose();
	}

	void OnConfirm(object param) {
		// Only a "Right" press submits the name; any other press closes the dialog.
		if (param.ToString() == "Right") {
			TutorialProxy.instance.SetUsername(inputName.value);
		}
		// 閉じる処理
		else {
			dialog.Close();
		}
	}

	/**
	 * 名称変更完了。次画面に遷移しても良い
	 */
	void OnSuccess() {
		// With the tutorial done and Home not already chosen, the scene ends and goes to
		// HomeOption.
		if(TutorialProxy.instance.IsTutorialFinished && nextSceneName != SceneManager.SceneName.Home) {
			isFinish = true;
			nextSceneName = SceneManager.SceneName.HomeOption;
		}
		else {
			// At TUTORIAL_INPUT_NAME_3, Home is set as the next scene and the tutorial advances
			// right away. In other cases it advances once the dialog has closed.
			if(TutorialProxy.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_3) {
				nextSceneName = SceneManager.SceneName.Home;
				TutorialHelper.instance.ProgressTutorialIfTutorialMode();
			}
			else {
				if(dialog == null) {
					OnDialogClosed(null);
				}
				else {
					dialog.Close(OnDialogClosed);
				}
			}
		}
	}

	void OnDialogClosed(object param)
	{
		// Keeps the tutorial from being advanced more than once in this scene.
		if(isTutorialProgressed)
			return;

		isTutorialProgressed = true;
		TutorialHelper.instance.ProgressTutorialIfTutorialMode();
	}

	void OnRequestComplete(HttpCommand command, FOX3api.BaseDto result) {
		switch(command) {
		case HttpCommand.check_ngword:
			FOX3api.CheckOutDto param = result as FOX3api.CheckOutDto;
			CheckNGComplete(param.ok, param.text);
			break;
		case HttpCommand.change_username:
			OnSuccess();
			break;
		}
	}

	void OnClickBack(object param) {
		isFinish = true;
		// Back returns to whichever scene came before.
		nextSceneName = SceneManager.instance.GetPrevSceneName();
	}

	protected override bool UpdateScene() {
		// Becomes true only after OnSuccess or OnClickBack sets isFinish.
		return isFinish;
	}

	protected override void FinishScene() {
		SceneManager.instance.ChangeScene(nextSceneName);
	}
}
