/*
 * Keeps the app's current language as an enum value and pushes each change to the HTTP client's
 * lang header, the "Language" key in PlayerPrefs and the font-reload flag. At creation the saved
 * name is parsed back, falling back to eng when it is absent or unparsable. A change through
 * SetCurrentLanguage also wipes cached master data. GetKey looks strings up against the stored
 * language.
 */
using System;
using UnityEngine;
using Torravan;

public class LocalizationProxy : BaseProxy<LocalizationProxy>
{
	FoxLocalization.Language currentLanguage;
	public LocalizationProxy()
	{
	}

	#region Property

	public FoxLocalization.Language CurrentLanguage { get { return currentLanguage; } }

	#endregion

	#region public method

	public void SetCurrentLanguage(string langName)
	{
		FoxLocalization.Language newLanguage;
		try {
			// Enum.Parse throws on a name that matches no member, so an unknown name returns in
			// the catch and leaves the language untouched.
			newLanguage = (FoxLocalization.Language)System.Enum.Parse(typeof(FoxLocalization.Language), langName);
		}
		catch {
			return;
		}
		// Asking for the language already set returns here, so master data is not cleared for
		// nothing.
		if (CurrentLanguage == newLanguage) {
			return;
		}

		SetUpLanguage(newLanguage);
		ClearMasterData();
	}

	protected void SetUpLanguage(FoxLocalization.Language value, bool save = true )
	{
		this.currentLanguage = value;
		string key = value.ToString();
		Torravan.HttpClient.httpHeader.lang = key;
		PlayerPrefs.SetString("Language", key);
		PlayerPrefs.Save();
		Menu.FontSelect.SetReloadFontFlag();
	}

	#endregion

	#region BaseProxy implements

	public static LocalizationProxy Create(GameObject go) 
	{
		var script = go.AddComponent<LocalizationProxy>();
		script.InitProxy();
		return script;
	}

	protected override void InitProxy()
	{
		bool isDefaultLanguage = true;

		// Check saved language
		if(PlayerPrefs.HasKey("Language")) {
			try {
				// If the saved string no longer matches a member, the catch deletes the key and
				// clears master data, and the eng default below then applies.
				FoxLocalization.Language lang = (FoxLocalization.Language)System.Enum.Parse(typeof( FoxLocalization.Language), PlayerPrefs.GetString("Language") );
				SetUpLanguage(lang, false);
				isDefaultLanguage = false;
			}
			catch ( Exception ) {
				PlayerPrefs.DeleteKey("Language");
				PlayerPrefs.Save();
				ClearMasterData();
			}
		}
		
		if(isDefaultLanguage) {
			// This round-trips through the member's name, so the result is simply eng.
			FoxLocalization.Language lang = (FoxLocalization.Language)System.Enum.Parse(typeof(FoxLocalization.Language), FoxLocalization.Language.eng.ToString());
			SetUpLanguage(lang , false);
		}

	}

	protected override void DestroyProxy()
	{

	}
	protected override void ResetProxy()
	{

	}
	#endregion

	#region private method 

	private void ClearMasterData()
	{
		VersionManager versionManager = new MasterDataVersionManager();
		versionManager.Clear();
		versionManager.Save( true );
		// CalculationCache出力時に全部なくなり、ダウンロードが功を奏しないので。ひとまず消すだけに変更
		ServerMasterData.GetInstance().ClearAndSave();
	}
	#endregion

	#region Debug method
	/// <summary>
	/// A language other than eng or jpn is left as it is, yet master data is still cleared at the
	/// end.
	/// </summary>
	public void ToggleEnglishJapanese(){
		if (currentLanguage == FoxLocalization.Language.eng) {
			SetCurrentLanguage(FoxLocalization.Language.jpn.ToString());
		} else if (currentLanguage == FoxLocalization.Language.jpn) {
			SetCurrentLanguage(FoxLocalization.Language.eng.ToString());
		}
		ClearMasterData();
	}
	/// <summary>
	/// Performs the same lookup as the overload below, but discards the validity flag.
	/// </summary>
	public string GetKey(string key, params string[] parameters)
	{
		bool isValidKey;
		return FoxLocalization.GetKey(CurrentLanguage, key, out isValidKey, parameters);
	}

	public string GetKey(string key, out bool isValidKey, params string[] parameters)
	{
		return FoxLocalization.GetKey(CurrentLanguage, key, out isValidKey, parameters);
	}
	#endregion

}
