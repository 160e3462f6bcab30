/*
 * Plays a sweep over the child "Texture". The child "Light" moves top to bottom while the texture
 * fades in, then both run in reverse. The callback given to SetOnAnimationFinished fires when the
 * reverse pass ends.
 */
using UnityEngine;

public class LightingEffect : MonoBehaviour
{

    public float animationDuration = 10.0f;
    private TweenPosition position;
    private TweenAlpha alpha;
    private EventDelegate.Callback callback;

    void Awake()
    {
        GameObject texture = base.gameObject.transform.FindChild("Texture").gameObject;
        UITexture uiTexture = texture.GetComponent<UITexture>();
        // The texture starts invisible and only becomes visible through AnimateLight's alpha
        // tween.
        uiTexture.alpha = 0.0f;
    }

    void Update()
    {

    }

    public void SetTextureSize(Vector2 size)
    {
        UITexture texture = base.gameObject.transform.FindChild("Texture").GetComponent<UITexture>();
        texture.width = (int)size.x;
        texture.height = (int)size.y;
    }

    public GameObject GetTextureGO()
    {
        return base.gameObject.transform.FindChild("Texture").gameObject;
    }


    public void AnimateLight()
    {
        GameObject texture = base.gameObject.transform.FindChild("Texture").gameObject;
        GameObject lighting = base.gameObject.transform.FindChild("Light").gameObject;
        UITexture uiTexture = texture.GetComponent<UITexture>();
        uiTexture.alpha = 0f;

        // The texture is drawn above the existing widgets under this object's parent.
        uiTexture.depth = NGUITools.CalculateNextDepth(base.gameObject.transform.parent.gameObject);

        // The light runs from five texture heights above to five below: for height 100, from y 500
        // to y -500 over animationDuration seconds.
        lighting.transform.localPosition = new
            Vector3(0f, uiTexture.height * 5, lighting.transform.localPosition.z);
        Vector3 targetPosition = new
            Vector3(0f, -uiTexture.height * 5, lighting.transform.localPosition.z);
        position = TweenPosition.Begin(lighting, animationDuration, targetPosition);
        position.SetOnFinished(new EventDelegate.Callback(OnPositionFinished));
        // The fade goes from 0 up to alpha 0.1, so the texture stays faint.
        alpha = TweenAlpha.Begin(texture, animationDuration, 0.1f);
    }

    void OnPositionFinished()
    {
        // The finish handler is swapped to the external callback before reversing. The reverse
        // pass then ends in that callback instead of calling this method again.
        // SetOnAnimationFinished therefore has to be called before the forward pass ends.
        position.SetOnFinished(callback);
        position.PlayReverse();
        alpha.PlayReverse();
    }

    public void SetOnAnimationFinished(EventDelegate.Callback del)
    {
        callback = del;
    }
}
