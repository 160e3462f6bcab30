/*
 * Plays an unlock effect off screen. Create instantiates the prefab, and Init makes a render
 * texture and points the child LockCamera at it so that another widget can display the result.
 * Animate starts the Unlock state and stores a callback that OnFinishedEventTrigger runs.
 */
using UnityEngine;
using System;
using Torravan;

public class KadaiItemUnlockAnimation : MonoBehaviour
{
	const string UnlockStateName = "Unlock";

	[SerializeField]
    private Animator	m_Animator;
    private Action      m_CompleteCallback;

    /// <summary>アンロック演出を描画するためのRenderTexture.</summary>
    public RenderTexture renderTexture;
    
    /// <summary>Create.</summary>
    static public KadaiItemUnlockAnimation Create(GameObject parent, GameObject prefab)
    {
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;

        obj.transform.SetParent(parent.transform);
        // Position is set as a local offset from the parent, and rotation and scale are copied
        // from the prefab so the parent's transform does not change them.
        obj.transform.localPosition = new Vector3(500.0f, 500.0f, 500.0f);
        obj.transform.localRotation = prefab.transform.localRotation;
        obj.transform.localScale = prefab.transform.localScale;

        KadaiItemUnlockAnimation unlockAnimation = obj.GetComponent<KadaiItemUnlockAnimation>();

        unlockAnimation.Init();
        return unlockAnimation;
    }

    void Init()
    {
        // The texture is 512 by 512 pixels with a 24-bit depth buffer; a child named LockCamera
        // must exist.
        renderTexture = new RenderTexture(512, 512, 24);
        renderTexture.name = "UnlockRenderTexture";
        renderTexture.Create();

        GameObject cameraObj = transform.FindChild("LockCamera").gameObject;
        Camera camera = cameraObj.GetComponent<Camera>();
        camera.targetTexture = renderTexture;
    }

	void Reset () 
	{
        Transform transform = base.transform;
		this.m_Animator		= transform.GetComponent<Animator>();
	}
	
	public void Animate(Action callback)
	{
        m_CompleteCallback  = callback;
        // Restarts the state from its beginning on layer 0, even if it is already playing.
        this.m_Animator.Play(UnlockStateName, 0, 0);
	}

    void OnFinishedEventTrigger()
    {
        if( m_CompleteCallback != null )
        {
            m_CompleteCallback();
        }
    }
}
