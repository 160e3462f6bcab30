using UnityEngine;
using Torravan;

namespace NorroLin
{
    //定点カメラの情報を保持している
    [RequireComponent(typeof(Camera))]
	public class FixedCameraInfo :MonoBehaviour {
        /// <summary>
        /// Holds only the name that identifies this fixed camera.
        /// </summary>
        public string 		cameraName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	}
}
