/*
 * Wraps the step-up button, which shows the next step's coin cost and a localized step label.
 * Create expects the component already on the object, attaches the tap handler, and SetNextStep
 * fills both labels later.
 */
using UnityEngine;
using Torravan;

public class StepUpGachaNextButton : MonoBehaviour {
	[SerializeField]
	private UILabel m_CoinCount;
	private SimpleSpriteButton m_Button;
	
	/// <summary>
	/// Called by the Unity editor on reset; it fills the serialized cost label from the CostLabel
	/// child.
	/// </summary>
	void Reset () {
		Transform t = transform;
		this.m_CoinCount = t.FindChild ("CostLabel").GetComponent<UILabel>();
	}
	
	public static StepUpGachaNextButton Create( GameObject go, SimpleButtonBase.buttonCallBack onTapCallback ) {
		var script = go.GetComponent<StepUpGachaNextButton>();
		script.Init( onTapCallback );
		return script;
	}
	
	private void Init( SimpleButtonBase.buttonCallBack onTapCallback ) {
		m_Button = this.gameObject.GetOrCreate<SimpleSpriteButton>( onTapCallback, null);
		m_Button.SetSendDisableOnClick(true);
	}
	
	public void SetNextStep( int nextStep, int coinCount) {
		m_CoinCount.text = coinCount.ToString();
		m_Button.SetLabel( SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.StepUp.NextButtonText", nextStep.ToString()) );
	}
}
