using UnityEngine;
using Torravan;

/// <summary>
/// The communication mark shown while a request is in flight. It lies in the top resident panel,
/// so it stays over scene changes. A forced-off state (while a dialog is open) hides it whatever
/// SetDisp asked for; RestoreDispForceOff puts back the state before the last SetDispForceOff.
/// </summary>
public class CommMarkPanel : SingletonMono<CommMarkPanel>
{
	private GameObject mark;
	private bool isDisp;
	private bool isForceOff;
	private bool prevForceOff;

	public static CommMarkPanel Create(GameObject go)
	{
		CommMarkPanel panel = go.AddComponent<CommMarkPanel>();
		panel.Init();
		return panel;
	}

	private void Init()
	{
		GameObject parent = SingletonMono<UIManager>.instance.topResident;
		GameObject prefab = BundleResource.Load<GameObject>("System/CommMark.prefab");
		mark = NGUITools.AddChild(parent, prefab);
		mark.name = "CommMark";
		Refresh();
	}

	public void SetDisp(bool disp)
	{
		isDisp = disp;
		Refresh();
	}

	public void SetDispForceOff(bool forceOff)
	{
		prevForceOff = isForceOff;
		isForceOff = forceOff;
		Refresh();
	}

	public void RestoreDispForceOff()
	{
		isForceOff = prevForceOff;
		Refresh();
	}

	private void Refresh()
	{
		if (mark != null)
		{
			mark.SetActive(isDisp && !isForceOff);
		}
	}
}
