/*
 * Plays one of three result animations (unlock, achieve or fail), each from time zero on the
 * default layer, after clearing the tap-button flag. An animation event sets that flag again, and
 * callers read it through IsShowTapButton; the label and button fields are not used within this
 * class.
 */
using UnityEngine;

public class UIAnimDivergenceUnlock : MonoBehaviour
{
    #pragma warning restore 0649

    public Animator animator;
    public UILabel nowRouteLabel;
    public UILabel resultLabel;
    public UILabel[] unlockRouteLabels;

    public GameObject buttonObj;

    public bool IsShowTapButton
    {
        get { return _isShowTapButton; }
    }
    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnShowTapButton()
    {
        _isShowTapButton = true;
    }

    #region private フィールド
    bool _isShowTapButton;
    #endregion //private フィールド

    #region MonoBehaviour

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion //MonoBehaviour

    public void PlayUnlock()
    {
        _isShowTapButton = false;
        animator.Play("UnLock", -1, 0.0f);
    }

    public void PlayClear()
    {
        _isShowTapButton = false;
        animator.Play("Achieve", -1, 0.0f);
    }

    public void PlayFailed()
    {
        _isShowTapButton = false;
        animator.Play("Fail", -1, 0.0f);
    }
}
