using UnityEngine;

/// <summary>
/// A row of an InfiniteListPopulator. The row is reused as the list scrolls: itemNumber is its
/// place among the rows, itemDataIndex the data item it shows now.
/// </summary>
public class InfiniteItemBehavior : MonoBehaviour
{
	public int itemNumber;
	public int itemDataIndex;
	public InfiniteListPopulator listPopulator;

	private void OnClick()
	{
		if (listPopulator != null)
		{
			listPopulator.ItemTapped(this);
		}
	}
}
