/*
 * Draws one or two radar-chart pentagons for five player parameters and keeps their value labels,
 * difference labels and triangle markers in step. Init must run first: it finds the child objects,
 * fills the label lookups, colours both charts and creates the bonus stores. The Set methods put
 * values into paramValues01 and paramValues02, write the labels and raise maxValue. DrawPentagons
 * then passes both value sets to the charts with one shared maximum. The second chart is shown
 * only when a positive comparison value arrives, and bonus numbers are kept apart for each side in
 * bonusStats.
 */
using UnityEngine;
using FOX3api;
using Torravan;
using System.Collections.Generic;

/**
 * Control for adjust parameter pentagon
 */
[ExecuteInEditMode]
public class SkillsPentagon : MonoBehaviour
{
    // アニメーション時間
    private const float ANIMATE_TIME = 0.5f;

    public Color playerColor = Color.blue;
    public Color opponentColor = Color.red;
    public Color friendColor = Color.green;

    /// <summary>
    /// Fill alpha that SetRadarColor applies to both charts' board colour.
    /// </summary>
    [Range(0f, 1f)]
    public float commonAlpha = 0.5f;

    /// <summary>
    /// MAX_INDIVIDUAL is the starting chart maximum. MAX_DECK is the fixed maximum in deck mode.
    /// </summary>
    private static int MAX_INDIVIDUAL = 4000;
    private static int MAX_DECK = 99999;

    // 通常色
    public static Color NormalColor = Color.white;

    #region from property
    /// <summary>
    /// These properties map roles onto the three public colours, so several roles share one colour.
    /// </summary>
    public Color NoDiffColor1
    {
        get { return playerColor; }
    }

    public Color NoDiffColor2
    {
        get { return opponentColor; }
    }

    public Color CompareColor1
    {
        get { return playerColor; }
    }

    public Color CompareColor2
    {
        get { return opponentColor; }
    }

    public Color BaseColor
    {
        get { return playerColor; }
    }

    public Color BaseColorOpponent
    {
        get { return opponentColor; }
    }

    public Color BaseColorFriend
    {
        get { return friendColor; }
    }

    public Color BonusColor
    {
        get { return friendColor; }
    }

    public Color PentagonColor1
    {
        get { return radarChartTexture01.lineColor; }
        // Goes through SetRadarColor, so setting a colour also resets the fill alpha to
        // commonAlpha.
        set { SetRadarColor(radarChartTexture01, value); }
    }

    public Color PentagonColor2
    {
        get { return radarChartTexture02.lineColor; }
        set { SetRadarColor(radarChartTexture02, value); }
    }
    #endregion

    // 五角形の表示モード
    public enum PentagonMode
    {
        FOR_PLAYER, // for one player situation
        FOR_DECK    // for two player situation
    }

    public enum PentagonDiffMode
    {
        Diff,
        NoDiff
    }

    public PentagonMode mode = PentagonMode.FOR_PLAYER;
    public PentagonDiffMode diffMode = PentagonDiffMode.Diff;

    /// <summary>
    /// Set by SkipAnimation and read inside the number animation callback of
    /// SetParametersWithAnimation.
    /// </summary>
    private bool skipAnimation;

    #region Internal objects
    private GameObject radarChart01, radarChart02;
    private RadarChartTexture radarChartTexture01;
    private RadarChartTexture radarChartTexture02;

    private GameObject passValue = null;
    /// <summary>
    /// passValue uses two positions: the normal one, 15 units lower, without a comparison, and
    /// initPassValuePosition with one.
    /// </summary>
    private Vector3 passValueNormalPosition;
    public Vector3 initPassValuePosition = new Vector3(0, 130.3f, 0);
    private Vector3 passValueDifferentPosition;

    private Dictionary<ConfigPlayerPrimaryParameter, GameObject> paramTriangle = new Dictionary<ConfigPlayerPrimaryParameter, GameObject>();

    private Dictionary<ConfigPlayerPrimaryParameter, UILabel> paramDiffLabel = new Dictionary<ConfigPlayerPrimaryParameter, UILabel>();

    /// <summary>
    /// paramValues01 feeds the first chart and paramValues02 the second, keyed by parameter.
    /// </summary>
    private Dictionary<ConfigPlayerPrimaryParameter, float> paramValues01 = new Dictionary<ConfigPlayerPrimaryParameter, float>();
    private Dictionary<ConfigPlayerPrimaryParameter, float> paramValues02 = new Dictionary<ConfigPlayerPrimaryParameter, float>();

