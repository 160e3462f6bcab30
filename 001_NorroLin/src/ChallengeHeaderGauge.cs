/*
 * Fills a challenge header with a player's power and experience gauges, accident rate, ball and
 * ticket counts, and icons, all read from one InitParam stored by Setup or Resetup. Each public
 * setter writes its new value back into that stored object before redrawing, so one of those two
 * calls must come first. Setup also builds the player and kadai icons; Resetup redraws everything
 * else and leaves any existing icons in place. The accident rate picks both the backing colour and
 * the pulse mode of the attached blink component.
 */
using UnityEngine;
using Torravan;

public class ChallengeHeaderGauge : MonoBehaviour
{
	/// <summary>
	/// Kept by reference, so the setters below also change the caller's object.
	/// </summary>
	public class InitParam {
		public FOX3api.Player player;
		public int maxPower;
		public int nowPower;
		public int accidentRatio;

		public int ballNum;
		public int ticketNum;
		
		public int limitXp;
		public int xp;
		public KadaiProxy.PlayerKadai playerKadai;

		public DispMode dispMode = DispMode.No3DScene;
	};

	public enum DispMode {
		No3DScene,
		In3DScene,
	}

	const int accidentThresholdOrange = 25;
	const int accidentThresholdRed = 50;

	[SerializeField]
	private WidgetGaugeBar powerGaugeBar;
	[SerializeField]
	private WidgetGaugeBar expGaugeBar;
	[SerializeField]
	private UILabel accidentLabel;
	[SerializeField]
	private UIWidget accidentBack;
	[SerializeField]
	private ChallengeHeaderAccidentBlink accidentBlink;
	[SerializeField]
	private UILabel ballLabel;
	[SerializeField]
	private UILabel ticketLabel;
	[SerializeField]
	private UILabel remainExpLabel;			// ※ 説明:(ゲージマイナス"XP")
	[SerializeField]
	private UILabel nowPowerLabel;
	[SerializeField]
	private UILabel maxPowerLabel;
	[SerializeField]
	private GameObject playerIconObj;
	[SerializeField]
	private GameObject kadaiIconObj;
	[SerializeField]
	private GameObject[] challenge3DSceneDispObjs;
	[SerializeField]
	private GameObject[] challenge3DSceneNoDispObjs;

	[SerializeField]
	private Color accidentColGreen = new Color(0f, 0.8f, 1f, 1f);				// 00ccff (16進数)
	[SerializeField]
	private Color accidentColOrange = new Color(1f, 0.6117647f, 0f, 1f);			// ff9c00 (16進数)
	[SerializeField]
	private Color accidentColRed = new Color(0.92941177f, 0f, 0f, 1f);			// ed0000 (16進数)

	private InitParam initParam = null;

	public void Setup(InitParam _initParam)
	{
		initParam = _initParam;

		ApplyDispMode();
		UpdatePower();
		UpdateExp();
		SetAccident(initParam.accidentRatio);
		SetBallNum(initParam.ballNum);
		SetTicketNum(initParam.ticketNum);

		SetupPlayerIcon();
		SetupKadaiIcon();
	}

	/// <summary>
	/// Skips the icon creation done in Setup, so it fits refreshing the values of a header whose
	/// icons are already built.
	/// </summary>
	public void Resetup(InitParam _initParam)
	{
		initParam = _initParam;
		ApplyDispMode();
		UpdatePower();
		UpdateExp();
		SetAccident(initParam.accidentRatio);
		SetBallNum(initParam.ballNum);
		SetTicketNum(initParam.ticketNum);
	}

