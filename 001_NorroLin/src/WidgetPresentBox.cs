/*
 * Fills one list row from an Options value. Each label is found by child name and is skipped when
 * that child or its UILabel is missing. The icon is rebuilt for the item, and the claim button
 * shows only when a claim callback is given. Init stores the options, so a later click reports the
 * present and index from the most recent Init.
 */
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// A row of the present box or the inventory: item icon, title, text, amount and, for presents,
/// the time left and the claim button.
/// </summary>
public class WidgetPresentBox : MonoBehaviour
{
	public delegate void ClaimCallback(Present present, int index);

	public struct Options
	{
		public Present present;
		public int itemId;
		public long expirationTime;
		public string title;
		public string text;
		public int index;
		public bool boostedPlayer;
		public int amount;
		public ClaimCallback onClaim;
	}

	private Options options;
	private WidgetCommonItem itemIcon;

	public void Init(Options options)
	{
		this.options = options;

		SetLabel("Title", options.title);
		SetLabel("Text", options.text);
		// A zero or negative amount leaves the label empty rather than showing ×0.
		SetLabel("Amount", (options.amount > 0) ? "×" + options.amount : string.Empty);
		// Only a positive expiration time gets a remaining-time text; 0 clears the label.
		SetLabel("Expiration", (options.expirationTime > 0) ? SingletonMono<ShopProxy>.instance.CalcRemainString(options.expirationTime) : string.Empty);

		Transform boosted = transform.FindChild("Boosted");
		if (boosted != null)
		{
			boosted.gameObject.SetActive(options.boostedPlayer);
		}

		Transform icon = transform.FindChild("Icon");
		if (icon != null)
		{
			// Rows are reused by the list, so the icon of the last item is replaced.
			if (itemIcon != null)
			{
				Destroy(itemIcon.gameObject);
			}
			WidgetCommonItem.Options iconOptions = new WidgetCommonItem.Options();
			iconOptions.itemId = options.itemId;
			itemIcon = WidgetCommonItem.Create(icon.gameObject, iconOptions);
			itemIcon.AddDragScrollView();
		}

		Transform claim = transform.FindChild("ClaimButton");
		if (claim != null)
		{
			claim.gameObject.SetActive(options.onClaim != null);
			if (options.onClaim != null)
			{
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(claim.gameObject, OnClickClaim, null);
			}
		}
	}

	private void OnClickClaim(object param)
	{
		if (options.onClaim != null)
		{
			// The present and index come from the options stored by the last Init.
			options.onClaim(options.present, options.index);
		}
	}

	private void SetLabel(string childName, string text)
	{
		Transform t = transform.FindChild(childName);
		if (t == null)
		{
			return;
		}
		UILabel label = t.GetComponent<UILabel>();
		if (label != null)
		{
			label.text = (text != null) ? text : string.Empty;
		}
	}
}