    /// <summary>
    /// Bonus totals are kept per side: true is the user, whose main labels show them, and false is
    /// the other side, whose difference labels show them.
    /// </summary>
    private Dictionary<bool, PlayerStats> bonusStats;
    #endregion

    /// <summary>
    /// In player mode the shown code only raises this value, so the chart scale never shrinks
    /// between calls.
    /// </summary>
    public float maxValue = MAX_INDIVIDUAL;

    void Awake() 
    {
    }

    public void Init()
    {
        this.radarChart01 = transform.FindChild("RadarChartTexture01").gameObject;
        this.radarChart02 = transform.FindChild("RadarChartTexture02").gameObject;
        this.radarChartTexture01 = radarChart01.GetComponent<RadarChartTexture>();
        this.radarChartTexture02 = radarChart02.GetComponent<RadarChartTexture>();
        // The second chart stays hidden until SetParametersValue receives a comparison value.
        this.radarChart02.gameObject.SetActive(false);

        this.passValue = transform.FindChild("Labels/passValue").gameObject;
        this.passValueDifferentPosition = initPassValuePosition;
        // With the default init position (0, 130.3, 0), the normal position is (0, 115.3, 0).
        this.passValueNormalPosition = initPassValuePosition + new Vector3(0, -15, 0);
        this.passValue.transform.localPosition = passValueNormalPosition;
        
        // Every parameter gets a triangle and a difference label. The lookups throw for any
        // parameter key not listed here.
        paramTriangle[ConfigPlayerPrimaryParameter.shooting] = transform.FindChild("Labels/shootValueDiff/triangle").gameObject;
        paramTriangle[ConfigPlayerPrimaryParameter.passing] = transform.FindChild("Labels/passValueDiff/triangle").gameObject;
        paramTriangle[ConfigPlayerPrimaryParameter.blocking] = transform.FindChild("Labels/defenseValueDiff/triangle").gameObject;
        paramTriangle[ConfigPlayerPrimaryParameter.strengt] = transform.FindChild("Labels/physicalValueDiff/triangle").gameObject;
        paramTriangle[ConfigPlayerPrimaryParameter.controlling] = transform.FindChild("Labels/dribbleValueDiff/triangle").gameObject;
    
        paramDiffLabel[ConfigPlayerPrimaryParameter.shooting] = transform.FindChild("Labels/shootValueDiff").gameObject.GetComponent<UILabel>();
        paramDiffLabel[ConfigPlayerPrimaryParameter.passing] = transform.FindChild("Labels/passValueDiff").gameObject.GetComponent<UILabel>();
        paramDiffLabel[ConfigPlayerPrimaryParameter.blocking] = transform.FindChild("Labels/defenseValueDiff").gameObject.GetComponent<UILabel>();
        paramDiffLabel[ConfigPlayerPrimaryParameter.strengt] = transform.FindChild("Labels/physicalValueDiff").gameObject.GetComponent<UILabel>();
        paramDiffLabel[ConfigPlayerPrimaryParameter.controlling] = transform.FindChild("Labels/dribbleValueDiff").gameObject.GetComponent<UILabel>();
  
        // Sets these difference labels to "0" and places their triangles. Controlling only gets
        // its text, because SetParamTrianglePosition places triangles for passing, blocking and
        // strengt alone.
        SetParamTrianglePosition(ConfigPlayerPrimaryParameter.passing, 0);
        SetParamTrianglePosition(ConfigPlayerPrimaryParameter.blocking, 0);
        SetParamTrianglePosition(ConfigPlayerPrimaryParameter.controlling, 0);

        SetRadarColor(radarChartTexture01, playerColor);
        SetRadarColor(radarChartTexture02, opponentColor);

        // Draws before bonusStats exists, so charts show whatever the value dictionaries already
        // hold.
        DrawPentagons();

        bonusStats = new Dictionary<bool, PlayerStats>()
        {
            { true, new PlayerStats() { parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>() }},
            { false, new PlayerStats() { parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>() }},
        };
    }

