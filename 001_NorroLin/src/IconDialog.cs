/*
 * Builds a one-button dialog that shows an item icon chosen by item id. InitParam.Create sets the
 * text, the icon prefab and a button label that defaults to the localized Common.Ok. Create swaps
 * in a self-closing handler labelled Common.Close when no callback was given. Init then builds the
 * base dialog and places a WidgetCommonItem under Dialog/Icon.
 */
using UnityEngine;

public class IconDialog : DialogBase
{
	public new class InitParam : DialogBase.InitParam
	{
		public int itemId;

		public static InitParam Create(Vector2 size, string title, string message, int itemId, Torravan.SimpleButtonBase.buttonCallBack callback = null, string buttonName = null, string bodyName = "Normal")
		{
			InitParam param = new InitParam {
				buttonType = DialogBase.ButtonType.One,
				size = size,
				title = title,
				itemId = itemId,
				message = message,
			};
			// Both branches store the callback unchanged, so a null stays null for
			// IconDialog.Create to detect.
			if(callback == null){
				param.callback = null;
			}else{
				param.callback = callback;
			}
			if(buttonName == null)
			{
				param.buttonCenter = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
			}
			else
			{
				param.buttonCenter = buttonName;
			}
			param.bodyName = bodyName;
			param.customPrefab = Torravan.BundleResource.Load<GameObject>("Common/Dialog/IconDialog.prefab");
			return param;
		}
	}

	public static IconDialog Create(GameObject go, InitParam initParam)
	{
		IconDialog t = go.AddComponent<IconDialog>();
		// The dialog's own handler closes it, and its label becomes Common.Close, replacing any
		// button name set earlier.
		if(initParam.callback == null)
		{
			initParam.callback = new Torravan.SimpleButtonBase.buttonCallBack( t.onClickButton );
			initParam.buttonCenter = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Common.Close");
		}
		t.Init(initParam);
		return t;
	}

	void onClickButton(object param)
	{
		Close();
	}

	void Init(InitParam initParam)
	{
		base.Init(initParam);
		GameObject go = ((Transform)dialog.transform.Find("Dialog/Icon")).gameObject;
		WidgetCommonItem.Options opt = new WidgetCommonItem.Options();
		opt.itemId = initParam.itemId;
		WidgetCommonItem icon = WidgetCommonItem.Create(go,opt);
		// Moves the icon holder onto the dialog's layer so the icon shares it.
		Torravan.GameObjectHelper.ChangeLayer(go,dialog.gameObject.layer);
	}

	public override void Start() {
		base.Start();
	}

	public override void Update() {
		base.Update();
	}


}
