/*
 * Shows the road-map point animation either from its start (PlayGo) or already at its final frame
 * (PlayEnd), clearing the end flag each time. Calling Update(0) right after Play applies the
 * chosen pose in the same frame instead of at the next Animator update.
 */
using UnityEngine;

public class UIAnimDivergenceMyRoad : MonoBehaviour
{
    #pragma warning restore 0649

    public Animator animator;
    public GameObject pointObj;

    public bool IsEndAnimation
    {
        get { return _isEndAnimation; }
    }
    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnEndAnimation()
    {
        _isEndAnimation = true;
    }

    #region private フィールド
    bool _isEndAnimation;
    #endregion //private フィールド

    #region MonoBehaviour

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion //MonoBehaviour

    public void PlayGo()
    {
        _isEndAnimation = false;
        animator.Play("RoadMapPoint", -1, 0.0f);
        animator.Update(0);
    }

    public void PlayEnd()
    {
        _isEndAnimation = false;
        animator.Play("RoadMapPoint", -1, 1.0f);
        animator.Update(0);
    }
}
