/*
 * Shows the experience a user gained in a match as a gauge that fills level by level, and raises a
 * level-up dialog when the level changed. Init precomputes one GaugeData segment for each level
 * the gain touches and hides the object. Animate runs the gained-amount counter and chains the
 * segments: each segment's completion starts the next, and OnComplete follows the last. OnComplete
 * either runs the stored callback or shows the dialog whose close runs it. SkipAnimation sets a
 * flag that halts the chain and jumps to the last segment's end values, so Create must run first
 * to fill the segment list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using FOX3api;
using Torravan;

namespace MatchResult
{
  public class UserExp : MonoBehaviour
  {
    /// <summary>
    /// Length passed to every number animation here; a multi-level gain plays one such length per
    /// gauge segment, so its total time grows with the levels crossed.
    /// </summary>
    private const float AnimationDuration = 1.0f;

    /// <summary>
    /// One pass of the gauge within a single level: in-level exp to animate from and to, and the
    /// amount that fills that level's bar.
    /// </summary>
    public struct GaugeData
    {
      public int StartExp;
      public int EndExp;
      public int RequirementExp;
    }

    [SerializeField] private UISlider m_Slider;
    [SerializeField] private UISprite m_Gaugelight;
    [SerializeField] private UILabel m_CurrentExp;
    [SerializeField] private UILabel m_RequirementExp;
    [SerializeField] private UILabel m_RemainingExp;
    [SerializeField] private UILabel m_AcquirementExp;

    /// <summary>
    /// Set by SkipAnimation; every animated path checks it, so pending chain steps return instead
    /// of starting new animations.
    /// </summary>
    private bool m_IsSkip = false;

    /// <summary>
    /// Read by the scene so taps are ignored and its skip sequence waits while the level-up dialog
    /// is open.
    /// </summary>
    public bool IsShowingDialog { get { return m_IsShowingDialog; } }
    private bool m_IsShowingDialog = false;

    private int m_Acquirement;
    private FoxUser m_BeforeUser;
    private FoxUser m_AfterUser;
    private System.Action m_CompleteCallback;
    private List<GaugeData> m_GaugeInformation = new List<GaugeData>();

    /// <summary>
    /// Expects the UserExp component to be on go already, as it is on the prefab; it is fetched,
    /// not added.
    /// </summary>
    public static UserExp Create(GameObject go, int acquirement, FoxUser beforeUser, FoxUser afterUser)
    {
      UserExp _userExp = go.GetComponent<UserExp>();
      _userExp.Init(acquirement, beforeUser, afterUser);
      return _userExp;
    }

    private void Init(int acquirement, FoxUser beforeUser, FoxUser afterUser)
    {
      m_Acquirement = acquirement;
      m_BeforeUser = beforeUser;
      m_AfterUser = afterUser;

      // 現在から取得後の設定
      int _levelDiff = m_AfterUser.level - m_BeforeUser.level;

      // レベル変更なし
      if (_levelDiff == 0)
      {
        // Same level: one segment from the before to the after in-level exp, with the bar measured
        // against that level's requirement.
        GaugeData _gaugeData = new GaugeData();
        _gaugeData.StartExp = SingletonMono<UserProxy>.instance.CalcCurrentExpOnTheLevel(m_BeforeUser.level, m_BeforeUser.experience);
        _gaugeData.EndExp = SingletonMono<UserProxy>.instance.CalcCurrentExpOnTheLevel(m_AfterUser.level, m_AfterUser.experience);
        _gaugeData.RequirementExp = SingletonMono<UserProxy>.instance.CalcRequirementExp(m_AfterUser.level);
        m_GaugeInformation.Add(_gaugeData);
      }
      else
      {
        // Builds _levelDiff + 1 segments; e.g. level 5 to 7 gives three: level 5 from its current
        // exp to full, level 6 from 0 to full, level 7 from 0 to the after-user's in-level exp.
        for (int i = 0; i <= _levelDiff; i++)
        {
          int _requirementExp = SingletonMono<UserProxy>.instance.CalcRequirementExp(m_BeforeUser.level + i);
          GaugeData _gaugeData = new GaugeData();
          _gaugeData.RequirementExp = _requirementExp;

          // The first segment starts where the bar stood before the match and fills it.
          if (i == 0)
          {
            _gaugeData.StartExp = SingletonMono<UserProxy>.instance.CalcCurrentExpOnTheLevel(m_BeforeUser.level + i, m_BeforeUser.experience);
            _gaugeData.EndExp = _requirementExp;
          }
          else if (i == _levelDiff)
          {
            // The final segment starts from an empty bar and stops at the after-user's exp within
            // the new level.
            _gaugeData.StartExp = 0;
            _gaugeData.EndExp = SingletonMono<UserProxy>.instance.CalcCurrentExpOnTheLevel(m_AfterUser.level, m_AfterUser.experience);
          }
          else
          {
            _gaugeData.StartExp = 0;
            _gaugeData.EndExp = _requirementExp;
          }

          m_GaugeInformation.Add(_gaugeData);
        }
      }

      // Stays hidden until Animate or SkipAnimation activates it.
      gameObject.SetActive(false);
    }

    // 再利用
    private void Reset()
    {
      // Unity calls Reset in the editor when the component is added or reset; it rebinds the
      // serialized fields by fixed child names, so renaming a child in the prefab breaks it.
      Transform _transform = transform;

      // ゲージ
      Transform _gauge = _transform.FindChild("Gauge");
      m_Slider = _gauge.FindChild("Slider").GetComponent<UISlider>();
      m_Gaugelight = m_Slider.thumb.FindChild("Gaugelight").GetComponent<UISprite>();

      Transform _number = _gauge.FindChild("Number");
      m_CurrentExp = _number.FindChild("Current").GetComponent<UILabel>();
      m_RequirementExp = _number.FindChild("Requirement").GetComponent<UILabel>();

      // 残り獲得数
      Transform _remaining = _transform.FindChild("Remaining");
      m_RemainingExp = _remaining.FindChild("Exp").GetComponent<UILabel>();

      // 経験値獲得量
      Transform _acquirement = _transform.FindChild("Acquirement");
      m_AcquirementExp = _acquirement.FindChild("Exp").GetComponent<UILabel>();
    }


    // アニメーション再生
    public void Animate(System.Action completeCallback)
    {
      // After a skip this returns before storing completeCallback, so the skip path finishes
      // through OnComplete with whatever callback was stored earlier.
      if (m_IsSkip)
      {
        return;
      }
      m_CompleteCallback = completeCallback;
      gameObject.SetActive(true);

      SetAcquirementExp(m_Acquirement);

      // Starts the chain at segment 0; OnComplete runs only after the last segment's animation
      // completes.
      AnimateExpGaugeHandler(m_GaugeInformation, 0, OnComplete);
    }

    /// <summary>
    /// animated counts the label from 0 up to the amount with a plus prefix; otherwise any counter
    /// component is removed and the final text is written at once.
    /// </summary>
    private void SetAcquirementExp(int acquirement, bool animated = true)
    {
      if (animated)
      {
        if (m_IsSkip)
        {
          return;
        }
        NumberChangingAnimation _numberAnimation = NumberChangingAnimation.Create(m_AcquirementExp.gameObject);
        _numberAnimation.UseThousands = true;
        _numberAnimation.UsePlusMarkPrefix = true;
        _numberAnimation.RunAnimationWithDuration(AnimationDuration, 0, acquirement);
      }
      else
      {
        NumberChangingAnimation _animation = m_AcquirementExp.GetComponent<NumberChangingAnimation>();
        if (_animation != null)
        {
          // Removed at once, within this call, before the final text below is written.
          DestroyImmediate(_animation);
        }
        var _sign = acquirement < 0 ? "-" : "+";
        m_AcquirementExp.text = _sign + acquirement.ToThousandsString();
      }
    }

    // ゲージをアニメーションDurationでAnimate
    private void AnimateExpGaugeHandler(List<GaugeData> gaugeData, int index, System.Action onFinishedCallback)
    {
      if (m_IsSkip)
      {
        return;
      }
      // Recursion through callbacks: each non-last segment's completion calls back with index + 1,
      // and only the last one gets onFinishedCallback; with three segments the order is 0, 1, 2,
      // then onFinishedCallback.
      if ((gaugeData.Count - 1) == index)
      {
        SetExpGauge(gaugeData[index], onFinishedCallback);
      }
      else
      {
        SetExpGauge(gaugeData[index], () =>
            {
              AnimateExpGaugeHandler(gaugeData, index + 1, onFinishedCallback);
            });
      }
    }

    /// <summary>
    /// With a callback the value label, bar and remaining count animate from StartExp to EndExp;
    /// without one, as on the skip path, they jump straight to EndExp. The requirement label is set
    /// in both cases.
    /// </summary>
    private void SetExpGauge(GaugeData data, System.Action completeCallback = null)
    {
      if (completeCallback != null)
      {
        if (m_IsSkip)
        {
          return;
        }
        NumberChangingAnimation animation = NumberChangingAnimation.Create(m_CurrentExp.gameObject);
        animation.UseThousands = true;
        // Runs on each counter step; e.g. value 300 against a requirement of 1,000 sets the bar to
        // 0.3 and the remaining count to 700.
        animation.ValueChanged = (value) =>
        {
          var _current = (int)value;
          // ゲージ    
          SetSlider(_current, data.RequirementExp);
          // 残り経験値
          SetRemainingExp(data.RequirementExp - _current);
        };
        animation.RunAnimationWithDuration(AnimationDuration, data.StartExp, data.EndExp, completeCallback);
      }
      else
      {
        NumberChangingAnimation _animation = m_CurrentExp.GetComponent<NumberChangingAnimation>();
        if (_animation != null)
        {
          DestroyImmediate(_animation);
        }
        m_CurrentExp.text = data.EndExp.ToThousandsString();
        SetSlider(data.EndExp, data.RequirementExp);
        SetRemainingExp(data.RequirementExp - data.EndExp);
      }

      // 必要経験値
      SetRequirementExp(data.RequirementExp);
    }

    /// <summary>
    /// Reached from the end of the gauge chain or from the skip coroutine; with a level change the
    /// callback waits until the dialog closes.
    /// </summary>
    private void OnComplete()
    {
      // レベル変更なしか?
      if (m_BeforeUser.level == m_AfterUser.level)
      {
        // 変更なしなら完了へ...
        if (m_CompleteCallback != null)
        {
          m_CompleteCallback();
        }
        return;
      }

      // レベルアップダイアログ出して、OnCompleteCallbackを実行する
      ShowLevelUpDialog(m_BeforeUser.status.stamina.maxValue, m_AfterUser.status.stamina.maxValue, m_CompleteCallback);
    }

    private void SetRequirementExp(int value)
    {
      m_RequirementExp.text = value.ToThousandsString();
    }

    private void SetSlider(int current, int requirement)
    {
      float _value = (float)current / (float)requirement;
      SetSliderValue(_value);
      SetGaugeLight(_value);
    }

    /// <summary>
    /// スライダーゲージのみセットで使うこともあるので共通化
    /// </summary>
    private void SetSliderValue(float value)
    {
      m_Slider.value = value;
    }

    /// <summary>
    /// Gaugelightの設定
    /// </summary>
    private void SetGaugeLight(float value)
    {
      // Light is hidden below 0.001, so an empty bar shows no glow; e.g. 0.0005 hides it, 0.3
      // shows it.
      bool _bigZero = 0.001f > value ? false : true;
      m_Gaugelight.gameObject.SetActive(_bigZero);
    }

    private void SetRemainingExp(int value)
    {
      m_RemainingExp.text = value.ToThousandsString();
    }

    /// <summary>
    /// レベルアップダイアログを表示
    /// </summary>
    /// <param name="fromStamina"></param>
    /// <param name="toStamina"></param>
    private void ShowLevelUpDialog(int fromStamina, int toStamina, System.Action callback)
    {
      // Guard so a second OnComplete, such as a skip during normal play, does not open a second
      // dialog.
      if (m_IsShowingDialog == false)
      {
        m_IsShowingDialog = true;
        DialogOk.InitParam _initParam = DialogOk.InitParam.Create(
            DialogBase.InitParam.defaultSize,
            SingletonMono<LocalizationProxy>.instance.GetKey("Common.LevelUp"),
            SingletonMono<LocalizationProxy>.instance.GetKey("Match.Dialog.LevelUp", fromStamina.ToString(), toStamina.ToString()),
            p =>
            {
              // The flag is cleared only inside the close callback, so IsShowingDialog stays true
              // until the dialog has finished closing and the callback runs right after.
              DialogBase.currentDialog.Close(p2 =>
              {
                m_IsShowingDialog = false;
                if (callback != null) callback();
              });
            });
        DialogOk.Create(gameObject, _initParam);
      }
    }

    /// <summary>
    /// Activates the object, which Init left inactive, because Unity cannot start a coroutine on an
    /// inactive object.
    /// </summary>
    public void SkipAnimation()
    {
      m_IsSkip = true;
      gameObject.SetActive(true);
      StartCoroutine(SkipAnimationCoroutine());
    }

    private IEnumerator SkipAnimationCoroutine()
    {
      // 1フレームごとに実行されるので、1フレーム待つことで全てのAWAKE等が実行される
      yield return new WaitForEndOfFrame();

      // Jumps to final values: the gained amount as plain text, and the gauge at the last
      // segment's end.
      SetAcquirementExp(m_Acquirement, false);

      int lastIndex = m_GaugeInformation.Count - 1;
      SetExpGauge(m_GaugeInformation[lastIndex]);

      // OnComplete still shows the level-up dialog when the level changed, so skipping does not
      // hide it.
      OnComplete();
    }
  }
}
