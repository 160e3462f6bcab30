/*
 * Builds a rarity icon from a bundled prefab and fills the texture on its Image child through
 * PlayerItemTextureLoader. Create adds this component and calls Init, and SetDepth and SetSize
 * then adjust that same texture.
 */
using UnityEngine;
using Torravan;

public class WidgetCommonRarityIcon : MonoBehaviour
{
	public UITexture	imageTexture;

	public struct Options
	{
		public int   rarityId;
		public int   depth;
	}

	public static WidgetCommonRarityIcon Create( GameObject parent, Options options )
	{
		GameObject _instance	= BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonRarityIcon.prefab");

		GameObject go			= NGUITools.AddChild(parent, _instance);

		go.name					= "WidgetCommonRarityIcon:" + options.rarityId;

		// The component is added, not looked up, so Init runs on this new instance.
		var itemRarityIcon		= go.AddComponent<WidgetCommonRarityIcon>();

		itemRarityIcon.Init(options);

		return itemRarityIcon;
	}

	public	void	Init( Options options )
	{
		var childTrans		= transform.FindChild("Image");

		if (childTrans != null)
		{
			imageTexture	= childTrans.gameObject.GetComponent<UITexture>();

			// This is copied to a local so the callback applies the depth given to Init. If the
			// texture arrives after a SetDepth call, this value replaces that depth.
			var depth		= options.depth;

			PlayerItemTextureLoader.instance.GetRarityIconTexture( options.rarityId, texture =>
				{
					imageTexture.mainTexture = texture;
					imageTexture.depth		 = depth;
				});
		}
	}

	public	void	SetDepth( int depth )
	{
		if (imageTexture != null)
		{
			imageTexture.depth = depth;
		}
	}

	public	void	SetSize( Vector2 size )
	{
		if (imageTexture != null)
		{
			imageTexture.width	= (int)size.x;
			imageTexture.height	= (int)size.y;
		}
	}
}
