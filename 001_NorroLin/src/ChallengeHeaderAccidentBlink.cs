/*
 * Drives the pulsing alpha of one accident-warning sprite. Setup chooses the colour and repeat
 * period for a mode and restarts the pulse. Update then counts that period down each frame and
 * ramps the alpha up and back down inside it. Both methods share the counters below, so Setup has
 * to run before the pulse means anything.
 */
using UnityEngine;

public class ChallengeHeaderAccidentBlink : MonoBehaviour
{
	/// <summary>
	/// Frame time is capped at this value, so a long hitch moves the pulse on by at most one
	/// thirtieth of a second.
	/// </summary>
	private const float LIMIT_DELTA = 1f / 30f;
	
	public enum BlinkMode
	{
		None,
		Type1,
		Type2,
		Type3,
	}
	
	enum AlphaDir
	{
		None,
		Up,
		Down,
	}

	[SerializeField]
	private UISprite accidentBlink;
	[SerializeField]
	private Color blinkCol1 = new Color(0f, 0.8f, 1f, 0f);				// 00ccff (16進数)
	[SerializeField]
	private Color blinkCol2 = new Color(1f, 0.6117647f, 0f, 0f);			// ff9c00 (16進数)
	[SerializeField]
	private Color blinkCol3 = new Color(0.92941177f, 0f, 0f, 0f);			// ed0000 (16進数)
	[SerializeField]
	private float BlinkAlphaMax = 0.6f;
	[SerializeField]
	private float BlinkTime1 = 3f;				// 点滅１の周期(秒)
	[SerializeField]
	private float BlinkTime2 = 1.5f;			// 点滅２の周期(秒)
	[SerializeField]
	private float BlinkTime3 = 0.5f;			// 点滅３の周期(秒)
	[SerializeField]
	private float BlinkSec = 0.5f;				// 点滅する時間(秒)

	/// <summary>
	/// Alpha units per second, set to 1 / BlinkSec in Setup. With BlinkSec 0.5 it is 2, so each
	/// ramp takes half a second. If BlinkSec is not positive, the previous value is kept.
	/// </summary>
	private float BlinkSpeed = 1f;

	private float counter = 0f;
	private float org_counter = 0f;
	private float alphaCounter = 0f;
	private AlphaDir alphaDir = AlphaDir.Up;
	private BlinkMode blinkMode = BlinkMode.None;

	public void Setup(BlinkMode _blinkMode)
	{
		blinkMode = _blinkMode;
		switch (blinkMode) {
		case BlinkMode.None:	// 点滅しない
			accidentBlink.gameObject.SetActive(false);
			break;
		case BlinkMode.Type1:
			alphaDir = AlphaDir.Up;
			alphaCounter = 0f;
			org_counter = counter = BlinkTime1;
			accidentBlink.color = blinkCol1;
			accidentBlink.gameObject.SetActive(true);
			break;
		case BlinkMode.Type2:
			alphaDir = AlphaDir.Up;
			alphaCounter = 0f;
			org_counter = counter = BlinkTime2;
			accidentBlink.color = blinkCol2;
			accidentBlink.gameObject.SetActive(true);
			break;
		case BlinkMode.Type3:
			alphaDir = AlphaDir.Up;
			alphaCounter = 0f;
			org_counter = counter = BlinkTime3;
			accidentBlink.color = blinkCol3;
			accidentBlink.gameObject.SetActive(true);
			break;
		}

		if (BlinkSec > 0f) {
			BlinkSpeed = 1f / BlinkSec;
		}
	}

	private void Update()
	{
		float delta = Time.deltaTime;
		if (delta > LIMIT_DELTA) {
			delta = LIMIT_DELTA;
		}

		// Type1 trace: the period is 3 s, so alpha rises for 0.5 s to 0.6 and falls for 0.5 s. It
		// then stays at zero for about 2 s, until counter drops below zero and the pulse restarts
		// upward.
		counter -= delta;
		if (counter < 0) {
			counter = org_counter;
			alphaDir = AlphaDir.Up;
		}

		switch (alphaDir) {
		case AlphaDir.None:
			break;
		case AlphaDir.Up:
			alphaCounter += delta * BlinkSpeed;
			if (alphaCounter >= 1f) {
				alphaCounter = 1f;
				alphaDir = AlphaDir.Down;
			}
			accidentBlink.alpha = alphaCounter * BlinkAlphaMax;
			break;
		case AlphaDir.Down:
			alphaCounter -= delta * BlinkSpeed;
			if (alphaCounter <= 0f) {
				alphaCounter = 0f;
				alphaDir = AlphaDir.None;
			}
			accidentBlink.alpha = alphaCounter * BlinkAlphaMax;
			break;
		}
	}
}
