/*
 * Shows one item as an icon with an amount label and an optional tap callback. Create instantiates
 * the prefab, adds this component and calls Init. Init looks the item up by ID, finds the child
 * image and label objects, and fills them either from the values in Options or from the item's
 * record. Later calls can swap the image or amount text, show the black overlay, or add a check
 * mark.
 */
using System;
using Torravan;
using UnityEngine;

/// <summary>
/// 共通アイテム
/// </summary>
public class WidgetCommonItem : WidgetItem {

	/// <summary>
	/// ボタンを押した際のコールバック
	/// </summary>
	/// <param name="param">プレスされたボタンパラメータ</param>
	public delegate void CallbackPressed(System.Object param);

	/// <summary>
	/// パラメータ
	/// </summary>
	public struct Options {

		/// <summary>
		/// アイテムID
		/// </summary>
		public int itemId;

		/// <summary>
		/// コールバック
		/// </summary>
		public CallbackPressed callbackPressed;

		/// <summary>
		/// 個数テキスト
		/// nullの場合はデフォルトを使用
		/// </summary>
		public string amountText;

		/// <summary>
		/// テクスチャ
		/// nullの場合はDBを参照して取得
		/// </summary>
		public Texture2D image;
	}

	/// <summary>
	/// パラメータ
	/// </summary>
	private Options options;

	/// <summary>
	/// アイテム情報が存在するか
	/// </summary>
	public bool isItemExist;

	/// <summary>
	/// アイテム画像オブジェクト
	/// </summary>
	public GameObject itemImageObject;

	/// <summary>
	/// アイテム画像メインオブジェクト
	/// </summary>
	public GameObject imageMainObject;

	/// <summary>
	/// アイテム画像
	/// </summary>
	public UITexture imageTexture;

	/// <summary>
	/// アイテム画像メイン
	/// </summary>
	public UITexture imageMainTexture;

	/// <summary>
	/// 個数オブジェクト
	/// </summary>
	public GameObject amountObject;

	/// <summary>
	/// 個数ラベル
	/// </summary>
	public UILabel amountLabel;

	/// <summary>
	/// サイズ
	/// </summary>
	public Vector3 size;

	/// <summary>
	/// アイテム情報
	/// </summary>
	private ItemProxy.ItemInformation itemInfo;

	/// <summary>
	/// 個数テキストを作成する
	/// </summary>
	/// <param name="amount">個数</param>
	/// <returns>個数テキスト</returns>
	public static string CreateAmountText(int amount) {
		// The localized Common.Amount text serves as a format pattern, with amount filling its {0}
		// slot.
		return string.Format(SingletonMono<LocalizationProxy>.instance.GetKey("Common.Amount"), amount);
	}

	/// <summary>
	/// インスタンスを生成する
	/// </summary>
	/// <returns>インスタンス</returns>
	public static WidgetCommonItem Create(GameObject parent, Options options) {
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonItem.prefab");
		GameObject go = NGUITools.AddChild(parent, prefab);
		// Named after the item ID, for example WidgetCommonItem:12 for ID 12.
		go.name = "WidgetCommonItem:" + options.itemId;
		// The component is added here rather than fetched, and size is set before Init runs; the
		// Vector2 becomes a Vector3 with z = 0.
		WidgetCommonItem widget = go.AddComponent<WidgetCommonItem>();
		widget.size = new Vector2(100, 140);
		widget.Init(options);
		return widget;
	}

