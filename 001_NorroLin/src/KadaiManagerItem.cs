/*
 * Creates a UI texture showing a kadai manager from a bundled prefab and fills it either at once
 * or when the texture loader calls back. Create instantiates the prefab, attaches this component
 * and passes the Options to Init, which applies scale and depth before loading the texture.
 */
using UnityEngine;

public class KadaiManagerItem : WidgetItem
{
    public enum FaceType
    {
        Normal = 1
    }
    
    public struct Options
    {
        public FOX3api.ConfigKadaiManager configKadaiManager;
        public FaceType faceType;
        public Vector2 scale;
        public int depth;
        public bool isSyncLoadAsset;
    }
    
    public KadaiManagerItem()
    {
    }
    
    public static KadaiManagerItem Create (GameObject parent, Options options)
    {
        var prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/KadaiManagerItem.prefab");
        var obj = NGUITools.AddChild(parent, prefab);
        // The object's name carries the manager's config id.
        obj.name = "KadaiManagerItem" + options.configKadaiManager.id;
        
        KadaiManagerItem manager = obj.AddComponent<KadaiManagerItem>();
        manager.Init(options);
        
        return manager;
    }
    
    public void Init(Options options)
    {
        transform.localScale = options.scale;
        
        // A depth of 0 or less leaves the prefab's depth as is.
        if (options.depth > 0)
        {
            SetDepth(options.depth);
        }
        
        // The face type is passed to the loader as its integer value (Normal is 1).
        SetManager(options.configKadaiManager.id, (int)options.faceType, options.isSyncLoadAsset);
    }
    
    private void SetManager(int id, int faceType, bool isSync)
    {
        UITexture texture = gameObject.GetComponent<UITexture>();
        
        if (isSync)
        {
            texture.mainTexture = Torravan.SingletonMono<PlayerItemTextureLoader>.instance.GetKadaiManagerItemTexture(id, faceType);
        }
        else
        {
            // Asynchronous load. A null texture in the callback leaves the previous mainTexture in
            // place.
            Torravan.SingletonMono<PlayerItemTextureLoader>.instance.GetKadaiManagerItemTexture(id, faceType, (Texture2D singleTexture) => {
                
                if (singleTexture != null)
                {
                    texture.mainTexture = singleTexture;
                }
            });
        }
    }
}
