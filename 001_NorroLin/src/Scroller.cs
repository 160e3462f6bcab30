/*
 * Reparents a list of sprite buttons under a child Grid, lays them out, and sizes the BoxCollider
 * on a Drag child to the buttons' combined bounds. Init must run before any centering, because the
 * centering callback uses the grid, the stored bounds and the Drag object that Init sets up.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class Scroller : MonoBehaviour
{
    #pragma warning restore 0649

    private UIGrid uiGrid;
    private UICenterOnChild uiCenterOnChild;
    private Bounds bounds;
    private GameObject drag;

    public void Init(List<SimpleSpriteButton> buttonList)
    {
        var grid = transform.FindChild("Grid").gameObject;
        uiGrid = grid.GetComponent<UIGrid>();
        uiCenterOnChild = grid.GetComponent<UICenterOnChild>();
        uiCenterOnChild.onCenter = onCenterCallback;

        // create button list
        for (var i = 0; i < buttonList.Count; i++)
        {
            var button = buttonList[i];
            // The local scale is saved and put back after SetParent, which by default keeps world
            // scale and would otherwise change the local scale under the grid.
            var localScale = button.transform.localScale;
            button.button.gameObject.AddComponent<UIDragScrollView>();
            button.gameObject.transform.SetParent(uiGrid.transform);
            button.gameObject.transform.localScale = localScale;
        }
        uiGrid.Reposition();

        // set drag scroll view collider
        var go = transform.FindChild("Drag").gameObject;
        var boxCollider = go.GetComponent<BoxCollider>();

        // Resize collider size
        bounds = NGUIMath.CalculateRelativeWidgetBounds(uiGrid.transform, uiGrid.transform, true, true);
        boxCollider.size = bounds.size;
        go.transform.localPosition = bounds.center + uiGrid.transform.localPosition;

        drag = go;
    }

    /// <summary>
    /// Reuses the bounds computed in Init rather than measuring the grid again.
    /// </summary>
    private void onCenterCallback(GameObject centeredObject)
    {
        // OnCenterが呼ばれた時は、uiGridとuiCenterOnChildが無効化されるので、有効化しておく
        uiGrid.enabled = true;

        // Drag部分のColliderをButtonsと同一の場所に移動しておく
        drag.transform.localPosition = bounds.center + uiGrid.transform.localPosition;
    }

    private void Update()
    {
    }
}
