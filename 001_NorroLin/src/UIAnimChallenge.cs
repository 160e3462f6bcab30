/*
 * Exposes a single end flag for the challenge effect: an animation event calls OnAnimationEnd, and
 * callers poll IsAnimationEnd. Nothing in this class clears the flag, so once set it stays true.
 */
using UnityEngine;

/// <summary>
/// チャレンジ演出のアニメーション制御部
/// コンポーネントをアニメーターありのPrefabに張り付けて使用する
/// </summary>
public class UIAnimChallenge : UIAnimationScript
{
    #pragma warning restore 0649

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

}
