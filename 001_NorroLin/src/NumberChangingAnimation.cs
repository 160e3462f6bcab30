/*
 * Counts a UILabel's number from one integer to another over time. A start method turns its
 * arguments into a signed rate per second, and RunAnimation stores that rate and the target and
 * switches the step to Update. Each frame, UpdateNumber adds rate times frame time to a float
 * value, and ModifyText rewrites the label only when the floored value changes. When the value
 * reaches or passes the target, StopAnimation snaps it to the target, writes the final text,
 * enters Finish and calls the finished callback. ValueChanged receives every floored value that
 * ModifyText writes.
 */
using UnityEngine;

using Torravan;

[RequireComponent(typeof (UILabel))]
[DisallowMultipleComponent]
public class NumberChangingAnimation : MonoBehaviour
{
    private enum AnimationType
    {
        Duration,
        PerSeconds
    }

    private enum Step
    {
        Init,
        Update,
        Finish,
    }

    [SerializeField]
    private AnimationType m_AnimationType;
    [SerializeField]
    private int m_FromValue;
    [SerializeField]
    private int m_ToValue;

    public static NumberChangingAnimation Create(GameObject go)
    {
        // Reuses a component already on the object and adds one only when none exists, so repeated
        // calls on one GameObject share one animator.
        NumberChangingAnimation numberChangingAnimation = go.GetComponent<NumberChangingAnimation>();
        if (numberChangingAnimation == null)
        {
            numberChangingAnimation = go.AddComponent<NumberChangingAnimation>();
        }

        return numberChangingAnimation;
    }

    [SerializeField]
    private float m_AnimationValue = 1.0f;

    public bool UseThousands = true;
    public bool UsePlusMarkPrefix = false;

    private float m_CurrentValue;
    private float m_StepPerSeconds;
    private int m_FinishValue;
    public delegate void CallbackFunction(float value);
    public CallbackFunction ValueChanged;
    private System.Action m_OnFinishedCallback;
    private UILabel m_Label;

    private float m_CachedTextValue = 0.0f;

    private Step m_Step;
    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        m_Label = GetComponent<UILabel>();
    }

    public void RunAnimationWithDuration(float duration, int from, int to, System.Action callback = null)
    {
        m_AnimationType = AnimationType.Duration;

        // The rate covers the whole range in the given time; for example from 0 to 100 over 2
        // seconds gives 50 per second. Equal ends give a rate of 0 without dividing, and
        // UpdateNumber then stops on the first frame.
        float stepPerSeconds = (to == from) ? 0.0f : (to - from) / duration;
        RunAnimation(stepPerSeconds, from, to, callback);
    }

    public void RunAnimationWithPerSeconds(float stepPerSeconds, int from, int to, System.Action callback = null)
    {
        m_AnimationType = AnimationType.PerSeconds;

        // The caller passes a magnitude and the sign comes from the direction; for example a rate
        // of 30 from 100 to 40 becomes -30 per second.
        float tStepPerSeconds = from <= to ? stepPerSeconds :-stepPerSeconds;
        RunAnimation(tStepPerSeconds, from, to, callback);
    }

    private void RunAnimation(float step, int from, int to, System.Action callback = null)
    {
        m_StepPerSeconds = step;
        m_CurrentValue = from;
        m_FinishValue = to;
        m_OnFinishedCallback = callback;
        // The cache is cleared and ModifyText is forced, so the starting value is shown even when
        // it floors to the cached value.
        m_CachedTextValue = 0.0f;
        m_Step = Step.Update;

        ModifyText(true);
    }

    private void StopAnimation()
    {
        m_CurrentValue = m_FinishValue;
        ModifyText(false);

        m_Step = Step.Finish;

        if (m_OnFinishedCallback != null)
        {
            m_OnFinishedCallback();
        }
    }

    /// <summary>
    /// Returns to the Init step, in which Update does nothing until a Run method is called;
    /// ModifyText skips the label when it has not been fetched yet.
    /// </summary>
    private void Reset()
    {
        m_CurrentValue = 0.0f;
        m_CachedTextValue = 0.0f;
        m_StepPerSeconds = 0.0f;
        m_FinishValue = 0;
        m_OnFinishedCallback = null;

        m_Step = Step.Init;
        ModifyText(true);
    }

    private void Update()
    {
        switch (m_Step)
        {
            case Step.Init:
                {
                    break;
                }

            case Step.Update:
                {
                    UpdateNumber();
                    break;
                }

            case Step.Finish:
                {
                    break;
                }
        }
    }

    private void UpdateNumber()
    {
        // Frame-time based, so the count speed does not depend on frame rate; a large frame can
        // jump past the target, which StopAnimation corrects.
        m_CurrentValue += m_StepPerSeconds * Time.deltaTime;
        ModifyText(false);

        // The sign of the rate selects which side of the target ends the run; a rate of 0 counts
        // as rising, so it ends at once whenever the target is at or below the current value.
        if ((0.0f <= m_StepPerSeconds && m_FinishValue <= m_CurrentValue) ||
            (m_StepPerSeconds < 0.0f && m_CurrentValue <= m_FinishValue))
        {
            StopAnimation();
        }
    }

    private void ModifyText(bool isForce = false)
    {
        // Text shows the floored value; for example 49.9 shows 49 and -2.5 shows -3, and the text
        // only changes when this whole number changes.
        float textValue = Mathf.Floor(m_CurrentValue);
        if (isForce || textValue != m_CachedTextValue)
        {
            if (m_Label != null)
            {
                // The plus mark is added to zero as well as to positive values.
                string plusString = (UsePlusMarkPrefix && 0 <= textValue) ? ("+") : (string.Empty);
                string numberString = UseThousands ? (textValue.ToThousandsString()) : (textValue.ToString());

                m_Label.text = plusString + numberString;
            }

            m_CachedTextValue = textValue;

            if (ValueChanged != null)
            {
                ValueChanged(textValue);
            }
        }
    }

    /// <summary>
    /// Replaces any stored finished callback with the given one (null removes it) before jumping to
    /// the target, so the callback passed to the Run method is not called.
    /// </summary>
    public void SkipAnimation(System.Action callback = null)
    {
        m_OnFinishedCallback = callback;
        StopAnimation();
    }
}
