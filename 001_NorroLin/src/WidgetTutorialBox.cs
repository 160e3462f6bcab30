using UnityEngine;

/// <summary>
/// A single box instance is kept in a static field; the first caller's parent and widget set its
/// size and position, until Init is called again with another widget.
/// </summary>
public class WidgetTutorialBox : MonoBehaviour {
	private static WidgetTutorialBox widgetTutorialBox;
	[SerializeField] private UIWidget boxWidget;

	/// <summary>
	/// Init runs only when a new box is created, so later calls return the existing box unchanged
	/// and ignore aroundWidget.
	/// </summary>
	public static WidgetTutorialBox GetOrCreate(GameObject parent,UIWidget aroundWidget) {
		if (widgetTutorialBox == null) {
			GameObject childObj = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneObject/SceneTutorial/WidgetTutorialBox.prefab");
			GameObject newObj   = NGUITools.AddChild(parent,childObj);
			newObj.name     = "WidgetTutorialBox";
			widgetTutorialBox   = newObj.GetComponent<WidgetTutorialBox>();
			
			widgetTutorialBox.Init(parent,aroundWidget);
		}
		return widgetTutorialBox;
	}
	
	public void Init(GameObject parent,UIWidget aroundWidget) {
		transform.parent = parent.transform;

		boxWidget.width = aroundWidget.width;
		boxWidget.height = aroundWidget.height;
		boxWidget.transform.position = aroundWidget.transform.position;
	}

	private void OnDestroy() {
        Torravan.GameObjectHelper.SafeDestroy(widgetTutorialBox);
	}
}
