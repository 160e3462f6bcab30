/*
 * Relays gesture events from the static EasyTouch event hub to delegates that other scripts assign
 * on this component. It subscribes in OnEnable and unsubscribes in OnDisable, so a disabled or
 * destroyed component stops receiving events and leaves no handler on the static events. Each
 * relay does nothing while its delegate is null.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class EasyTouchController : MonoBehaviour
{
    public EasyTouch.TouchStartHandler OnTouchStartDelegate = null;
    public EasyTouch.TouchUpHandler OnTouchUpDelegate = null;
    public EasyTouch.SwipeHandler OnSwipeDelegate = null;
    public EasyTouch.Swipe2FingersHandler OnSwipe2FingerDelegate = null;
    public EasyTouch.PinchInHandler OnPinchInHandler = null;
    public EasyTouch.PinchOutHandler OnPinchOutHandler = null;
    public EasyTouch.TwistHandler OnTwistHandler = null;

    void OnEnable()
    {
        EasyTouch.On_TouchStart += OnTouchStart;
        EasyTouch.On_TouchUp += OnTouchUp;
        EasyTouch.On_Swipe += OnSwipe;
        EasyTouch.On_Swipe2Fingers += OnSwipe2Fingers;
        EasyTouch.On_Twist += OnTwist;
        EasyTouch.On_PinchIn += OnPinchIn;
        EasyTouch.On_PinchOut += OnPinchOut;
    }

    void OnDisable()
    {
        EasyTouch.On_TouchStart -= OnTouchStart;
        EasyTouch.On_TouchUp -= OnTouchUp;
        EasyTouch.On_Swipe -= OnSwipe;
        EasyTouch.On_Swipe2Fingers -= OnSwipe2Fingers;
        EasyTouch.On_Twist -= OnTwist;
        EasyTouch.On_PinchIn -= OnPinchIn;
        EasyTouch.On_PinchOut -= OnPinchOut;
    }

    void OnTouchStart(Gesture gesture)
    {
        // Only single-finger touch starts are passed on; a touch that begins while other fingers
        // are down is dropped here.
        if (null != OnTouchStartDelegate && 1 == gesture.touchCount)
        {
            OnTouchStartDelegate(gesture);
        }
    }

    void OnTouchUp(Gesture gesture)
    {
        // Touch up is relayed whatever the finger count.
        if (null != OnTouchUpDelegate)
        {
            OnTouchUpDelegate(gesture);
        }
    }

    void OnSwipe(Gesture gesture)
    {
        // As with touch start, swipes are forwarded only when exactly one finger is involved;
        // multi-finger swipes raised on this event are dropped.
        if (null != OnSwipeDelegate && 1 == gesture.touchCount)
        {
            OnSwipeDelegate(gesture);
        }
    }

    #region events for 2fingers
    void OnSwipe2Fingers(Gesture gesture)
    {
        if (null != OnSwipe2FingerDelegate)
        {
            OnSwipe2FingerDelegate(gesture);
        }
    }

    void OnTwist(Gesture gesture)
    {
        if (null != OnTwistHandler)
        {
            OnTwistHandler(gesture);
        }
    }

    void OnPinchIn(Gesture gesture)
    {
        if (null != OnPinchInHandler)
        {
            OnPinchInHandler(gesture);
        }
    }

    void OnPinchOut(Gesture gesture)
    {
        if (null != OnPinchOutHandler)
        {
            OnPinchOutHandler(gesture);
        }
    }
    #endregion
}
