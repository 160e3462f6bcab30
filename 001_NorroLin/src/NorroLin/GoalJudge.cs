/*
 * Trigger contact passes the touching collider to OnGoal, which switches the scene to the physical
 * ball when a goal-area collider meets three mode checks.
 */
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class GoalJudge : MonoBehaviour
	{
		public GoalJudge()
		{
		}

		private void OnCollisionEnter(Collision collision)
		{
		}

		private void OnTriggerEnter(Collider collider)
		{
			OnGoal(collider);
		}

		private void OnTriggerStay(Collider collider)
		{
			// Stay repeats the check each physics step while the collider is inside.
			OnGoal(collider);
		}

		private void OnGoal(Collider collider)
		{
			if (collider.name.Equals("InGoalArea") == false)
				return;

			if (JuegoSceneManager.instance.IsExistBall()
					&& MatchWork.instance.playeMode == MatchWork.PlayMode.Edit
					&& JuegoSceneManager.instance.playMode == JuegoSceneManager.PlayMode.ContinuousPlay)
			{
				JuegoSceneManager.instance.ChangePhysicalBall();
			}
		}
	}
}
