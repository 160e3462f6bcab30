/*
 * Shows which of four positions are recommended by hiding a mask sprite over each one. Create
 * masks all four, and SetPositions unmasks each position that any of the given kadai items names.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class WidgetCoachRecommendPosition : MonoBehaviour
{
	[SerializeField]
	private UISprite m_FWMask;

	[SerializeField]
	private UISprite m_MFMask;

	[SerializeField]
	private UISprite m_DFMask;

	[SerializeField]
	private UISprite m_GKMask;

	/// <summary>
	/// Finds each mask under Positions/&lt;pos&gt;/Mask when the component is added or reset in the
	/// editor.
	/// </summary>
	private void Reset()
	{
		Transform transform = base.transform;
		Transform transform2 = transform.FindChild("Positions");
		m_FWMask = transform2.FindChild("FW/Mask").GetComponent<UISprite>();
		m_MFMask = transform2.FindChild("MF/Mask").GetComponent<UISprite>();
		m_DFMask = transform2.FindChild("DF/Mask").GetComponent<UISprite>();
		m_GKMask = transform2.FindChild("GK/Mask").GetComponent<UISprite>();
	}

	public static WidgetCoachRecommendPosition Create(GameObject parent)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCoachRecommendPosition.prefab");
		GameObject obj = NGUITools.AddChild(parent, original);
		WidgetCoachRecommendPosition component = obj.GetComponent<WidgetCoachRecommendPosition>();
		component.Init();
		return component;
	}

	private void Init()
	{
		SetFW(isRecommend: false);
		SetMF(isRecommend: false);
		SetDF(isRecommend: false);
		SetGK(isRecommend: false);
	}

	/// <summary>
	/// Only removes masks and never puts one back, so a second call with a shorter list keeps
	/// earlier positions unmasked; call the four setters with false first to start again. For the
	/// positions FW, FW, GK, only FW and GK are unmasked. Positions other than the four cases are
	/// ignored.
	/// </summary>
	public void SetPositions(List<KadaiProxy.PlayerKadai> playerKadais)
	{
		int i = 0;
		for (int count = playerKadais.Count; i < count; i++)
		{
			FOX3api.ConfigKadaiPosition pos = playerKadais[i].configKadaiItem.pos;
			switch (pos)
			{
			case FOX3api.ConfigKadaiPosition.FW:
				SetFW(isRecommend: true);
				break;
			case FOX3api.ConfigKadaiPosition.MF:
				SetMF(isRecommend: true);
				break;
			case FOX3api.ConfigKadaiPosition.DF:
				SetDF(isRecommend: true);
				break;
			case FOX3api.ConfigKadaiPosition.GK:
				SetGK(isRecommend: true);
				break;
			}
		}
	}

	public void SetFW(bool isRecommend)
	{
		// An active mask means not recommended.
		m_FWMask.gameObject.SetActive(!isRecommend);
	}

	public void SetMF(bool isRecommend)
	{
		m_MFMask.gameObject.SetActive(!isRecommend);
	}

	public void SetDF(bool isRecommend)
	{
		m_DFMask.gameObject.SetActive(!isRecommend);
	}

	public void SetGK(bool isRecommend)
	{
		m_GKMask.gameObject.SetActive(!isRecommend);
	}
}
