/*
 * Shows the item-get window in either ball or ticket form. Each play method first toggles which of
 * the two objects is visible and then plays the window-open state on topAnim, while PlayIdle
 * returns to the idle state and leaves visibility as it was. Only the animation event raises the
 * end flag, and nothing here resets it.
 */
using UnityEngine;

/// <summary>
/// チャレンジ演出のアイテム獲得演出のアニメーション制御部
/// コンポーネントをアニメーターありのPrefabに張り付けて使用する
/// </summary>
public class UIAnimChallengeItemGetWindow : UIAnimationScript
{
    #pragma warning restore 0649

    public GameObject ballObj;
    public GameObject ticketObj;

    public Animator topAnim;

    public UILabel uiLabelGetMessage;    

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

    public void PlayTicket()
    {
        ballObj.SetActive(false);
        ticketObj.SetActive(true);
        topAnim.Play("WindowOpen");
    }

    public void PlayBall()
    {
        ballObj.SetActive(true);
        ticketObj.SetActive(false);
        topAnim.Play("WindowOpen");
    }

    public void PlayIdle()
    {
        topAnim.Play("Idle");
    }
}
