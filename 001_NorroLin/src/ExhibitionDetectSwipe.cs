/*
 * OnSwipe logs each swipe and sets isSwipe only for Left or Right. Update clears isSwipe before
 * base.Update, so the flag stays true until the next Update.
 */
using UnityEngine;
using Torravan;

public class ExhibitionDetectSwipe : NGUIDetectSwipe {

	public bool isSwipe;

	public override void Update()
	{
		isSwipe = false;
		base.Update();
	}

	protected override void OnStartSwipe(){}
	protected override void OnCancelSwipe(){}
	protected override void OnSwipe( Direction dir, Vector3 delta)
	{	
		DebugUtils.Log("ExhibitionDetectSwipe swipe:"+dir+" "+delta.x+" "+delta.y);
		switch( dir ){
		case NGUIDetectSwipe.Direction.Left:
		case NGUIDetectSwipe.Direction.Right:
			isSwipe = true;
			break;
		}
	}

	protected override void OnMove(Vector3 delta){}
}
