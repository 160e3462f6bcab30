/*
 * Shows a connecting dialog with yes and no buttons and a spinning mark, and keeps sending
 * requests to a fixed address while the dialog exists. Create instantiates the prefab under the
 * given parent, adds this component and calls Init. Init wires the buttons to the given callbacks
 * and starts the rotation. Update and StartWWW take turns through isFinish: each time a request
 * ends, the next frame starts another, and only completion matters.
 */
using UnityEngine;
using System.Collections;

namespace Torravan
{
	/// <summary>
	/// 通信中ダイアログ.
	/// </summary>
	public class NetworkDialog : MonoBehaviour
	{
		/// <summary>
		/// ダイアログ本体.
		/// </summary>
		private GameObject dialog;

		/// <summary>
		/// 接続確認先URL.
		/// </summary>
		private string url = "http://www.publisher.example/jp/mobile";

		/// <summary>
		/// 通信完了フラグ.
		/// </summary>
		private bool isFinish = true;

		/// <summary>
		/// 作成.
		/// </summary>
		public static NetworkDialog Create( GameObject parent, SimpleButtonBase.buttonCallBack cbYes, SimpleButtonBase.buttonCallBack cbNo )
		{
			var prefab = BundleResource.Load<GameObject>( "Dialog/NetworkDialog.prefab" );
			var dialog_obj = Instantiate<GameObject>( prefab );
			dialog_obj.transform.parent = parent.transform;
			dialog_obj.transform.localPosition = Vector3.zero;
			dialog_obj.transform.localScale = Vector3.one;

			var comp = dialog_obj.AddComponent<NetworkDialog>();
			comp.Init( cbYes, cbNo );
			return comp;
		}

		private void Awake()
		{
		}

		/// <summary>
		/// 初期化.
		/// </summary>
		private void Init( SimpleButtonBase.buttonCallBack cbYes, SimpleButtonBase.buttonCallBack cbNo )
		{
			dialog = gameObject;

			var label_obj = gameObject.transform.FindChild("Label").gameObject;
			var label = label_obj.GetComponent<UILabel>();
			label.text = "Connecting";

			var button_no = gameObject.transform.FindChild("ButtonNo").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>( button_no, cbNo, null );

			var button_yes = gameObject.transform.FindChild("ButtonYes").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>( button_yes, cbYes, null );

			// 通信中マークを回転させる
			var mark = gameObject.transform.FindChild("Mark").gameObject;
			var amount = new Vector3( 0f, 0f, -2f );
			var args = new Hashtable();
			args["amount"] = amount;
			args["time"] = 1f;
			args["looptype"] = iTween.LoopType.loop;
			args["easetype"] = iTween.EaseType.linear;
			// iTween's RotateBy measures amount in full turns, so the mark makes two turns around
			// z each second, looping with linear easing.
			iTween.RotateBy( mark, args );

			UIManager.AddDepthOffset( dialog, 20 );
		}

		private void Start()
		{
		}

		private void Update()
		{
			// isFinish starts true, so the first request begins on the first frame after Init.
			if ( isFinish )
			{
				isFinish = false;
				StartCoroutine( "StartWWW" );
			}
		}

		private void OnDestroy()
		{
			if ( dialog )
			{
				// dialog is this component's own GameObject, set in Init.
				Destroy( dialog );
				dialog = null;
			}
		}

		/// <summary>
		/// 接続確認.
		/// </summary>
		private IEnumerator StartWWW()
		{
			var www = new WWW( url );
			yield return www;
			isFinish = true;
		}
	}
}
