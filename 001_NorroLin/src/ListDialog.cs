/*
 * Builds a dialog whose body is a scrollable list and decides whether that list needs a scroll
 * bar. InitParam.Create packs the dialog settings with the list prefab and an init callback, and
 * ListDialog.Create adds the component to a given object and runs Init at once. Init lets
 * DialogBase build the dialog and finds the scroll view, table and scroll bar under
 * "Dialog/Scroll". It lifts their panels one depth above the dialog panel, calls the init callback
 * so the caller can fill the table, then calls UpdateScrollBar. UpdateScrollBar can be called
 * again after rows change, to show or hide the bar for the new content size.
 */
using Torravan;
using UnityEngine;

public class ListDialog : DialogBase
{
    public class InitParam : DialogBase.InitParam
    {
        /// <summary>
        /// Default width and height that callers can pass as size; Create itself uses whatever size
        /// it is given.
        /// </summary>
        static public readonly Vector2 defaultSize = new Vector2(660f, 980f);

        /// <summary>
        /// Called once near the end of Init with the built dialog object, before the scroll bar is
        /// measured, so rows added here count toward the decision to show the bar.
        /// </summary>
        public SimpleButtonBase.buttonCallBack callbackInit;

        public static new ListDialog.InitParam Create
            (
                DialogBase.ButtonType buttonType,
                Vector2 size,
                string title,
                string message,
                string buttonLeft,
                string buttonCenter,
                string buttonRight,
                SimpleButtonBase.buttonCallBack callback,
                SimpleButtonBase.buttonCallBack _callbackInit,
                string bodyName = "Normal",
                SimpleButtonBase.buttonCallBack startDialogInCallback = null
            )
        {
            // The same callback is stored as both callback and callback2, and the list prefab is
            // always loaded as customPrefab, so callers cannot supply their own prefab through
            // this method.
            return new ListDialog.InitParam
            {
                buttonType = buttonType,
                size = size,
                title = title,
                message = message,
                buttonLeft = buttonLeft,
                buttonCenter = buttonCenter,
                buttonRight = buttonRight,
                callback = callback,
                callback2 = callback,
                bodyName = bodyName,
                customPrefab = BundleResource.Load<GameObject>("Common/Dialog/ListDialog.prefab"),
                callbackInit = _callbackInit,
                startDialogInCallback = startDialogInCallback,
            };
        }
    }

    private ListDialog.InitParam _initParam;

    /// <summary>
    /// Filled by Init from the prefab's children; when the ScrollView or ScrollBar child is
    /// missing, scrollView or scrollBar stays null and UpdateScrollBar then does nothing.
    /// </summary>
    public GameObject scrollObject;
    public UIScrollBar scrollBar;
    public UIScrollView scrollView;
    public BoxCollider scrollCollider;
    public Transform tableTrans;

    /// <summary>
    /// Init runs inside Create, before Unity calls Start, so the dialog and its list are already
    /// built when the caller gets the component back.
    /// </summary>
    static public ListDialog Create(GameObject go, ListDialog.InitParam initParam)
    {
        ListDialog listDialog = go.AddComponent<ListDialog>();
        listDialog.Init(initParam);
        return listDialog;
    }

