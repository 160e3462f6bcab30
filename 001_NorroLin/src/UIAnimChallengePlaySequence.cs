/*
 * Drives the multi-stage challenge result sequence through one Animator. Callers choose a result
 * grade and whether the task is mastered; these are written as Animator bool parameters before a
 * named state plays, and the clips' animation events then raise flags that callers poll stage by
 * stage. PlayAnim1, PlayAnim2, PlayAnim3 and PlayAnimClose split the sequence into start, point
 * display, gauge open and close steps, while PlayAnim sets grade and master together and plays the
 * start state once. None of the stage flags is reset here, so each stays true after its event
 * first fires.
 */
using UnityEngine;

public class UIAnimChallengePlaySequence : UIAnimationScript
{
    #pragma warning restore 0649

    /// <summary>
    /// Each grade maps to one Animator bool: isNice, isGood, isGreat or isExcellent. The values run
    /// from 0 to 3.
    /// </summary>
    public enum PlayResult {
        Nice = 0,
        Good,
        Great,
        Excellent
    }

    //大元のアニメーションコントローラー
    public Animator animationController;

    //ゲージ
    public UISlider uiSliderKadaiGauge;

    //アイコン
    public GameObject kadaiIconObj;

    //プレイヤーのXp値
    public UILabel uiLabelKadaiXp;
    //課題の名前のラベル
    public UILabel uiLabelKadaiName;
    //プレイヤーのアイコン
    public GameObject playerIconObj;

    //メッセージのラベル
    public UILabel uiLabelKadaiDiscription;
    //加算された値のラベル
    public UILabel uiLabelXp;

    /// <summary>
    /// Destroyed by Init through DeleteTestObjs.
    /// </summary>
    public GameObject[] testObjs;

    public UISprite abilityIconSpr;

    public UILabel levelUpLabel;

    /// <summary>
    /// 1段階目のアニメーションの終了タイミング
    /// </summary>
    public bool IsXpPointAnimationStart
    {
        get { return _isXpPointAnimationStart; }
    }
    /// <summary>
    /// 2段階目のアニメーションのタイミング
    /// </summary>
    public bool IsGaugeAnimationPlay
    {
        get { return _isGaugeAnimationPlay; }
    }
    /// <summary>
    /// 3段階目の達成したかどうかの演出のタイミング
    /// </summary>
    public bool IsAchievedKadai
    {
        get { return _isAchievedKadai; }
    }
    /// <summary>
    /// 4段階目のゲージアニメーションのタイミング
    /// </summary>
    public bool IsGaugeAnimationStart
    {
        get { return _isGaugeAnimationStart; }
    }

    /// <summary>
    /// 5段階目の課題部分のアニメーションが終了した
    /// </summary>
    public bool IsAnimationKadaiEnd
    {
        get { return _isAnimationKadaiEnd; }
    }

    /// <summary>
    /// 6段階目のアニメーションが終了した(すべて)
    /// </summary>
    public bool IsAnimationEnd
    {
        get { return _isAnimationEnd; }
    }

    /// <summary>
    /// 進行状態
    /// </summary>
    #region private フィールド
    bool _isXpPointAnimationStart;

    bool _isGaugeAnimationPlay;

    bool _isAchievedKadai;

    bool _isGaugeAnimationStart;

