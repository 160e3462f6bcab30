/*
 * Loads the stadium data prefab once per side and indexes its StadiumData markers so points, areas
 * and tagged objects can be looked up by side. Create adds the component and loads both sides at
 * once; the away copy is turned -180 degrees about the vertical axis. IsInGoal casts a ray down
 * through the ball and checks for the given side's in-goal area.
 */
using UnityEngine;
using Torravan;
using System.Collections.Generic;

namespace NorroLin {
	public class StadiumDataManager : SingletonMono<StadiumDataManager>{
		//位置情報保持
		private Dictionary <int,Dictionary<int,StadiumData>> stadiumData = new Dictionary <int,Dictionary<int,StadiumData>> ();
		//エリア情報保持
		public Dictionary <int,Dictionary<int,StadiumData>> stadiumAreaData = new Dictionary <int,Dictionary<int,StadiumData>> ();

		public Dictionary <int,Dictionary<GameObject,StadiumData>> stadiumDataAll = new Dictionary <int,Dictionary<GameObject,StadiumData>> ();

		public StadiumDataManager (){}
		
		/// <summary>
		/// 生成
		/// </summary>
		/// <param name="go">ゲームオブジェクト</param>
		/// <returns>クラス</returns>
		public static StadiumDataManager Create(GameObject go)
		{
			// 生成することによってクラスを返却
			var stadiumDataManager = go.AddComponent<StadiumDataManager>();
			stadiumDataManager.Init();
			return stadiumDataManager;
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		private void Init()
		{
			LoadStadiumData ();
		}
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		

		/// <summary>
		/// Each call builds fresh dictionaries for its side, keyed by the enum values cast to int.
		/// </summary>
		private void LoadStadiumData(MatchDef.Side side,float angle){
			//スタジアムの位置情報をロードする
			var obj = BundleResource.Load <GameObject>("Prefabs/SceneObject/SceneNorroLin/Stadium/StadiumData.prefab");
			var stadiumDataObj = GameObjectHelper.Instantiate(obj);
			// Appends the side's name so the two copies can be told apart.
			stadiumDataObj.name += side;
			stadiumDataObj.transform.SetParent(gameObject.transform);
			var rot = Quaternion.AngleAxis (angle, Vector3.up);
			stadiumDataObj.transform.rotation = rot;
			stadiumData [(int)side] = new Dictionary <int,StadiumData> ();
			stadiumAreaData [(int)side] = new Dictionary <int,StadiumData> ();
			stadiumDataAll [(int)side] = new Dictionary <GameObject,StadiumData> ();
			// Includes the root if it carries StadiumData; by default only active objects are
			// returned.
			StadiumData[] data = stadiumDataObj.GetComponentsInChildren <StadiumData> ();
			foreach (var item in data) {
				if (item.dataType == StadiumData.DataType.Point) {
					// Markers of the same point or area type overwrite each other, so the last one
					// found wins; line markers appear only in stadiumDataAll.
					stadiumData [(int)side] [(int)item.pointType] = item;
				}
				if (item.dataType == StadiumData.DataType.Area) {
					stadiumAreaData [(int)side] [(int)item.areaType] = item;
				}
				stadiumDataAll [(int)side] [item.gameObject] = item;
			}
		}

		private void LoadStadiumData(){
			//ホーム側の情報をロード
			LoadStadiumData (MatchDef.Side.Home, 0);
			//アウェー側の情報をロード
			LoadStadiumData (MatchDef.Side.Away, -180);
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException if that point type has no marker for
		/// the side.
		/// </summary>
		public Vector3 GetPoint(MatchDef.Side side,StadiumData.PointType pointType){
			return stadiumData [(int)side] [(int)pointType].gameObject.transform.position;
		}
		public Quaternion GetRotation(MatchDef.Side side,StadiumData.PointType pointType){
			return stadiumData [(int)side] [(int)pointType].gameObject.transform.rotation;
		}

		public StadiumData GetArea(MatchDef.Side side,StadiumData.AreaType areaType){
			return stadiumAreaData[(int)side][(int)areaType];
		}

		/// <summary>
		/// Returns null for objects not tagged for this side, which IsInGoal uses to skip unrelated
		/// hits.
		/// </summary>
		public StadiumData GetStadiumData(MatchDef.Side side,GameObject go){
			if (stadiumDataAll [(int)side].ContainsKey (go)) {
				return stadiumDataAll [(int)side] [go];
			}
			return null;
		}

		public bool IsInGoal(MatchDef.Side side){
			// The ray starts 5 units above the ball and is 5 long, so it reaches the ball's own
			// height: ball at y 0.2 casts from 5.2 down to 0.2.
			float RAY_LENGTH = 5;
			//ボールの座標を取得
			Vector3 ballPos = JuegoSceneManager.instance.GetBall().transform.position;
			//距離
			ballPos.y += RAY_LENGTH;
			Vector3 dire = - Vector3.up;

			Ray ray = new Ray(ballPos, dire);
			// RaycastAll returns every hit in no set order, so the loop checks each one.
			RaycastHit[] hitlist = Physics.RaycastAll (ray, RAY_LENGTH);
			
			foreach (RaycastHit hit in hitlist) {
				var stadiumData = StadiumDataManager.instance.GetStadiumData(side, hit.collider.gameObject);
				if (stadiumData == null) {
					continue;
				}
				if (stadiumData.dataType == StadiumData.DataType.Area)
				{
					StadiumData inGoalAreaData = StadiumDataManager.instance.GetArea (side, StadiumData.AreaType.InGoalArea);
					if (stadiumData == inGoalAreaData) {
						return true;
					}
				}
			}
			return false;
		}
	}
}