	/// <summary>
	/// 初期化する
	/// </summary>
	public void Init(Options options) {
		this.options = options;
		this.itemInfo = SingletonMono<ItemProxy>.instance.GetInformationById(options.itemId);
		// isItemExist is false when no record matches; the widget is still built, but amount and
		// image can then only come from Options.
		this.isItemExist = (itemInfo != null);
		if (!isItemExist) {
			DebugUtils.Log("WidgetCommonItem:Not found item information. " + options.itemId);
		}

		// Each setter below checks its own reference, so a child that is not found here makes that
		// setter do nothing.
		Transform imageObjectTransform = this.transform.FindChild("ItemImage");
		if (imageObjectTransform != null) {
			this.itemImageObject = imageObjectTransform.gameObject;

			Transform t = imageObjectTransform.FindChild("Image");
			if (t != null) {
				this.imageTexture = t.gameObject.GetComponent<UITexture>();
			}

			// ImageMain is looked up under Image, not directly under ItemImage.
			t = t.FindChild("ImageMain");
			if (t != null) {
				this.imageMainObject = t.gameObject;
				this.imageMainTexture = this.imageMainObject.GetComponent<UITexture>();
			}

			t = imageObjectTransform.FindChild("AmountLabel");
			if (t != null) {
				this.amountObject = t.gameObject;
				this.amountLabel = this.amountObject.GetComponent<UILabel>();
			}
		}

		if (this.itemImageObject != null) {
			// A button is made only when a callback was given, and the widget's root GameObject is
			// passed to GetOrCreate as its third argument.
			if (options.callbackPressed != null) {
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(itemImageObject, OnClickPressed, this.gameObject);
			}
		}

		// Text from Options takes precedence over the record's amount; if neither exists, the
		// label keeps the prefab's text.
		if (options.amountText != null) {
			SetTextAmount(options.amountText);

		} else {
			if (itemInfo != null) {
				SetTextAmount(CreateAmountText(itemInfo.configItem.amount));
			}
		}

		// An image from Options goes to the Image texture through SetImage, while the record's
		// image goes to the ImageMain texture through SetMainImage, so the two paths fill
		// different UITextures.
		if (options.image != null) {
			SetImage(options.image);
		} else {
			if (itemInfo != null) {
				string filename = GetTextureNameFromAssetBundle();
				Texture2D tex = BundleResource.Load<Texture2D>(filename);
				if (tex != null) {
					SetMainImage(tex);
				}
			}
		}
	}

	//メインテクスチャはアセットバンドルから取得
	private string GetTextureNameFromAssetBundle() {
		// A null or empty imageName falls back to 1, giving Player_ItemImage/100x100/1.png.
		string id = itemInfo.configItem.imageName;
		if (string.IsNullOrEmpty(id)) {
			id = "1";
		}
		DebugUtils.Log("body=" + id + " id=" + options.itemId);
		string name = "Player_ItemImage/100x100/" + id + ".png";

		return name;
	}

	/// <summary>
	/// 画像を設定する（メイン）
	/// </summary>
	/// <param name="tex">設定する画像</param>
	public void SetMainImage(Texture2D tex) {
		if (this.imageMainTexture != null) {
			this.imageMainTexture.mainTexture = tex;
		}
	}


	/// <summary>
	/// 画像を設定する
	/// </summary>
	/// <param name="tex">設定する画像</param>
	public void SetImage(Texture2D tex) {
		if (this.imageTexture != null) {
			this.imageTexture.mainTexture = tex;
		}
	}

	/// <summary>
	/// 個数テキストを設定する
	/// </summary>
	/// <param name="text">設定するテキスト</param>
	public void SetTextAmount(string text) {
		if (this.amountLabel != null) {
			this.amountLabel.text = text;
		}
	}

	/// <summary>
	/// Black オブジェクトを表示する
	/// </summary>
	public void SetBlack() {
		// Expects ItemImage/Black to exist; this class never hides it again.
		transform.FindChild("ItemImage/Black").gameObject.SetActive(true);
	}

	/// <summary>
	/// チェックマークをセットする
	/// </summary>
	/// <param name="isBig">true:大 false:小</param>
	public void SetCheckmark(bool isBig) {
		// The check mark prefab is instantiated once and named CheckMark, so later calls find it
		// at this path and only switch between its Big and Small children.
		Transform t = this.transform.FindChild("ItemImage/CheckMark/CheckMark");
		if (t == null) {
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonItemCheckMark.prefab");
			GameObject parent = this.transform.FindChild("ItemImage/CheckMark").gameObject;
			GameObject go = NGUITools.AddChild(parent, prefab);
			go.name = "CheckMark";

			t = go.transform;
		}

		t.FindChild("CheckMarkBig").gameObject.SetActive(isBig);
		t.FindChild("CheckMarkSmall").gameObject.SetActive(!isBig);
	}

	#region Callbacks

	/// <summary>
	/// ボタンをプレスしたときに呼び出されるコールバック
	/// </summary>
	/// <param name="param">プレスされたボタンパラメータ</param>
	public void OnClickPressed(System.Object param) {
		if (this.options.callbackPressed != null) {
			this.options.callbackPressed(param);
		}
	}
	#endregion
}
