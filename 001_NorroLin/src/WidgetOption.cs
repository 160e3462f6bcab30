/*
 * Creates and runs the settings panel. Create instantiates the prefab under a table and calls
 * Init, which binds every button and stores the scene-change callback. Sound and notification
 * toggles write to GameOptions, and the sound toggles also apply the volume immediately. The three
 * graphics buttons act as one radio group kept in step with GameOptions.GraphicsQuality. Restore,
 * clear cache and change name end by calling the stored callback, so Init must have run before any
 * of them is tapped.
 */
using System;
using UnityEngine;
using Torravan;


public class WidgetOption : MonoBehaviour {
	
	/// <summary>
	/// Carries the callback that the panel uses to leave for another scene.
	/// </summary>
	public class InitParam {
		public OnChangeScene callback;
		
		public static InitParam Create(OnChangeScene callback)
		{
			return new InitParam() { callback = callback };
		}
	}
	public delegate void OnChangeScene(SceneManager.SceneName scene);
	
	public GameObject btnBGM;
	public GameObject btnSE;
	public GameObject btnRestore;
	public GameObject btnPassword;
	public GameObject btnClearCache;
	public GameObject btnChangeName;
	public GameObject btnGraphicsHigh;
	public GameObject btnGraphicsMid;
	public GameObject btnGraphicsLow;
	public GameObject btnPNs;
	
	private const String btnName_Selected = "Btn_BtnBg31";
	private const String btnName_Pressed_Selected = "Btn_BtnBg31_2";
	private const String btnName_Normal = "Btn_BtnBg25";
	private const String btnName_Pressed_Normal = "Btn_BtnBg25_2";
	
	private SimpleSpriteButton uibtnGraphicsHigh;
	private SimpleSpriteButton uibtnGraphicsMid;
	private SimpleSpriteButton uibtnGraphicsLow;
	
	private OnChangeScene changeScene;
	
	
	/// <summary>
	/// The prefab must already carry a WidgetOption component, because this uses GetComponent
	/// rather than AddComponent and calls Init on the result.
	/// </summary>
	public static WidgetOption Create(GameObject goTable, InitParam initParam)
	{
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHomeOption/WidgetOption.prefab");
		GameObject obj = NGUITools.AddChild(goTable,prefab);
		
		WidgetOption script = obj.GetComponent<WidgetOption>();
		script.Init(initParam);
		
		return script;
	}


