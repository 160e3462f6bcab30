using UnityEngine;
using Torravan;

namespace NorroLin
{
    /// <summary>
    /// 定点カメラの注視点を制御するクラスです
    /// </summary>	
	[ExecuteInEditMode]
	public class FixedTarget : MonoBehaviour {
        
        /// <summary>
        /// These values are only stored here; no behaviour in this component uses them.
        /// </summary>
        public Transform targetTransform;
        public float targetY;
        public float angleX;
        public float angleY;
        public float radius;
		
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	}
}
