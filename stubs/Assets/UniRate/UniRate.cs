// Stand-in for the UniRate plugin (rate-this-app prompt): holds its texts; a prompt is only logged, no dialog and no store page open here.
using UnityEngine;

public class UniRate : MonoBehaviour
{
	private static UniRate instance;

	public string messageTitle;
	public string message;
	public string cancelButtonLabel;
	public string remindButtonLabel;
	public string rateButtonLabel;

	public static UniRate Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("UniRateManager").AddComponent<UniRate>();
			}
			return instance;
		}
	}

	public void LogEvent(bool canPromptForRating)
	{
		if (canPromptForRating)
		{
			Debug.Log("UniRate prompt: " + messageTitle + " / " + message);
		}
	}
}
