using UnityEngine;
using Torravan;

/// <summary>
/// オプションのトグルボタン制御ウィジェット
/// </summary>
public class OptionToggleButton : MonoBehaviour
{
  /// <summary>
  /// 変更通知デリゲート
  /// </summary>
  public delegate void OnChangedDelegate(bool value);

  /// <summary>
  /// 値
  /// </summary>
  private bool _value;
  /// <summary>
  /// Assigning through the property fires the callback only on a real change. Init writes the field
  /// directly, so the initial value never notifies.
  /// </summary>
  public bool value { get { return _value; } set { SetValue(value); } }

  /// <summary>
  /// 変更通知コールバック
  /// </summary>
  private OnChangedDelegate callback;

  /// <summary>
  /// ON/OFF ゲームオブジェクト
  /// </summary>
  private GameObject goOn;
  private GameObject goOff;


  /// <summary>
  /// セットアップ
  /// </summary>
  public static void Setup(GameObject gameObject, OnChangedDelegate callback, bool initialValue)
  {
    OptionToggleButton component = gameObject.GetComponent<OptionToggleButton>();
    component.Init(initialValue, callback);
  }

  /// <summary>
  /// 初期化
  /// </summary>
  private void Init(bool initialValue, OnChangedDelegate callback)
  {
    // Callback
    this.callback = callback;

    // GameObject
    Transform t = this.gameObject.transform;
    // The button prefab must have children named "On" and "Off", or this throws.
    goOn = t.FindChild("On").gameObject;
    goOff = t.FindChild("Off").gameObject;

    // Button Setup
    SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.gameObject, OnClick, null);

    // Value & Display
    _value = initialValue;
    SetDisplay();
  }

  /// <summary>
  /// クリック時のコールバック
  /// </summary>
  private void OnClick(object param)
  {
    value = !value;
  }

  /// <summary>
  /// 値の設定
  /// </summary>
  private void SetValue(bool value)
  {
    // Setting the current value again does nothing: the display isn't refreshed and no callback
    // fires.
    if (this._value != value)
    {
      this._value = value;
      SetDisplay();
      if (callback != null)
      {
        callback(value);
      }
    }
  }

  /// <summary>
  /// 表示の設定
  /// </summary>
  private void SetDisplay()
  {
    if (_value)
    {
      goOn.SetActive(true);
      goOff.SetActive(false);
    }
    else
    {
      goOn.SetActive(false);
      goOff.SetActive(true);
    }
  }
}
