/*
 * Plays the today animation on demand and reports its end through IsAnimationEnd, which an
 * animation event sets. Play does nothing when no Animator is assigned, and nothing here resets
 * the end flag.
 */
using UnityEngine;

public class UIAnimChallengeToday : MonoBehaviour
{
    /// <summary>
    /// 大元のアニメーションコントローラー
    /// </summary>
    public Animator animationController;

    public UILabel uiLabel;

    public bool IsAnimationEnd
    {
        get { return _isAnimationEnd; }
    }

    #region private フィールド

    bool _isAnimationEnd;

    #endregion //private フィールド

    #region MonoBehaviour

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion //MonoBehaviour

    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnAnimationEnd()
    {
        this._isAnimationEnd = true;
    }

    public void Play()
    {
        if(animationController != null)
        {
            animationController.Play("TodayAnimation");
        }
    }

}
