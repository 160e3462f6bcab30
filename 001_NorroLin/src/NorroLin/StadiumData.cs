/*
 * Tags a stadium object as a point, area or line, with the point or area kind it stands for, and
 * on Awake picks up its BoxCollider.
 */
using UnityEngine;

namespace NorroLin {
	public class StadiumData : MonoBehaviour {
		public enum DataType{
			Point,
			Area,
			Line,
		}
		public enum AreaType{
			PenaltyArea,
			GoalArea,
			InGoalArea,
			GoalMouth,
			CenteringL,
			CenteringR,
		}
		public enum PointType{
			Center,
			CornerR,
			CornerL,
			Goal,
			PenaltyMark,
			CornerArcR,
			CornerArcL,
			GoalKickR,
			GoalKickL,
			PkKeeper,
			KickOffR,
			KickOffL,
		}
		public DataType dataType;
		public AreaType areaType;
		public PointType pointType;
		public BoxCollider boxCollider;
		void Awake(){
			boxCollider = GetComponent<BoxCollider>( );
			if (boxCollider != null) {
				Vector3 size;
				size = boxCollider.size;
				// A box thinner than 0.1 on y is raised to 0.1, so a flat area marker with height
				// 0 still has some thickness.
				if (size.y < 0.1f) {
					size.y = 0.1f;
					boxCollider.size = size;
				}
			}
		}
	}
}
