/*
 * A tab button made of a "Texture" sprite and a "Label". Awake sets the default sprite. Start
 * applies the size, text, colour and panel depth, then registers a release trigger on the sprite.
 * Each release passes the GameObject name and tabIndex to the registered callback. SetEnabled
 * chooses one of four sprites based on the enabled state and whether SetMiddleTab was called.
 */
using UnityEngine;

public class TabElement : MonoBehaviour
{
    public delegate void TappedTab(string tabName, int tabIndex);

    public int tabIndex;

    TappedTab tabCallback;

    /// <summary>
    /// Member names are used as sprite names through ToString, so they must match the sprite names
    /// in the atlas.
    /// </summary>
    enum TabsImages
    {
        Common_Tab01_Scl9,
        Common_Tab04_Scl9,
        Common_Tab06_Scl9,
        Common_Tab02_Scl9,
    }

    /// <summary>
    /// Set only by SetMiddleTab. SetEnabled switches to the middle-tab sprite pair once it is true.
    /// </summary>
    bool isMiddleTab;

    [SerializeField]
    Color _tabColor = Color.white;

    [SerializeField]
    Vector2 tabSize = new Vector2(60, 120);

    public Color tabColor
    {
        get { return _tabColor; }
        set { _tabColor = value; }
    }

    /// <summary>
    /// Setting size resizes the sprite at once. The serialized starting size is applied in Start.
    /// </summary>
    public Vector2 size
    {
        get { return tabSize; }
        set
        {
            tabSize = value;
            SetControlSize();
        }
    }

    void SetControlSize()
    {
        UISprite spriteTexture = base.gameObject.transform.Find("Texture").GetComponent<UISprite>();
        spriteTexture.width = (int)size.x;
        spriteTexture.height = (int)size.y;
    }

    public void SetText(string text = "Tab")
    {
        UILabel tex = base.gameObject.transform.Find("Label").GetComponent<UILabel>();
        tex.text = text;
    }

    /// <summary>
    /// The default new Color() is all zero, which is transparent black.
    /// </summary>
    public void SetTexColor(Color color = new Color())
    {
        UILabel tex = base.gameObject.transform.Find("Label").GetComponent<UILabel>();
        tex.color = color;
    }

    void AddTabTrigger()
    {
        UIEventTrigger evtTrigger = base.gameObject.transform.Find("Texture").GetComponent<UIEventTrigger>();
        // Adds a new handler on each call, and Start calls it once.
        evtTrigger.onRelease.Add(new EventDelegate(TabCallback));
    }

    public void AddTappingCallback(TappedTab tabCallback)
    {
        this.tabCallback = tabCallback;
    }

    void TabCallback()
    {
        // Releases before a callback is registered are ignored.
        if (tabCallback != null)
            tabCallback(base.gameObject.name, tabIndex);
    }

    public void SetDrawingPriority(int priority = 3)
    {
        // Needs a UIPanel on the same GameObject, because GetComponent's result is used without a
        // check.
        UIPanel panel = base.gameObject.GetComponent<UIPanel>();
        panel.depth = priority;
    }

    /// <summary>
    /// Sprite choice: enabled edge tab uses Tab06, disabled edge tab Tab02, enabled middle tab
    /// Tab01, and disabled middle tab Tab04.
    /// </summary>
    public void SetEnabled(bool value, Vector4 border = new Vector4())
    {
        GetCurrentTexture().type = UIBasicSprite.Type.Sliced;

        // Tabが2つの状態
        if (value && !isMiddleTab)
        {
            GetCurrentTexture().spriteName = TabsImages.Common_Tab06_Scl9.ToString();

        }
        else if (!value && !isMiddleTab)
        {
            GetCurrentTexture().spriteName = TabsImages.Common_Tab02_Scl9.ToString();

            // Tabが3つの場合
        }
        else if (value)
        {
            GetCurrentTexture().spriteName = TabsImages.Common_Tab01_Scl9.ToString();

        }
        else
        {
            GetCurrentTexture().spriteName = TabsImages.Common_Tab04_Scl9.ToString();
        }
    }

    UISprite GetCurrentTexture()
    {
        return base.gameObject.transform.Find("Texture").GetComponent<UISprite>();
    }

    /* Unity methods
     ------------------------------------------ */

    void Awake()
    {
        // 初期値
        GetCurrentTexture().spriteName = TabsImages.Common_Tab06_Scl9.ToString();
    }

    void Start()
    {
        SetControlSize();
        // Re-applies the label's current text and colour and the panel's depth through the
        // setters.
        SetText(base.gameObject.transform.Find("Label").GetComponent<UILabel>().text);
        SetTexColor(base.gameObject.transform.Find("Label").GetComponent<UILabel>().color);
        SetDrawingPriority(base.gameObject.GetComponent<UIPanel>().depth);
        AddTabTrigger();
    }

    public void SetMiddleTab()
    {
        // Switches straight to the enabled middle-tab sprite.
        GetCurrentTexture().spriteName = TabsImages.Common_Tab01_Scl9.ToString();
        isMiddleTab = true;
    }

    public void RevertTab()
    {
        // Mirrors the sprite horizontally. This class has no method that turns the flip back off.
        GetCurrentTexture().flip = UIBasicSprite.Flip.Horizontally;
    }

    void Update()
    {
    }
}
