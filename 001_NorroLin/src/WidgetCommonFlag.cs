/*
 * Instantiates a national flag widget under a parent and loads the flag texture for
 * Options.nationalityId into its "Image" child. Create adds the component itself rather than
 * finding it on the prefab, then calls Init.
 */
using UnityEngine;
using Torravan;

public class WidgetCommonFlag : MonoBehaviour
{
	public struct Options
	{
		public int nationalityId;
		public int width;
		public int height;
	}
	
	#region LifeCycles
	/// <summary>
	/// Create the specified parent and options.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="options">Options.</param>
	public static WidgetCommonFlag Create(GameObject parent, Options options)
	{
		var prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonFlag.prefab");
		var widget = NGUITools.AddChild(parent, prefab);
		widget.name = "WidgetCommonFlag";
		
		var widgetComponent = widget.AddComponent<WidgetCommonFlag>();
		widgetComponent.Init(options);
		
		return widgetComponent;
	}
	
	/// <summary>
	/// Init the specified options.
	/// </summary>
	/// <param name="options">Options.</param>
	public void Init(Options options)
	{
		var image = this.transform.FindChild("Image").GetComponent<UITexture>();
		image.mainTexture = SingletonMono<PlayerItemTextureLoader>.instance.LoadNationalFlagImageTexture(options.nationalityId);

		// A width or height of zero or less leaves that dimension of the texture as it is in the
		// prefab.
		if (options.width > 0)
		{
			image.width = options.width;
		}

		if (options.height > 0)
		{
			image.height = options.height;
		}
	}
	
	#endregion
}
