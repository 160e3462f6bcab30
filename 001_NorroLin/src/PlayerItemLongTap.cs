/*
 * On a long tap, opens the player detail widget for this card and stores the card and its enabled
 * state in static fields. ResetDragDrop later resets drag state on that card, if it still exists
 * and was enabled.
 */
using UnityEngine;

public class PlayerItemLongTap : NGUILongTap
{
	private static BasePlayerItem lastTappedPlayerItem;

	private static bool isLastTappedPlayerEnabled;

	protected override void OnLongTap()
	{
		base.OnLongTap();
		BasePlayerItem component = GetComponent<BasePlayerItem>();
		WidgetPlayerListDetail.Create(component.player);
		if (component != null)
		{
			lastTappedPlayerItem = component;
			isLastTappedPlayerEnabled = lastTappedPlayerItem.IsPlayerEnabled;
		}
	}

	public static void ResetDragDrop()
	{
		if (lastTappedPlayerItem != null && lastTappedPlayerItem.gameObject != null && isLastTappedPlayerEnabled)
		{
			lastTappedPlayerItem.ResetDragDrop();
		}
	}
}
