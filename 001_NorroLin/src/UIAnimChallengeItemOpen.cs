/*
 * Controls the item-opening effect in ball or ticket mode: each mode shows one object, hides the
 * other, and plays the ItemOpen state on topAnim. PlayIdle switches to Idle and leaves visibility
 * unchanged. Init only destroys the objects in testObjs, and OnAnimationEnd only ever sets the end
 * flag.
 */
using UnityEngine;

/// <summary>
/// チャレンジ演出のアイテム開封のアニメーション制御部
/// コンポーネントをアニメーターありのPrefabに張り付けて使用する
/// </summary>
public class UIAnimChallengeItemOpen : UIAnimationScript
{
    #pragma warning restore 0649

    public GameObject AfterObj;

    public GameObject ballObj;
    public GameObject ticketObj;

    public GameObject[] testObjs;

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

    /// <summary>
    /// 邪魔なので止めておく
    /// </summary>
    private void DeleteTestObjs()
    {
        // A null array and null entries are skipped. Each destroyed slot is set to null, so a
        // second Init does not destroy the same object again.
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

    public Animator topAnim;

    /// <summary>
    /// チケットモード
    /// </summary>
    public void PlayTicket()
    {
        ballObj.SetActive(false);
        ticketObj.SetActive(true);
        topAnim.Play("ItemOpen");
    }

    /// <summary>
    /// ボールモード
    /// </summary>
    public void PlayBall()
    {
        ballObj.SetActive(true);
        ticketObj.SetActive(false);
        topAnim.Play("ItemOpen");
    }

    /// <summary>
    /// 何もしない
    /// </summary>
    public void PlayIdle()
    {
        topAnim.Play("Idle");
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        DeleteTestObjs();
    }
}