    /// <summary>
    /// Writes the absolute difference into the parameter's difference label, then puts its triangle
    /// 4 units left of the printed text.
    /// </summary>
    private void SetParamTrianglePosition(ConfigPlayerPrimaryParameter param, int value)
    {
        float paddingWidth = 4f;//パディング幅

        value = System.Math.Abs(value);

        UILabel targetLabel = paramDiffLabel[param];

        targetLabel.text = value.ToString();

        float posX = 0;

        switch (param)
        {
            case ConfigPlayerPrimaryParameter.passing:
                // Treats the label as centred: printed width 20 puts the triangle at -10 - 4 =
                // -14.
                posX = -targetLabel.printedSize.x * 0.5f;
                // -パディング　ラベルの左にくる
                paramTriangle[param].transform.localPosition = new Vector3(posX - paddingWidth, 0.0f);
                break;

            case ConfigPlayerPrimaryParameter.blocking:
            case ConfigPlayerPrimaryParameter.strengt:
                // Treats the label as right-aligned: a 60-wide label with 20 printed puts the
                // triangle at 30 - 20 - 4 = 6.
                posX = (paramDiffLabel[param].localSize.x * 0.5f) - targetLabel.printedSize.x;
                // -パディング　ラベルの左
                paramTriangle[param].transform.localPosition = new Vector3(posX - paddingWidth, 0.0f);
                break;
        }
    }

    /**
    * 五角形の数値データを設定する.
    */
    public void SetParameters(PlayerStats playerStats)
    {
        DebugUtils.Assert(playerStats != null && playerStats.parameters != null, "player stats cannot be null");

        foreach (var pair in playerStats.parameters)
        {
            // -1 as the comparison value means no comparison: the second chart is hidden and the
            // difference label cleared.
            SetParametersValue(pair.Key, pair.Value, -1, false);
        }

        DrawPentagons();
    }

    public void SetParametersWithColor(PlayerStats playerStats, Color color)
    {
        foreach (var pair in playerStats.parameters)
        {
            SetParametersValue(pair.Key, pair.Value, -1, false);
            // Overwrites the NormalColor text that SetParametersValue just wrote, using the given
            // colour.
            SetParametersText(pair.Key, pair.Value.ToString(), false, color);
        }

        DrawPentagons();
    }

    public void SetParametersWithAnimation(PlayerStats beforeStats, PlayerStats afterStats, float duration)
    {
        foreach (var pair in beforeStats.parameters)
        {
            ConfigPlayerPrimaryParameter parameter = pair.Key;

            // The chart starts at the before values. Only parameters whose value changes get a
            // label animation.
            SetParametersValue(parameter, beforeStats.parameters[parameter], -1, false);

            // afterStats must hold every key in beforeStats, otherwise the lookup throws.
            if (beforeStats.parameters[parameter] != afterStats.parameters[parameter])
            {
                UILabel statLabel = GetParameterLabel(parameter.ToString(), false);

                NumberChangingAnimation numberAnimation = NumberChangingAnimation.Create(statLabel.gameObject);
                numberAnimation.UseThousands = false;

                numberAnimation.ValueChanged = (float value) => 
                {
                    // Each animation step writes the shown number into paramValues01.
                    // DrawPentagons is called here only once, after the loop.
                    this.paramValues01[parameter] = value;

                    // After SkipAnimation, the next step stops the label animation and stores the
                    // final value for the chart.
                    if (skipAnimation)
                    {
                        numberAnimation.SkipAnimation();
                        this.paramValues01[parameter] = afterStats.parameters[parameter];
                    }
                };

                numberAnimation.RunAnimationWithDuration(
                    duration, 
                    beforeStats.parameters[parameter],
                    afterStats.parameters[parameter]);
            }
        }

        DrawPentagons();
    }

    /**
    * Setting two player values
    */
    public void SetParametersCompare(PlayerStats playerStats1, PlayerStats playerStats2, bool isShowDiff = true)
    {
        DebugUtils.Assert(playerStats1 != null && playerStats1.parameters != null, "player 1 stats cannot be null");
        DebugUtils.Assert(playerStats2 != null && playerStats2.parameters != null, "player 2 stats cannot be null");

        foreach (var pair in playerStats1.parameters)
        {
            paramTriangle[pair.Key].SetActive(isShowDiff);
            SetParametersValue(pair.Key, pair.Value, playerStats2.parameters[pair.Key], isShowDiff);
        }

        DrawPentagons();
    }

