/*
 * Locks each drag to one axis. The first nonzero move while movement is Unrestricted picks the
 * dominant axis, and that axis holds until the view stops moving and resets to Unrestricted.
 */
using UnityEngine;

public class TournamentScrollView : UIScrollView 
{
    TournamentScrollView()
    {
        onDragStarted = OnDragStartedHandler; 
        onStoppedMoving = OnStoppedMovingHandler;
    }
	
    private void OnDragStartedHandler()
    {
        Debug.Log("OnDragStartedHandler!!!");
    }

    private void OnStoppedMovingHandler()
    {
        Debug.Log("OnStoppedMovingHandler!!!");

        movement = Movement.Unrestricted;
    }

    public override void MoveRelative(Vector3 relative)
    {
        Debug.Log("MoveRelative");

        var moveRelative = relative;

        if (movement == Movement.Unrestricted)
        {
            // ドラッグした方向が判断できないので直で入れるう
            if ((relative.x != 0) || (relative.y != 0))
            {
                // The larger vertical component wins: (3, -5) becomes (0, -5) and locks Vertical.
                // A tie such as (4, 4) locks Horizontal.
                if (Mathf.Abs(relative.x) < Mathf.Abs(relative.y))
                {
                    moveRelative.x = 0;

                    movement = Movement.Vertical;
                }
                else
                {
                    moveRelative.y = 0;

                    movement = Movement.Horizontal;
                }
            }
        }

        base.MoveRelative(moveRelative);
    }
}
