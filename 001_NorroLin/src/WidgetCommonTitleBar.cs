/*
 * Creates a title bar from a prefab and sets its header text and icon sprite. Both targets are
 * serialized references set on the prefab, and the prefab must already carry this component
 * because Create uses GetComponent.
 */
using UnityEngine;
using Torravan;

public class WidgetCommonTitleBar : WidgetItem
{
	[SerializeField]
	UILabel		headerLabel;

	[SerializeField]
	UISprite	iconSprite;

	public static WidgetCommonTitleBar Create(GameObject parent, string spriteName, string text )
	{
		GameObject _instance	= BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonTitleBar.prefab");

		GameObject go			= NGUITools.AddChild(parent, _instance);

		go.name					= "WidgetCommonTitleBar";

		var titleBar			= go.GetComponent<WidgetCommonTitleBar>();

		titleBar.Init(spriteName, text);

		return titleBar;
	}

	public	void	Init( string spriteName, string text )
	{
		SetSpriteName(spriteName);
		SetText(text);
	}

	public	void	SetText( string text )
	{
		headerLabel.text	= text;
	}

	public	void	SetSpriteName( string spriteName )
	{
		iconSprite.spriteName	= spriteName;
	}
}