    #region private
    private void SetParametersValue(ConfigPlayerPrimaryParameter type, int value1, int value2, bool isShowDiff)
    {
        // Each call resets passValue, and it moves only when this parameter has a comparison
        // value.
        passValue.transform.localPosition = passValueNormalPosition;

        // Only a positive value2 counts as a comparison, so a 0 value looks the same as having
        // none.
        bool isShowCompare = value2 > 0;
        SetMaxValueForPentagon(type);

        paramValues01[type] = value1;

        if (isShowCompare)
        {
            // Raises the shared maximum so the comparison pentagon fits the same scale.
            maxValue = System.Math.Max(value2, maxValue);
            paramValues02[type] = value2;

            passValue.transform.localPosition = passValueDifferentPosition;
        }

        if (isShowCompare)
        {
            // 差分のみ
            if (diffMode == PentagonDiffMode.Diff)
            {
                // The main label shows value2, and the difference label shows how far it is from
                // value1. With value1 120 and value2 150 the difference is "30" in green, with
                // value2 100 it is "20" in red, and with equal values it is empty.
                int diff = value2 - value1;
                string diffValue = Mathf.Abs(diff).ToString();
                if ((diff == 0) || (!isShowDiff))
                    diffValue = string.Empty;

                SetParametersText(type, value2.ToString(), false, NormalColor);

                Color diffColor = (diff > 0) ? GoodColor() : BadColor();
                SetParametersText(type, diffValue.ToString(), true, diffColor);

                if ((diff != 0) && isShowDiff)
                {
                    // The triangle is placed only when a non-zero difference is actually shown.
                    SetParamTrianglePosition(type, diff);
                }
            }
            // 比較のみ
            else
            {
                // Without differences, the two labels show both raw values in the two chart
                // colours, and triangle placement is skipped.
                SetParametersText(type, value1.ToString(), false, NoDiffColor1);
                SetParametersText(type, value2.ToString(), true, NoDiffColor2, false);
            }
            // Every call sets chart 2's visibility, so in a loop the last parameter processed
            // decides whether it shows.
            radarChart02.SetActive(true);
        }
        else
        {
            radarChart02.SetActive(false);
            SetParametersText(type, value1.ToString(), false, NormalColor);
            SetParametersText(type, string.Empty, true, NormalColor);

        }
    }

    private void SetMaxValueForPentagon(ConfigPlayerPrimaryParameter type)
    {
        if (mode == PentagonMode.FOR_PLAYER)
        {
            // In player mode the maximum grows to at least the PlayerProxy overall maximum for
            // this parameter times MAX_RARITY_COEF. In deck mode it is reset to 99999 on each
            // call.
            float minMaxValue = SingletonMono<PlayerProxy>.instance.GetMaxSkillValueOverall(type);
            minMaxValue *= SingletonMono<PlayerProxy>.instance.MAX_RARITY_COEF;
            maxValue = System.Math.Max(maxValue, minMaxValue);
        }
        else
        {
            maxValue = MAX_DECK;
        }
    }

    private Color GoodColor()
    {
        return Color.green;
    }

    private Color BadColor()
    {
        return Color.red;
    }

    private void SetBonusText(bool isUser, ConfigPlayerPrimaryParameter configPlayerPrimaryParameter, int fromValue, int toValue, bool animated = true, float animateTime = ANIMATE_TIME)
    {
        // The user's bonus goes to the main value label and the other side's to the difference
        // label.
        UILabel label = GetParameterLabel(configPlayerPrimaryParameter.ToString(), !isUser);
        if (animated)
        {
            NumberChangingAnimation numberAnimation = NumberChangingAnimation.Create(label.gameObject);
            numberAnimation.UseThousands = true;
            // In Diff mode the animated number gets a plus prefix, and thousands separators are
            // always on.
            numberAnimation.UsePlusMarkPrefix = (diffMode == PentagonDiffMode.Diff); // これないと+が表示されない

            numberAnimation.RunAnimationWithDuration(animateTime, fromValue, toValue);
        }
        else
        {
            string additionalString = string.Empty;
            if (diffMode == PentagonDiffMode.Diff)
            {
                // The sign is added only in Diff mode. In NoDiff mode the number is written
                // without a prefix.
                additionalString = (toValue < 0) ? "-" : "+";
            }

            // この時点でNumberChangingAnimationがついているとやばいので、先に消しておく

            NumberChangingAnimation numberAnimation = label.GetComponent<NumberChangingAnimation>();
            // Any running number animation is removed at once, so it cannot overwrite the fixed
            // text set next.
            if (numberAnimation != null)
            {
                numberAnimation.enabled = false;
                DestroyImmediate(numberAnimation);
            }

            label.text = additionalString + toValue.ToThousandsString();

        }
    }

    /**
     * 五角形に文字列を設定する
     */
    public void SetBonusText(bool isUser, ConfigPlayerPrimaryParameter configPlayerPrimaryParameter, int value, bool animated = true)
    {
        // Replaces the stored bonus and animates from the old value: stored 50 and new value 80
        // animate 50 to 80. A missing key starts from 0.
        Dictionary<ConfigPlayerPrimaryParameter, int> parameters = bonusStats[isUser].parameters;
        int from = parameters.ContainsKey(configPlayerPrimaryParameter) ? parameters[configPlayerPrimaryParameter] : 0;
        parameters[configPlayerPrimaryParameter] = value;
        SetBonusText(isUser, configPlayerPrimaryParameter, from, value, animated);
    }