	/// <summary>
	/// Each toggle starts from the current options, where any volume above 0 counts as on.
	/// </summary>
	public void Init(InitParam initParam)
	{
		changeScene = initParam.callback;

		// トグルボタン
		OptionToggleButton.Setup(btnBGM, OnClickBGM, GameOptions.BGMVolume > 0);
		OptionToggleButton.Setup(btnSE, OnClickSE, GameOptions.SEVolume > 0);
		OptionToggleButton.Setup(btnPNs, OnClickPNs, GameOptions.AllowPushNotifications);
		
		// ボタン
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnRestore, OnClickRestore);
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnPassword, OnClickPassword);
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnClearCache, OnClickClearCache);
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnChangeName, OnClickChangeName);

		// グラフィック設定
		uibtnGraphicsHigh = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnGraphicsHigh, OnClickGraphics, GameOptions.GraphicsQualityOptions.HIGH);
		uibtnGraphicsMid = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnGraphicsMid, OnClickGraphics, GameOptions.GraphicsQualityOptions.MID);
		uibtnGraphicsLow = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnGraphicsLow, OnClickGraphics, GameOptions.GraphicsQualityOptions.LOW);
		// Set on all three buttons before the first refresh, which disables whichever one is
		// selected.
		uibtnGraphicsHigh.useDisableColor = uibtnGraphicsMid.useDisableColor = uibtnGraphicsLow.useDisableColor = false;
		RefreshAllGraphicsQualityButtons();
	}


	// -----------------------------------------------------------------
	// オプション操作
	private void OnClickBGM(bool value)
	{
		DebugUtils.Log("BGM:" + value);
		// The toggle maps only to full volume (1) or silence (0), so any intermediate stored value
		// is replaced.
		GameOptions.BGMVolume = value ? 1.0f : 0f;

		SoundManager.instance.ChangeVolumeBgm(GameOptions.BGMVolume);
	}

	private void OnClickSE(bool value)
	{
		DebugUtils.Log("SE:" + value);
		float setVolumeValue = value ? 1f : 0f;
		
		GameOptions.SEVolume = setVolumeValue;
		// Besides saving the value, pushes it onto every SE audio source that already exists, both
		// 2D and 3D.
		var se2dAudioSources = SoundManager.instance.GetSe2dAudioSources();
		var num1 = se2dAudioSources.Count;
		for (int i = 0; i < num1; i++) {
			se2dAudioSources[i].volume = setVolumeValue;
		}
		
		var se3dAudioSources = SoundManager.instance.GetSe3dAudioSources();
		var num2 = se3dAudioSources.Count;
		for (int i = 0; i < num2; i++) {
			se3dAudioSources[i].volume = setVolumeValue;
		}
	}
	
	
	private void OnClickPNs(bool value)
	{
		GameOptions.AllowPushNotifications = value;
	}
	
	
	private void OnClickGraphics(object param)
	{
		// The parameter is the quality value bound to each button in Init; it is unboxed through
		// int before the cast.
		GameOptions.GraphicsQuality = (GameOptions.GraphicsQualityOptions)(int)param;
		RefreshAllGraphicsQualityButtons();
		// Called after every quality change, once the buttons have been refreshed.
		CommonUtils.LockFrameRate(true);
	}
	
	
	/// <summary>
	/// At most one button, the one matching the current quality, is marked selected.
	/// </summary>
	private void RefreshAllGraphicsQualityButtons()
	{
		GameOptions.GraphicsQualityOptions currentQuality = GameOptions.GraphicsQuality;
		RefreshGraphicsQualityButton(uibtnGraphicsHigh, GameOptions.GraphicsQualityOptions.HIGH == currentQuality);
		RefreshGraphicsQualityButton(uibtnGraphicsMid, GameOptions.GraphicsQualityOptions.MID == currentQuality);
		RefreshGraphicsQualityButton(uibtnGraphicsLow, GameOptions.GraphicsQualityOptions.LOW == currentQuality);
	}

	
	/// <summary>
	/// The selected button shows the selected sprite and is disabled so it cannot be chosen again;
	/// the others show the normal sprite and are re-enabled.
	/// </summary>
	private static void RefreshGraphicsQualityButton(SimpleSpriteButton button, bool selected)
	{
		if (selected) {
			button.SetSpriteName(btnName_Selected);
		} else {
			button.SetSpriteName(btnName_Normal);
			button.SetPressedSpriteName(btnName_Pressed_Selected);
		}
		button.SetEnable(!selected, false);
	}
	
	
	// -----------------------------------------------------------------
	// ボタン操作
	private void OnClickRestore(object param)
	{
		// When the restore completes, OnRestoreCallback resets match state and returns to the
		// title scene.
		AccountManager accountManager = AccountManager.Create(this.gameObject, OnRestoreCallback);
		accountManager.Restore();
	}
	
	private void OnClickPassword(object param)
	{
		// Passes no callback, so finishing the store does not change scenes.
		AccountManager accountManager = AccountManager.Create(this.gameObject, null);
		accountManager.Store();
	}
	
	private void OnClickClearCache(object param)
	{
		// Clearing waits for this yes/no confirmation; its choice arrives in OnClickDialogYesNo.
		DialogYesNo.InitParam initparam = DialogYesNo.InitParam.Create(DialogBase.InitParam.defaultSize,
		                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.ClearCache"),
		                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.ClearCache.Text"),
		                                                               OnClickDialogYesNo);
		DialogYesNo.Create(this.gameObject, initparam);
	}
	
	public void OnClickDialogYesNo(object param)
	{
		// Only the right-hand button clears the cache. The left button and any other value just
		// fall through, and the current dialog is closed in every case.
		DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)(int)param;
		switch (position) {
			case DialogBase.ButtonPosition.Right:
				ClearCache();
				break;
			case DialogBase.ButtonPosition.Left:
				break;
			default:
				break;
		}
		
		// ダイアログを閉じる
		DialogBase.CurrentClose();
	}
	
	/// <summary>
	/// Deletes the cache files, reloads the version data and cancels pending downloads, then leaves
	/// for the title scene through the callback.
	/// </summary>
	private void ClearCache()
	{
		FileUtils.ClearCache();
		VersionData.GetInstance().Reload();
		AssetBundleLoader.instance.CancelDownload();
		changeScene(SceneManager.SceneName.Title);
	}
	
	private void OnClickChangeName(object param)
	{
		// Renaming is done by leaving for the name-input scene.
		changeScene(SceneManager.SceneName.TutorialInputName);
	}
	
	
	private void OnRestoreCallback(object param)
	{
		MatchProxy.instance.Reset();
		changeScene(SceneManager.SceneName.Title);
	}
}
