/*
 * Each frame, pins this object's local x and/or y to the set values while the matching lock flag
 * is on, leaving z unchanged.
 */
using UnityEngine;

public class NGUIAnchorLock : MonoBehaviour {

	public bool lockX;
	public float xPosition;

	public bool lockY;
	public float yPosition;

	void Update () {
		Vector3 localPosition = gameObject.transform.localPosition;

		bool updateFlag = false;

		if( lockX ) {
			localPosition.x = xPosition;
			updateFlag = true;
		}
		
		if( lockY ) {
			localPosition.y = yPosition;
			updateFlag = true;
		}
		if( updateFlag ) {
			gameObject.transform.localPosition = localPosition;
		}
	}
}
