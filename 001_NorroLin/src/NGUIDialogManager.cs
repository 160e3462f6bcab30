using System.Collections.Generic;
using UnityEngine;
using Torravan;

/// <summary>
/// Keeps the open NGUI dialogs in the order they were opened; DialogBase uses the order for depth
/// and for choosing which dialog shows the dim background.
/// </summary>
public class NGUIDialogManager : SingletonMono<NGUIDialogManager>
{
	private List<DialogBase> dialogs = new List<DialogBase>();

	public static NGUIDialogManager Create(GameObject go)
	{
		return go.AddComponent<NGUIDialogManager>();
	}

	/// <summary>
	/// Registers the dialog and returns its index, which grows with each dialog open at once.
	/// </summary>
	public int StartDialog(DialogBase dialog)
	{
		dialogs.RemoveAll(d => d == null);
		dialogs.Add(dialog);
		return dialogs.Count - 1;
	}

	public void EndDialog(DialogBase dialog)
	{
		dialogs.Remove(dialog);
	}

	public int GetDialogCount()
	{
		return dialogs.Count;
	}

	/// <summary>
	/// May be null for a dialog destroyed without EndDialog.
	/// </summary>
	public DialogBase GetDialog(int index)
	{
		if (index < 0 || index >= dialogs.Count)
		{
			return null;
		}
		return dialogs[index];
	}

	public bool IsVisible()
	{
		foreach (DialogBase dialog in dialogs)
		{
			if (dialog != null)
			{
				return true;
			}
		}
		return false;
	}
}
