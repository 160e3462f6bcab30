/*
 * Places the class icon prefab under a parent and shows the texture for a rarity, starting at
 * rarity 1.
 */
using UnityEngine;
using Torravan;

public class WidgetCoachClass : MonoBehaviour
{
	[SerializeField]
	private UITexture m_ClassIcon;

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset; it fills the
	/// serialized field from the child named ClassIcon.
	/// </summary>
	private void Reset()
	{
		Transform transform = base.transform;
		m_ClassIcon = transform.FindChild("ClassIcon").GetComponent<UITexture>();
	}

	public static WidgetCoachClass Create(GameObject parent)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCoachClass.prefab");
		GameObject obj = NGUITools.AddChild(parent, original);
		WidgetCoachClass component = obj.GetComponent<WidgetCoachClass>();
		component.Init();
		return component;
	}

	private void Init()
	{
		SetIcon(1);
	}

	public void SetIcon(int rarity)
	{
		Texture texture = KadaiCoachTextureLoader.LoadClassIconTexture(rarity);
		// A null texture leaves the previous texture showing.
		if (texture != null)
		{
			m_ClassIcon.mainTexture = texture;
		}
	}
}
