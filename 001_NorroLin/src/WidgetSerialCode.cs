/*
 * Adds a serial-code entry panel. Setup instantiates the prefab, attaches this component and calls
 * Init, which titles the panel, binds the submit button and filters typed text. Submitting sends
 * the event id and the entered code to SocialProxy.
 */
using UnityEngine;

using Torravan;

public class WidgetSerialCode : MonoBehaviour {

	private int eventId;
	private UIInput input;


	/// <summary>
	/// The component is added at runtime here, so the prefab itself does not need to carry it.
	/// </summary>
	public static void Setup(GameObject goTable, string eventName, int eventId)
	{
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHomeSerialCode/WidgetSerialCode.prefab");
		GameObject obj = NGUITools.AddChild(goTable,prefab);

		// WidgetSerialCodeコンポーネントアタッチ
		var script = obj.AddComponent<WidgetSerialCode>();
		script.Init(eventName, eventId);
	}
	
	public void Init(string eventName, int eventId)
	{
		this.eventId = eventId;
		
		// 送信ボタン
		Transform children = transform.FindChild("frame/friendID");
		GameObject subBtn = children.FindChild("BtnSubmit").gameObject;
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(subBtn, this.OnClickSubmit);

		// タイトルセット
		GameObject textLayer = gameObject.transform.FindChild("base/textLayer").gameObject;
		textLayer.GetComponent<UILabel>().text = eventName;

		input = children.FindChild("InputBox").gameObject.GetComponent<UIInput>();
		EventDelegate.Add(input.onChange, this.OnChangeInput);
	}
	
	
	private void OnClickSubmit(object param)
	{
		GameObject input = gameObject.transform.FindChild("frame/friendID/InputBox/Label").gameObject;
		// Sends the text of the input's display label along with the event id.
		SingletonMono<SocialProxy>.instance.SetSerialCode(eventId, input.GetComponent<UILabel>().text);
	}

	private void OnChangeInput()
	{
		// 文字種チェックのみ
		string str = input.value;
		
		// The validator may rewrite str; the input is updated only when it returns true.
		if (SingletonMono<TutorialProxy>.instance.ValidateCharsANK(ref str)) {
			input.value = str;
		}
	}
}
