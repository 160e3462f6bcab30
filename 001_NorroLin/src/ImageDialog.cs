/*
 * Builds a dialog that shows a texture in its body. InitParam.Create copies the button layout,
 * texts, callback and image into a parameter set that uses the ImageDialog prefab. Create adds the
 * component, and Init builds the base dialog, then assigns the image to the UITexture at
 * Dialog/Image.
 */
using UnityEngine;
using Torravan;

public class ImageDialog : DialogBase
{
	public new class InitParam : DialogBase.InitParam
	{
		/// <summary>
		/// Not read by Create; callers pass a size themselves.
		/// </summary>
		public static readonly Vector2 defaultSize = new Vector2(660, 600);
		public Texture2D image;
		
		public static new InitParam Create(DialogBase.ButtonType buttonType, Vector2 size, string title, string message, string buttonLeft, string buttonCenter, string buttonRight, Texture2D _image , Torravan.SimpleButtonBase.buttonCallBack callback, string bodyName = "Normal")
		{
			InitParam param = new InitParam {
				buttonType = buttonType,
				size = size,
				title = title,
				message = message,
				buttonLeft = buttonLeft,
				buttonCenter = buttonCenter,
				buttonRight = buttonRight,
				callback = callback,
				bodyName = bodyName,
				customPrefab = BundleResource.Load<GameObject>("Common/Dialog/ImageDialog.prefab"),
				image = _image,
			};
			return param;
		}
	}
	
	private InitParam _initParam;
	public UITexture uiTexture ;
	
	public static ImageDialog Create(GameObject go, InitParam initParam)
	{
		ImageDialog t = go.AddComponent<ImageDialog>();
		t.Init(initParam);
		return t;
	}	
	
	private void Init(InitParam initParam)
	{
		_initParam = initParam;
		base.Init(_initParam);

		GameObject go = dialog.gameObject;
		Transform tr = go.transform.Find("Dialog/Image");
		// A missing Dialog/Image child, a missing UITexture or a null image leaves the texture
		// untouched instead of failing.
		if( tr != null )
		{
			uiTexture = tr.gameObject.GetComponent<UITexture>();
			if( uiTexture != null && _initParam.image != null )
			{
				uiTexture.mainTexture = _initParam.image;
			}
		}
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
	}	
}
