using UnityEngine;
using Torravan;

/// <summary>
/// The device back key (Escape): read once per frame, and the quit-the-game dialog it opens on the
/// screens that have nowhere to go back to.
/// </summary>
public static class DetectBackKey
{
	public static DialogYesNo QuitDialog { get; private set; }

	public static bool IsBackKey()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	/// <summary>
	/// The screens' own back handling is off while a dialog is open; the dialog takes the key.
	/// </summary>
	public static bool CheckEnable()
	{
		if (QuitDialog != null)
		{
			return false;
		}
		NGUIDialogManager manager = SingletonMono<NGUIDialogManager>.instance;
		if (manager != null && manager.IsVisible())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// On a top screen the back key asks whether to quit the game.
	/// </summary>
	public static void BackToQuit()
	{
		if (CheckEnable() && IsBackKey())
		{
			CreateQuitDialog();
		}
	}

	public static void CreateQuitDialog()
	{
		if (QuitDialog != null)
		{
			return;
		}
		GameObject holder = (SingletonMono<NGUIDialogManager>.instance != null) ? SingletonMono<NGUIDialogManager>.instance.gameObject : new GameObject("QuitDialog");
		DialogYesNo.InitParam initParam = DialogYesNo.InitParam.Create(
			DialogBase.InitParam.defaultSize,
			LocalizationProxy.instance.GetKey("Common.QuitTitle"),
			LocalizationProxy.instance.GetKey("Common.QuitMessage"),
			OnClickQuit);
		QuitDialog = DialogYesNo.Create(holder, initParam);
	}

	public static void CloseQuitDialog()
	{
		if (QuitDialog != null)
		{
			QuitDialog.Close();
		}
	}

	private static void OnClickQuit(object param)
	{
		CloseQuitDialog();
		Application.Quit();
	}
}
