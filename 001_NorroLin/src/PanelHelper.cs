/*
 * Stacks widgets inside a UIPanel. Each instance keeps running offsets: vertical children go
 * downward from near the top, and horizontal children go rightward from x 0. Every child placed
 * moves the next slot by the child's bounds plus the margin.
 */
using UnityEngine;
using Torravan;

public class PanelHelper
{
    public PanelHelper()
    {
    }

    public GameObject AddChild(GameObject parent, string prefabResourcePath, int margin)
    {
        var panel = parent.GetComponent<UIPanel>();
        DebugUtils.Assert(panel != null, "you can only add objects to panels");
        DebugUtils.Assert(prefabResourcePath != null, "must specify a resource path");
        // Loads the prefab by path and forwards to the widget overload, which uses its default
        // vertical layout.
        var prefab = BundleResource.Load<GameObject>(prefabResourcePath);
        return AddChild(parent, prefab, margin);
    }

    public GameObject AddChild(GameObject parent, GameObject widget, int margin, bool vertical = true)
    {
        var panel = parent.GetComponent<UIPanel>();
        DebugUtils.Assert(panel != null, "you can only add objects to panels");
        DebugUtils.Assert(widget != null, "must specify a widget");
        widget = NGUITools.AddChild(parent, widget);

        SetPosition(parent, widget, margin, vertical);

        return widget;
    }

    float positionY;
    float positionX;

    public void SetPosition(GameObject parent, GameObject widget, int margin, bool vertical = true)
    {
        if (positionY == 0)
        {
            // A zero offset is treated as not yet set. The first widget is centred in the leftover
            // height: a view 600 high and a widget 100 high give y 250.
            positionY = (parent.GetComponent<UIPanel>().GetViewSize().y - NGUIMath.CalculateRelativeWidgetBounds(widget.transform).size.y) / 2;
        }

        if (vertical)
        {
            widget.transform.localPosition = new Vector3(0f, positionY, 0f);
            // The next slot drops by the widget height plus the margin: from 250 with height 100
            // and margin 10, the next widget sits at y 140.
            positionY -= NGUIMath.CalculateRelativeWidgetBounds(widget.transform).size.y + margin;
        }
        else 
        {
            widget.transform.localPosition = new Vector3(positionX, 0f, 0f);
            // The horizontal offset starts at 0, so the first horizontal child sits at x 0 and
            // later ones move right by width plus margin.
            positionX += NGUIMath.CalculateRelativeWidgetBounds(widget.transform).size.x + margin;
        }
    }
}