	/// <summary>
	/// Only non-null array entries are toggled, but both arrays themselves must be assigned.
	/// </summary>
	private void ApplyDispMode()
	{
		switch (initParam.dispMode) {
		case DispMode.No3DScene:
			for (int i = 0; i < challenge3DSceneDispObjs.Length; i++) {
				if (challenge3DSceneDispObjs[i] != null) {
					challenge3DSceneDispObjs[i].SetActive(false);
				}
			}
			for (int i = 0; i < challenge3DSceneNoDispObjs.Length; i++) {
				if (challenge3DSceneNoDispObjs[i] != null) {
					challenge3DSceneNoDispObjs[i].SetActive(true);
				}
			}
			break;
		case DispMode.In3DScene:
			for (int i = 0; i < challenge3DSceneDispObjs.Length; i++) {
				if (challenge3DSceneDispObjs[i] != null) {
					challenge3DSceneDispObjs[i].SetActive(true);
				}
			}
			for (int i = 0; i < challenge3DSceneNoDispObjs.Length; i++) {
				if (challenge3DSceneNoDispObjs[i] != null) {
					challenge3DSceneNoDispObjs[i].SetActive(false);
				}
			}
			break;
		}
	}

	public void SetPower(int power)
	{
		initParam.nowPower = power;
		UpdatePower();
	}

	public void SetExp(int xp, int limitXp)
	{
		initParam.limitXp = limitXp;
		initParam.xp = xp;
		UpdateExp();
	}

	private void UpdatePower()
	{
		// Max is assigned before the current value is passed to the bar. The labels show the raw
		// numbers as they are.
		powerGaugeBar.Max = initParam.maxPower;
		powerGaugeBar.Setup(initParam.nowPower);
		
		nowPowerLabel.text = initParam.nowPower.ToString();
		maxPowerLabel.text = initParam.maxPower.ToString();
	}

	private void UpdateExp()
	{
		expGaugeBar.Max = initParam.limitXp;
		expGaugeBar.Setup(initParam.xp);

		// Clamped so an overfull bar shows nothing remaining: limitXp 100 and xp 120 give -20,
		// which is shown as 0.
		int remainExp = initParam.limitXp - initParam.xp;
		if (remainExp < 0) {
			remainExp = 0;
		}
		remainExpLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Header.Exp", remainExp.ToString());
	}

	public void SetAccident(int per)
	{
		initParam.accidentRatio = per;
		accidentLabel.text = initParam.accidentRatio.ToString();
		// The thresholds are inclusive. 50 and above gives red with the 0.5 s pulse, and 25 to 49
		// gives orange with the 1.5 s pulse. Anything lower, zero and negatives included, gives
		// green with the 3 s pulse.
		if (per >= accidentThresholdRed) {
			accidentBack.color = accidentColRed;
			accidentBlink.Setup(ChallengeHeaderAccidentBlink.BlinkMode.Type3);
		} else if (per >= accidentThresholdOrange) {
			accidentBack.color = accidentColOrange;
			accidentBlink.Setup(ChallengeHeaderAccidentBlink.BlinkMode.Type2);
		} else {
			accidentBack.color = accidentColGreen;
			accidentBlink.Setup(ChallengeHeaderAccidentBlink.BlinkMode.Type1);
		}
	}

	public void SetBallNum(int num)
	{
		initParam.ballNum = num;
		ballLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.ItemValue", initParam.ballNum.ToString());
	}

	public void SetTicketNum(int num)
	{
		initParam.ticketNum = num;
		ticketLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.TicketValue", initParam.ticketNum.ToString());
	}

	// 課題アイコン表示
	private void SetupKadaiIcon()
	{
		// The kadai icon is depth-adjusted relative to its host only when the host carries a
		// UIWidget.
		KadaiItem kadaiItem = KadaiItem.Create(kadaiIconObj, initParam.playerKadai, false, false);
		UIWidget widget = kadaiIconObj.GetComponent<UIWidget>();
		if (widget != null) {
			kadaiItem.AdjustDepth(widget.depth);
		}
	}

	// プレイヤーアイコン表示
	private void SetupPlayerIcon()
	{
		// Placed at the host's origin with tapping turned off, so the icon is display-only.
		PlayerItem playerItem = PlayerItem.Create(playerIconObj, initParam.player, null);
		playerItem.transform.localPosition = new Vector3(0f, 0f, 0f);
		playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);
		playerItem.Position = 0;

		UIWidget widget = playerIconObj.GetComponent<UIWidget>();
		if (widget != null) {
		}

		// ゲージの下にあるBoxColliderの無効化
		BoxCollider[] boxColliders = playerIconObj.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider collider in boxColliders) {
			collider.enabled = false;
		}
	}
}
