using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using MatchPhase = NorroLin.MatchDef.MatchPhase;

namespace NorroLin
{
    /// <summary>
    /// Holds what scene playback needs: the match phase, whether the camera is reversed, the
    /// ordered cut scenes, and a flag for unique object naming.
    /// </summary>
    public class ScenePlayData
    {
		/// <summary>
		/// シーン再生に用いるシーン情報保持クラス
		/// </summary>
		public class CutScene
		{
			public bool isUnique;		// ユニーク名フラグ
			public string sceneName;	// シーン名

			public CutScene() {}

			public CutScene(bool isUnique, string sceneName) 
			{ 
				this.isUnique = isUnique;
				this.sceneName = sceneName;	
			}
		}

		/// <summary>
		/// 再生フェーズ 
		/// </summary>
        public MatchPhase phase;
		/// <summary>
		/// カメラのリバース情報
		/// </summary>
        public bool isReverseCamera;
		/// <summary>
		/// カットシーンリスト
		/// </summary>
		public List<CutScene> cutSceneList = new List<CutScene>();
		/// <summary>
		/// シーン用のゲームオブジェクトの名前ユニークにするかフラグ
		/// </summary>
		public bool isUniquAutoCheck = true;
		
		public ScenePlayData() {}

        /// <summary>
        /// The list is stored by reference, so later changes by the caller show up here; passing
        /// null replaces the default empty list.
        /// </summary>
        public ScenePlayData(MatchPhase phase, bool isReverseCamera, List<CutScene> cutSceneList) 
		{ 
			this.phase = phase;
            this.isReverseCamera = isReverseCamera;
			this.cutSceneList = cutSceneList;
		}
    }

}
