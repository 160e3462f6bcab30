// Stand-in for the HockeyApp SDK's Android component (crash reports, beta updates): holds the user id it is given and sends nothing.
using UnityEngine;

public class HockeyAppAndroid : MonoBehaviour
{
	public string userID;
}
