/*
 * Plays a one-shot appearance animation on request and tracks when it ends. Animate raises the
 * panel depth and restarts the animator state from its start. Update then polls until that state
 * has played through and moves to Finish.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
/// <summary>
/// アニメーションウィンドウ
/// </summary>
public class MatchAdvertiseAppearanceEffects : MonoBehaviour
{
    const string AppearanceStateName = "MatchAdvertiseAppearanceEffects";

    /// <summary>
    /// UIパネル
    /// </summary>
    [SerializeField]
    UIPanel m_Panel;

    /// <summary>
    /// アニメーター
    /// </summary>
    [SerializeField]
    Animator m_Animator;

    enum Step : int
    {
        Init = 0,

        Animation = 1,

        Finish = 2,
    }

    Step m_Step;

    /// <summary>
    /// Unity calls this when the component is reset in the editor; it fills both fields from the
    /// same GameObject.
    /// </summary>
    void Reset()
    {
        Transform thisTransform = this.transform;
        m_Panel = thisTransform.GetComponent<UIPanel>();
        m_Animator = thisTransform.GetComponent<Animator>();
    }

    void IncrementalDepth()
    {
        // Each Animate raises the depth by one, and nothing here lowers it again.
        m_Panel.depth++;
    }

    public void Animate()
    {
        IncrementalDepth();

        m_Step = Step.Animation;
        m_Animator.Play(AppearanceStateName, 0, 0.0f);
    }

    bool IsFinishedAnimation(Animator animator, string stateName)
    {
        AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        // Counts as finished only when layer 0 is in this state and normalizedTime has reached 1,
        // one full play.
        return 1.0f <= animatorStateInfo.normalizedTime && animatorStateInfo.IsName(stateName);
    }

    void Update()
    {
        switch (m_Step)
        {
            case Step.Init:
                break;

            case Step.Animation:
                if (IsFinishedAnimation(m_Animator, AppearanceStateName))
                {
                    m_Step = Step.Finish;
                    OnFinished();
                }
                break;

            case Step.Finish:
                break;
        }
    }

    void OnFinished()
    {}
}
}