    public void AddBonusText(bool isUser, ConfigPlayerPrimaryParameter configPlayerPrimaryParameter, int value, bool animated = true, float animateTime = ANIMATE_TIME)
    {
        // Adds to the stored bonus: stored 50 plus 30 stores 80 and animates 50 to 80. A missing
        // key stores the value and animates from 0.
        Dictionary<ConfigPlayerPrimaryParameter, int> parameters = bonusStats[isUser].parameters;

        int from = 0;
        if (parameters.ContainsKey(configPlayerPrimaryParameter))
        {
            from = parameters[configPlayerPrimaryParameter];
            parameters[configPlayerPrimaryParameter] += value;
        }
        else
        {
            parameters[configPlayerPrimaryParameter] = value;
        }

        SetBonusText(isUser, configPlayerPrimaryParameter, from, parameters[configPlayerPrimaryParameter], animated, animateTime);
    }

    UILabel GetParameterLabel(string propertyName, bool isCompare)
    {
        // The path comes from the lowercased parameter name: passing gives "Labels/passingValue",
        // or "Labels/passingValueDiff" for the compare label.
        string path = "Labels/" + propertyName.ToLower() + "Value";
        if (isCompare)
            path += "Diff";

        return base.gameObject.transform.FindChild(path).gameObject.GetComponent<UILabel>();
    }

    UILabel SetParameterColor(string propertyName, bool isCompare, Color color)
    {
        UILabel label = GetParameterLabel(propertyName, isCompare);
        label.color = color;

        return label;
    }

    /// <summary>
    /// Colours the label, puts it at LABEL_DEPTH and sets its text. When isTriangle is set and the
    /// label has a "triangle" child, it lines the triangle up left of the text using the label's
    /// alignment.
    /// </summary>
    void SetParametersText(ConfigPlayerPrimaryParameter type, string value, bool isCompare, Color color, bool isTriangle = true)
    {
        string paramName = type.ToString();

        UILabel label = SetParameterColor(paramName, isCompare, color);

        label.depth = LABEL_DEPTH;

        label.text = value;

        if (isTriangle)
        {
            Transform triangle = label.transform.FindChild("triangle");
            if (triangle != null)
            {
                Vector2 diffLabelSize = label.printedSize;
                float posX = 0;

                switch (label.alignment)
                {
                    case NGUIText.Alignment.Right:
                        // Right alignment: a 100-wide label with 30 printed and a 10-wide triangle
                        // gives 50 - 30 - 10 = 10. width / 2 is integer division.
                        posX = (label.width / 2) - diffLabelSize.x - triangle.GetComponent<UISprite>().width;
                        break;

                    case NGUIText.Alignment.Left:
                        posX = -(label.width / 2) - triangle.GetComponent<UISprite>().width;
                        break;

                    case NGUIText.Alignment.Center:
                        posX = -(diffLabelSize.x / 2) - triangle.GetComponent<UISprite>().width;
                        break;
                }

                triangle.GetComponent<UISprite>().depth = LABEL_DEPTH;
                triangle.SetLocalPositionX(posX);

                // The triangle hides whenever the label text is empty, for example when there is
                // no difference.
                triangle.gameObject.SetActive(label.text != string.Empty);
            }
        }
    }
    #endregion

    void Update()
    {
    }

    /// <summary>
    /// Shared depth for the parameter labels and their triangles.
    /// </summary>
    private const int LABEL_DEPTH = 16;

    void DrawPentagons()
    {
        // Both charts get the same maxValue, so their shapes are drawn to one scale. Chart 2 is
        // updated even while hidden.
        radarChartTexture01.SetParam(paramValues01, maxValue);
        radarChartTexture02.SetParam(paramValues02, maxValue);
    }

    void SetRadarColor(RadarChartTexture rct, Color color)
    {
        // Line and board take the same colour, but the board's alpha is replaced with commonAlpha.
        rct.lineColor = color;
        rct.boardColor = color;
        rct.boardColor.a = commonAlpha;
    }

    public void SkipAnimation()
    {
        // Only affects animations started by SetParametersWithAnimation, the next time their value
        // callback runs.
        skipAnimation = true;
    }
}
