/*
 * Plays the training effect from its first frame. PlayOpen first clears a flag that an animation
 * event raises when the parameter change should happen, so each play reports it afresh. A final
 * event deactivates the whole GameObject, so it must be made active again for another play to be
 * seen.
 */
using UnityEngine;

public class UIAnimChallengeTrainingParam : MonoBehaviour
{
    #pragma warning restore 0649

    public Animator animCtrl;

    public bool IsAnimationChangeParam
    {
        get { return _isAnimationChangeParam; }
    }
    /// <summary>
    /// アニメーションイベントで呼ばれているコールバック
    /// </summary>
    public void OnAnimationChangeParam()
    {
        _isAnimationChangeParam = true;
    }

    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnAnimationEndToDisable()
    {
        gameObject.SetActive(false);
    }

    #region MonoBehaviour

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion //MonoBehaviour

    #region private フィールド
    bool _isAnimationChangeParam;
    #endregion //private フィールド

    public void PlayOpen()
    {
        _isAnimationChangeParam = false;
        animCtrl.Play("TrainingEffect", -1, 0.0f);
    }


}
