/*
 * Turns swipe detection into a tap detector: after base setup it sets the drag threshold to -1,
 * and each swipe start reported by the base class calls the registered tap callback, if one is
 * set.
 */
using UnityEngine;

public class InvisibleTapDetect : NGUIDetectSwipe
{
    System.Action tapAction;

    public override void Start()
    {
        base.Start();

        dragThreshold = -1;
    }

    protected override void OnStartSwipe()
    {
        if (tapAction != null)
            tapAction();
    }

    public void SetTapCallback(System.Action tapAction)
    {
        this.tapAction = tapAction;
    }
}
