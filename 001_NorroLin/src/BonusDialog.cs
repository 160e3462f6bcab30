using System.Collections.Generic;
using UnityEngine;
using Torravan;

/// <summary>
/// Dialog for the transfer bonus: the bonus items are shown as a row of item icons. Besides its
/// buttons, a tap on the dim area around it can be given a callback.
/// </summary>
public class BonusDialog : DialogBase
{
	private const float ITEM_SPACING = 110f;

	public new class InitParam : DialogBase.InitParam
	{
		public static new InitParam Create
			(
				DialogBase.ButtonType buttonType,
				Vector2 size,
				string title,
				string message,
				string buttonLeft,
				string buttonCenter,
				string buttonRight,
				SimpleButtonBase.buttonCallBack callback,
				SimpleButtonBase.buttonCallBack callback2 = null,
				string bodyName = "Normal"
			)
		{
			return new InitParam
			{
				buttonType = buttonType,
				size = size,
				title = title,
				message = message,
				buttonLeft = buttonLeft,
				buttonCenter = buttonCenter,
				buttonRight = buttonRight,
				callback = callback,
				callback2 = callback2,
				bodyName = bodyName,
			};
		}
	}

	public static BonusDialog Create(GameObject go, InitParam initParam)
	{
		BonusDialog dialog = go.AddComponent<BonusDialog>();
		dialog.Init(initParam);
		return dialog;
	}

	/// <summary>
	/// Shows the items, centred in a row under the message.
	/// </summary>
	public void SetBonusItems(List<int> itemIds)
	{
		if (dialog == null || itemIds == null)
		{
			return;
		}
		Transform body = dialog.transform.FindChild("Dialog/Items");
		if (body == null)
		{
			body = dialog.transform.FindChild("Dialog");
		}
		if (body == null)
		{
			return;
		}
		float left = -(itemIds.Count - 1) * ITEM_SPACING * 0.5f;
		for (int i = 0; i < itemIds.Count; i++)
		{
			GameObject slot = NGUITools.AddChild(body.gameObject);
			slot.name = "BonusItem" + i;
			slot.transform.localPosition = new Vector3(left + i * ITEM_SPACING, 0f, 0f);
			WidgetCommonItem.Options options = new WidgetCommonItem.Options();
			options.itemId = itemIds[i];
			WidgetCommonItem.Create(slot, options);
		}
	}

	/// <summary>
	/// The dim background image around the dialog becomes a button that runs the callback.
	/// </summary>
	public void SetOutsideAreaCallback(SimpleButtonBase.buttonCallBack callback)
	{
		if (dialog == null)
		{
			return;
		}
		Transform outside = dialog.transform.FindChild("backImage");
		if (outside == null)
		{
			return;
		}
		if (outside.GetComponent<Collider>() == null)
		{
			outside.gameObject.AddComponent<BoxCollider>();
		}
		SimpleButtonBase button = SimpleButtonUtility.GetOrCreate<SimpleButtonBase>(outside.gameObject, callback, null);
		button.clickAction = SimpleButtonBase.ClickAction.None;
		button.soundLabel = SoundLabel.SEEvent.Cancel;
	}
}
