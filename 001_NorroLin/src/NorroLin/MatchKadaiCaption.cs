/*
 * Drives an NGUI caption with a progress part and an invoke part that follows a world target on
 * screen. Create adds the prefab under a parent and runs Init, which stores camera and target and
 * hides both parts. ShowInvokeCaption fills label, arrow and points in a colour picked by team and
 * sign, plays the tweens and schedules destruction. LateUpdate repositions it each frame.
 */
using UnityEngine;
using TeamSide = NorroLin.MatchDef.TeamSide;
using FOX3api;

namespace NorroLin {
/// <summary>
/// マッチ中のアイコンキャプションスクリプト
/// </summary>
public class MatchKadaiCaption : MonoBehaviour
{
    [SerializeField, Header("進捗のみ")]
    private Transform m_Progress;
    
    [SerializeField, Header("発動のみ")]
    private Transform m_Invoke;

    // capltion colors
    [SerializeField, Header("自軍")]
    private Color UserUpColor;
    [SerializeField]
    private Color UserDownColor;
    [SerializeField, Header("敵軍")]
    private Color OpponentUpColor;
    [SerializeField]
    private Color OpponentDownColor;

    [SerializeField]
    private float TweenDistance;

    [SerializeField]
    private TweenPosition m_TweenPosition;

    [SerializeField]
    private TweenAlpha m_TweenAlpha;
    
    [SerializeField]
    private UILabel m_KadaiType;

    [SerializeField]
    private UISprite m_Arrow;

    [SerializeField]
    private UISprite m_ArrowOutline;

    [SerializeField]
    private UILabel m_Points;

    private Camera m_Camera;
    
    private Transform m_TargetTransform;

    public static MatchKadaiCaption Create( GameObject parent, GameObject prefab, Camera camera = null, Transform captionRoot = null )
    {
        var obj = NGUITools.AddChild( parent, prefab );
        var captionScript = obj.GetComponent<MatchKadaiCaption>();
        captionScript.Init( camera, captionRoot );
        
        return captionScript;
    }

    /// <summary>
    /// Both parts start hidden, so nothing shows until one of the Show methods runs.
    /// </summary>
    void Init( Camera camera, Transform captionRoot )
    {
        m_Camera = camera;
        m_TargetTransform = captionRoot;

        m_Progress.gameObject.SetActive(false);
        m_Invoke.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills default colours and a distance of 40, and finds children by name: Progress and Invoke,
    /// with KadaiType, Arrow (holding Arrow and Outline) and Points under Invoke.
    /// </summary>
    void Reset()
    {
        UserUpColor     = new Color32( 178, 250, 255, 255 );
        UserDownColor   = new Color32( 102, 204, 255, 255 );
        OpponentUpColor = new Color32( 255, 216, 235, 255 );
        OpponentDownColor = new Color32( 255, 124, 172, 255 );
        TweenDistance = 40;
        var tr = transform;
        m_Progress = tr.FindChild( "Progress" );
        m_Invoke = tr.FindChild( "Invoke" );
        m_KadaiType = m_Invoke.FindChild( "KadaiType" ).GetComponent<UILabel>();

        var arrowTr = m_Invoke.FindChild( "Arrow" );
        m_Arrow = arrowTr.FindChild( "Arrow" ).GetComponent<UISprite>();
        m_ArrowOutline = arrowTr.FindChild( "Outline" ).GetComponent<UISprite>();

        m_Points = m_Invoke.FindChild( "Points" ).GetComponent<UILabel>();
        m_TweenPosition = m_Invoke.GetComponent<TweenPosition>();
        m_TweenAlpha = m_Invoke.GetComponent<TweenAlpha>();
    }

    public void ShowProgressCaption()
    {
        m_Progress.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only TeamSide.Player gets the user colours; any other side gets the opponent colours.
    /// </summary>
    Color GetColor( TeamSide targetPlayerSide, bool isPositive )
    {
        if( targetPlayerSide == TeamSide.Player )
        {
            return isPositive ? this.UserUpColor : this.UserDownColor;
        }
        else
        {
            return isPositive ? this.OpponentUpColor : this.OpponentDownColor;
        }
    }

    public void ShowInvokeCaption( TeamSide targetPlayerSide, string type, ConfigPlayerParameterRarity parameter, float lifeTime )
    {
        m_Invoke.gameObject.SetActive(true);
        // A reward of zero counts as positive, so it shows the up colour and an unflipped arrow.
        bool isPositive = 0 <= parameter.reward;
        var color = this.GetColor( targetPlayerSide, isPositive );

        m_KadaiType.text = type;
        m_KadaiType.color = color;

        m_Arrow.color = color;

        var flip = isPositive ? UIBasicSprite.Flip.Nothing : UIBasicSprite.Flip.Vertically;
        m_Arrow.flip = flip;
        m_ArrowOutline.flip = flip;

        // Example: a reward of -15 of type Rate shows "15%" with a flipped arrow in the down
        // colour.
        var percentMark = ( parameter.rewardType == ConfigPlayerParameterValueType.Rate ) ? "%" : string.Empty;
        m_Points.text = Mathf.Abs( parameter.reward ).ToString() + percentMark;
        m_Points.color = color;

        // Places the caption on the target before the tweens start moving the invoke part.
        UpdatePosition();

        // Positive rewards rise from 0 to TweenDistance; negative ones fall from TweenDistance to
        // 0, e.g. 40 to 0 with the defaults.
        m_TweenPosition.from = new Vector3( 0, isPositive ? 0 : TweenDistance, 0 );
        m_TweenPosition.to = new Vector3( 0, isPositive ? TweenDistance : 0, 0 );
        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();

        // The object is removed lifeTime seconds later, whether or not the tweens have ended.
        GameObject.Destroy( this.gameObject, lifeTime );
    }

    /// <summary>
    /// With no camera or no target the caption keeps whatever position it already had.
    /// </summary>
    void UpdatePosition()
    {
        if( null != this.m_Camera && null != m_TargetTransform )
        {
            this.transform.localPosition = NGUIUtil.WorldToScreenPoint( m_Camera, m_TargetTransform.position );
        }
    }

    void LateUpdate()
    {
        UpdatePosition();
    }
}

}