    protected void Init(ListDialog.InitParam initParam)
    {
        _initParam = initParam; // save for later reference
        base.Init(initParam);

        var parentObject = this.dialog.gameObject;
        var parentPanel = parentObject.GetComponent<UIPanel>();

        Transform trans = this.dialog.gameObject.transform.FindChild("Dialog/Scroll");
        scrollCollider = trans.gameObject.GetComponent<BoxCollider>();
        
        Transform transScroll = trans.FindChild("ScrollView");
        if (transScroll != null)
        {
            scrollObject = transScroll.gameObject;
            scrollView = scrollObject.GetComponent<UIScrollView>();

            var childPanel = scrollObject.GetComponent<UIPanel>();
            if (childPanel != null)
            {
                // One depth above the dialog's panel so the clipped list draws over the dialog
                // background.
                childPanel.depth = parentPanel.depth+1;
            }

            tableTrans = transScroll.FindChild("Table");
        }

        Transform transScrollBar = trans.FindChild("ScrollBar");
        if (transScrollBar != null)
        {
            scrollBar = transScrollBar.gameObject.GetComponent<UIScrollBar>();
            var childPanel = transScrollBar.gameObject.GetComponent<UIPanel>();
            if (childPanel != null)
            {
                childPanel.depth = parentPanel.depth + 1;
            }
        }

        // Runs after the child references are found and before UpdateScrollBar, so rows the
        // callback adds to the table are included in the measured bounds.
        if (_initParam.callbackInit != null)
        {
            _initParam.callbackInit(this.dialog);
        }

        UpdateScrollBar();
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Sets the dialog panel and the scroll view's panel together, keeping the list one depth
    /// above; it needs the ScrollView child that Init looked up.
    /// </summary>
    public void SetPanelDepth(int depth)
    {
        basePanel.depth = depth;
        UIPanel childPanel = scrollObject.GetComponent<UIPanel>();
        childPanel.depth = depth+1;
    }

    /// <summary>
    /// Compares the size of everything under the scroll view with its panel's clip region along the
    /// movement axis, and shows the bar only when the content is larger. Example for a vertical
    /// list: a clip height of 800 with rows 1200 tall shows the bar and hooks it to the view, while
    /// rows 600 tall hide the bar, detach it and disable the collider. Movements other than
    /// Horizontal and Vertical change nothing.
    /// </summary>
    public void UpdateScrollBar()
    {
        if (scrollView != null && scrollBar != null)
        {
            Bounds totalBounds = NGUIMath.CalculateRelativeWidgetBounds(scrollView.transform, scrollView.transform);
            // Records whether a horizontal bar was already attached on entry; in both branches the
            // UpdateScrollbars call and the collider switch run only when it was not.
            bool horizontalScrollBar = false;
            if (scrollView.horizontalScrollBar != null)
            {
                horizontalScrollBar = true;
            }

            // In NGUI's finalClipRegion, z is the clip width and w the clip height.
            Vector4 clippingRegion = scrollView.panel.finalClipRegion;

            bool showScrollBar = false;

            if (scrollView.movement == UIScrollView.Movement.Horizontal)
            {
                float boundsWidth = totalBounds.size.x;
                if (boundsWidth > clippingRegion.z)
                {
                    showScrollBar = true;
                }

                if (showScrollBar)
                {
                    if (scrollBar != null)
                    {
                        scrollBar.gameObject.SetActive(true);
                    }
                    scrollView.horizontalScrollBar = scrollBar;
                    scrollBar.alpha = 1f;

                    if (!horizontalScrollBar)
                    {
                        scrollView.UpdateScrollbars(true);
                        if (scrollCollider != null)
                        {
                            scrollCollider.enabled = true;
                        }
                    }
                }
                else
                {
                    // Hiding also removes the drag handlers on the rows, so a list that fits
                    // cannot be dragged. They are turned back on when the bar is shown later.
                    scrollBar.alpha = 0f;
                    if (scrollBar != null)
                    {
                        scrollBar.gameObject.SetActive(false);
                    }
                    scrollView.horizontalScrollBar = null;
                    if (scrollCollider != null)
                    {
                        scrollCollider.enabled = false;
                    }

                    UIDragScrollView[] scrollers = tableTrans.GetComponentsInChildren<UIDragScrollView>();
                    if (scrollers != null && scrollers.Length > 0)
                    {
                        for (int i = 0; i < scrollers.Length; i++)
                        {
                            scrollers[i].enabled = false;
                        }
                    }
                }
            }
            else if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
                float boundsHeight = totalBounds.size.y;
                if (boundsHeight > clippingRegion.w)
                {
                    showScrollBar = true;
                }

                if (showScrollBar)
                {
                    if (scrollBar != null)
                    {
                        scrollBar.gameObject.SetActive(true);
                    }
                    scrollView.verticalScrollBar = scrollBar;
                    scrollBar.alpha = 1f;

                    if (!horizontalScrollBar)
                    {
                        scrollView.UpdateScrollbars(true);
                        if (scrollCollider != null)
                        {
                            scrollCollider.enabled = true;
                        }
                    }
                }
                else
                {
                    scrollBar.alpha = 0f;
                    if (scrollBar != null)
                    {
                        scrollBar.gameObject.SetActive(false);
                    }
                    scrollView.verticalScrollBar = null;
                    if (scrollCollider != null)
                    {
                        scrollCollider.enabled = false;
                    }

                    UIDragScrollView[] scrollers = tableTrans.GetComponentsInChildren<UIDragScrollView>();
                    if (scrollers != null && scrollers.Length > 0)
                    {
                        for (int i = 0; i < scrollers.Length; i++)
                        {
                            scrollers[i].enabled = false;
                        }
                    }
                }
            }

            // Rows that a hiding call left without drag handlers take them back once the bar shows.
            if (showScrollBar && tableTrans != null)
            {
                foreach (UIDragScrollView dragScroller in tableTrans.GetComponentsInChildren<UIDragScrollView>())
                {
                    dragScroller.enabled = true;
                }
            }
        }
    }
}
