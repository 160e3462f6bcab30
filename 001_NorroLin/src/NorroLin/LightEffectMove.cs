/*
 * Places the object one unit from the given player toward the JuegoCameraManager camera, once at
 * creation and then every frame. Create should be used so that the player transform is set before
 * the first position update.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    /// <summary>
    /// エフェクトの光の粒の仕様
    /// </summary>
    public class LightEffectMove : MonoBehaviour
    {
        Transform playerTrans;

	    public static LightEffectMove Create(GameObject go, Transform playerTrans)
	    {
	        var component = go.AddComponent<LightEffectMove>();
            component.Init(playerTrans);

	        return component;
	    }

	    private void Init(Transform playerTrans)
	    {
	        this.playerTrans = playerTrans;
	        UpdatePosition();
	    }

	    void Update()
	    {
	        UpdatePosition();
	    }

	    private void UpdatePosition()
	    {
	        Camera cameraMain = JuegoCameraManager.instance.GetCamera();
	        
	        // Example: a player at (0,0,0) and a camera at (0,0,-10) put the object at (0,0,-1).
	        Vector3 moveDir = cameraMain.gameObject.transform.position - playerTrans.position;
            moveDir.Normalize();
	        
	        Vector3 lookAtPoint = playerTrans.position + moveDir;
	        gameObject.transform.position = lookAtPoint;
	    }
	}
}
