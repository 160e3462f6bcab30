/*
 * Builds a one-button dialog that shows a head coach portrait in its body. InitParam.Create fills
 * the base dialog settings with a fixed size, the HeadCoachChangeDialog prefab and the coach
 * config. Create adds the component, and Init lets DialogBase build the dialog before placing a
 * KadaiManagerItem under Dialog/HeadCoach.
 */
using UnityEngine;
using FOX3api;

public class HeadCoachChangeDialog : DialogBase
{
	private InitParam _initParam;

	public new class InitParam : DialogBase.InitParam
	{
		/// <summary>
		/// Create always uses this size and does not take one from the caller.
		/// </summary>
		public static readonly Vector2 defaultSize = new Vector2( 658, 788);
		public ConfigKadaiManager configKadaiManager;

		public static new InitParam Create(string title, string message, string buttonCenter, ConfigKadaiManager configKadaiManager, Torravan.SimpleButtonBase.buttonCallBack callback)
		{
			InitParam param = new InitParam {
				buttonType = DialogBase.ButtonType.One,
				size = defaultSize,
				title = title,
				message = message,
				buttonCenter = buttonCenter,
				callback = callback,
				configKadaiManager = configKadaiManager,
				bodyName = "Normal",
				customPrefab = Torravan.BundleResource.Load<GameObject>("Common/Dialog/HeadCoachChangeDialog.prefab"),
			};
			return param;
		}
	}

	public static HeadCoachChangeDialog Create(GameObject go, InitParam initParam)
	{
		HeadCoachChangeDialog t = go.AddComponent<HeadCoachChangeDialog>();
		t.Init(initParam);
		return t;
	}

	private void Init(InitParam initParam)
	{
		_initParam = initParam;
		// The dialog field is read only after base.Init has run, so this call must come before the
		// lookup below.
		base.Init(_initParam);

		GameObject go = dialog.gameObject;
		Transform trHeadCoach = go.transform.FindChild("Dialog/HeadCoach");

		KadaiManagerItem.Options kadaiManagerOption = new KadaiManagerItem.Options();
		kadaiManagerOption.configKadaiManager = _initParam.configKadaiManager;
		kadaiManagerOption.faceType = KadaiManagerItem.FaceType.Normal;
		kadaiManagerOption.scale = new Vector2( 1.0f, 1.0f);
		// The portrait is built from the stored coach config with the normal face at unscaled
		// size.
		KadaiManagerItem kadaiManagerItem = KadaiManagerItem.Create(trHeadCoach.gameObject, kadaiManagerOption);
		
		UIWidget uiWidgetKadaiMgrItemBase = kadaiManagerItem.gameObject.GetComponent<UIWidget>();
		// The portrait takes the depth of the Dialog/HeadCoach widget, so it draws at the same
		// depth as the slot it fills.
		uiWidgetKadaiMgrItemBase.depth = trHeadCoach.GetComponent<UIWidget>().depth;
	}

	public override void Start() {
		base.Start();
	}

	public override void Update() {
		base.Update();
	}
}