    bool _isAnimationKadaiEnd;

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
        _isAnimationEnd = true;
    }

    /// <summary>
    /// アニメーションが終了を通知するコールバック関数
    /// Animation Event から呼び出される
    /// </summary>
    public void OnAnimationFinish()
    {
        // Sets the same flag as OnAnimationEnd, so either event name marks the whole sequence as
        // ended for IsAnimationEnd.
        _isAnimationEnd = true;
    }

    /// <summary>
    /// 課題部分のアニメーションの終了通知を出す
    /// </summary>
    public void OnAnimationKadaiFinish()
    {
        _isAnimationKadaiEnd = true;
    }

    /// <summary>
    /// ゲージアニメーションの開始
    /// </summary>
    public void OnGaugeAnimationStart()
    {
        _isGaugeAnimationStart = true;
    }

    /// <summary>
    /// ゲージアニメーションの終了
    /// </summary>
    public void OnGaugeAnimationEnd()
    {
        
    } 

    /// <summary>
    /// ポイントアニメーションの開始
    /// </summary>
    public void OnXpPointAnimationStart()
    {
        // Like the other event handlers here, this sets exactly one flag and never clears it, so
        // replaying the sequence on the same component finds flags already true from the earlier
        // run.
        _isXpPointAnimationStart = true;
    }

    /// <summary>
    /// 2段階目アニメーションのタイミング
    /// </summary>
    public void OnGaugeAnimationPlay()
    {
        _isGaugeAnimationPlay = true;
    }
    
    /// <summary>
    /// 3段階目アニメーションのタイミング
    /// </summary>
    public void OnAchievedKadai()
    {
        _isAchievedKadai = true;
    }

    void SetKadaiMaster(bool isMaster)
    {
        // Both parameters always receive the same value; for example, true sets isMaster and
        // closeWindow both true.
        animationController.SetBool("isMaster", isMaster);
        animationController.SetBool("closeWindow", isMaster);
    }

    /// <summary>
    /// 各アニメーションフラグをすべて閉じる
    /// </summary>
    void InitAnimationFlag()
    {
        // 各アニメーションフラグを倒す
        animationController.SetBool("isNice", false);
        animationController.SetBool("isGood", false);
        animationController.SetBool("isGreat", false);
        animationController.SetBool("isExcellent", false);
    }

    /// <summary>
    /// アイドルの演出
    /// roomChallengeMaster.prefabのOpenWindowにてプレイ
    /// </summary>
    public void PlayIdle()
    {
        // Only the grade bools are cleared before entering Idle; isMaster and closeWindow keep
        // whatever PlayAnim3 or PlayAnim last set.
        InitAnimationFlag();
        animationController.Play("Idle");
    }

    /// <summary>
    /// アプローチボタン後の演出の開始
    /// </summary>
    /// <param name="result">結果のNice・Good・Great・Excellent</param>
    public void PlayAnim1(PlayResult result)
    {
        // Clearing first means at most one grade bool is true once the switch sets one.
        InitAnimationFlag();
        switch (result)
        {
            case PlayResult.Nice:
                animationController.SetBool("isNice", true);
                break;
            case PlayResult.Good:
                animationController.SetBool("isGood", true);
                break;
            case PlayResult.Great:
                animationController.SetBool("isGreat", true);
                break;
            case PlayResult.Excellent:
                animationController.SetBool("isExcellent", true);
                break;
            // A value outside the four grades returns after the bools were cleared, so nothing
            // plays and all grade parameters stay false.
            default:
                return;
        }
        // Unlike PlayAnim, this leaves isMaster and closeWindow untouched.
        animationController.Play("StartSequence");
    }

    /// <summary>
    /// コイン演出開始
    /// </summary>
    public void PlayAnim2()
    {
        animationController.Play("ShowPoint");
    }

    /// <summary>
    /// ゲージ演出のみ -> 手動の閉じ演出が入る可能性の場合
    /// </summary>
    public void PlayAnim3(bool isMaster)
    {
        // The master bools are written before the gauge-open state starts.
        SetKadaiMaster(isMaster);
        animationController.Play("KadaiGaugeOpen");
    }

    /// <summary>
    /// クローズ演出のみ -> 自動タイミングの場合
    /// </summary>
    public void PlayAnimClose(bool isMaster)
    {
        string motionName;

        // The argument alone picks the state: true plays the window-close state and false the
        // gauge-close state. No Animator parameter is changed.
        if (isMaster)
        {
            motionName = "KadaiWindownClose";
        }
        else
        {
            motionName = "KadaiGaugeClose";
        }

        animationController.Play(motionName);
    }

    /// <summary>
    /// アプローチボタン後の演出の開始 -> 開始と終了が同時に始まる場合
    /// </summary>
    /// <param name="result">結果のNice・Good・Great・Excellent</param>
    public void PlayAnim(PlayResult result, bool isMaster)
    {
        // Sets the grade and the master bools before a single StartSequence, covering the case
        // where opening and closing run as one flow.
        InitAnimationFlag();

        SetKadaiMaster(isMaster);

        switch (result)
        {
            case PlayResult.Nice:
                animationController.SetBool("isNice", true);
                break;
            case PlayResult.Good:
                animationController.SetBool("isGood", true);
                break;
            case PlayResult.Great:
                animationController.SetBool("isGreat", true);
                break;
            case PlayResult.Excellent:
                animationController.SetBool("isExcellent", true);
                break;
            default:
                // An out-of-range result returns after SetKadaiMaster has already run, so isMaster
                // and closeWindow change even though nothing plays.
                return;
        }
        animationController.Play("StartSequence");
    }
    


    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // Destroys every assigned test object and clears its slot; later calls find only nulls.
        DeleteTestObjs();
    }

    /// <summary>
    /// 邪魔なので止めておく
    /// </summary>
    private void DeleteTestObjs()
    {
        // A null array and null entries are skipped.
        if (testObjs != null)
        {
            for (int i = 0; i < testObjs.Length; i++)
            {
                if (testObjs[i] != null)
                {
                    Destroy(testObjs[i]);
                    testObjs[i] = null;
                }
            }
        }
    }
}
