using UnityEngine;

/// <summary>
/// Countdown on a GameObject. It runs only while enabled; when the time is up and autoDestroy is
/// set, the component removes itself, so references to it read as null.
/// </summary>
public class Timer : MonoBehaviour
{
	private float remainingTime;
	private bool autoDestroy;
	private bool isFinished;

	public static Timer Create(GameObject go, float time, bool autoDestroy)
	{
		if (go == null)
		{
			return null;
		}
		Timer timer = go.AddComponent<Timer>();
		timer.remainingTime = time;
		timer.autoDestroy = autoDestroy;
		timer.isFinished = false;
		return timer;
	}

	private void Update()
	{
		if (isFinished)
		{
			return;
		}
		remainingTime -= Time.deltaTime;
		if (remainingTime <= 0f)
		{
			isFinished = true;
			if (autoDestroy)
			{
				Destroy(this);
			}
		}
	}
}
