/*
 * Drives the failure telop. PlayOpen and PlayClose restart their Animator states from time zero on
 * the default layer, and an animation event sets the end flag that callers read through
 * IsAnimationEnd. Neither play method clears the flag, so it stays true after the first end event.
 */
using UnityEngine;

/// <summary>
/// 失敗演出のアニメーション制御部
/// コンポーネントをアニメーターありのPrefabに張り付けて使用する
/// </summary>
public class UIAnimChallengeAccident : MonoBehaviour
{
    #pragma warning restore 0649

    /// <summary>
    /// Must be assigned in the inspector; both play methods use it without a null check.
    /// </summary>
    public Animator animCtrl;

    public bool IsAnimationEnd
    {
        get { return _isAnimationEnd; }
    }

    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnAnimationEnd()
    {
        _isAnimationEnd = true;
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

    void playOpen()
    {
        animCtrl.Play("AccidentTelopOpwn",-1,0.0f);
    }

    void playClose()
    {
        animCtrl.Play("AccidentTelopClose",-1,0.0f);
    }

    public void PlayOpen()
    {
        playOpen();
    }

    public void PlayClose()
    {
        playClose();
    }
}
