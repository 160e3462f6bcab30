/*
 * Drives a slider and a value label from Current measured against Max. Setting Current or calling
 * Setup sets bUpdate, and while it is set, Update runs CalcSlider.
 */
using UnityEngine;

public class WidgetGaugeBar : MonoBehaviour {
	private const float STAMINA_MIN_RATE = 0.0111f;

	public enum LabelType
	{
		Normal,
		Ratio,
	}
	public UISlider		uiSlider;
	public UILabel 		uiLabelValue;
	public UILabel 		uiLabelTitle;
	public LabelType	labelType;

	int Current_;
	public int Current {
		get
		{
			return Current_;
		}
		set
		{
			// Negative values are ignored and the previous value stays.
			if (value >= 0)
			{
				Current_ = value;
				bUpdate = true;
			}
		}
	}

	public float Min_rate = STAMINA_MIN_RATE;

	public string 	LocalizeValueKey = "Match.Challenge.TrainingSelect.StaminaValue";
	public int		Max = 100;

	bool bUpdate;

	public void Setup (int _current) {
		Current = _current;
		bUpdate = true;
	}

	void Update()
	{
		if (bUpdate)
		{
			CalcSlider();
		}
	}

	public void CalcSlider () {
		if(Max <= 0)
			return;

		if (Current > Max)
			Current = Max;
		// The slider keeps a floor of Min_rate. With Current 50, Max 100 and 0.0111, it shows 0.5
		// × 0.9889 + 0.0111 = 0.50555. Current 0 still shows 0.0111, and Current 100 reaches 1.
		float _rate = (float)Current / (float)Max;
		float _overCutRate = 1.0f - Min_rate;
		float _apllicateRate = _rate * _overCutRate + Min_rate;

		if(uiSlider != null)
		{
			uiSlider.value = _apllicateRate;
		}
		if(uiLabelValue != null)
		{
			switch(labelType)
			{
			case LabelType.Ratio:
				// Ratio shows the percentage from the raw rate, truncated, so 0.505 becomes 50.
				uiLabelValue.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey(LocalizeValueKey,
				                                                                          ((int)(_rate * 100)).ToString());
				break;
			case LabelType.Normal:
			default:
				uiLabelValue.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey(LocalizeValueKey,
				                                                                          Current.ToString());
				break;
			}
		}
	}

	public void SetLabelText (string text) {
		this.uiLabelTitle.text = text;
	}
}
