/*
 * Base for list widgets. It adds a drag-scroll component once, sets the depth of a widget on this
 * same object only (not its children), and toggles the object's active state.
 */
using UnityEngine;

public class WidgetItem : MonoBehaviour {

	public void AddDragScrollView()
	{
		if (gameObject.GetComponent<UIDragScrollView>() == null)
		{
			gameObject.AddComponent<UIDragScrollView>();
		}
	}

	public void SetDepth( int depth )
	{
		UIWidget widget = gameObject.GetComponent<UIWidget>();
		if ( widget != null )
		{
			widget.depth = depth;
		}
	}

	public	void	SetActive( bool isActive )
	{
		gameObject.SetActive( isActive );
	}
}
