/*
 * Holds inspector-set references for a divergence road map screen and has no logic of its own. It
 * covers the list and button objects, event and condition labels, and the map's stage markers with
 * their animators, grouped as current, next and future stages. It also has widgets for moving the
 * map and a second set of "prev" markers and widgets for the previously shown stage. Code that
 * drives the screen reads these fields directly.
 */
using UnityEngine;

public class ParamsDivergenceRoadMap : MonoBehaviour
{
    public GameObject scrollListObj;
    public GameObject quitButtonObj;
    public GameObject noneDataObj;

    public GameObject playerIconObj;
    public UILabel eventNameLabel;
    public UILabel eventPointLabel;
    /// <summary>
    /// The condition objects, labels and icons are three separate inspector arrays. Nothing here
    /// keeps their lengths equal, so code that indexes them together must check each length.
    /// </summary>
    public GameObject[] conditionObjs;
    public UILabel[] conditionLabels;
    public UISprite[] conditionIcons;
    public UILabel playerStatusLabel;
    public GameObject playInfoObj;
    public GameObject nextMatchObj;

    public ChallengeMatchHeadCoach challengeMatchHeadCoach;
    public GameObject matchStartButtonObj;
    public GameObject plateTopObj;
    public UILabel matchCostLabel;

    //マップに表示する用WidgetType Blue
    public GameObject nowStageObj;

    //マップに表示する用WidgetType Silver
    public GameObject[] nextStageObjs;

    //マップに表示する用WidgetType Gold
    public GameObject[] futureStageObjs;

    //全表示OFF対象用
    public GameObject[] allDispOffObjes;

    //マップに表示する用WidgetType Blueのアニメ
    public UIAnimDivergenceMyRoad nowStageAnim;

    //マップに表示する用WidgetType Silverのアニメ
    public UIAnimDivergenceMyRoad[] nextStageAnim;

    //ステージ表示用ラベル
    public UILabel allStageLabel;
    public UILabel nowStageLabel;

    //マップ移動用のウィジェット
    public UIWidget nowMapWidget;
    /// <summary>
    /// There are two map-centre widgets besides nowMapWidget. All three are only references here;
    /// the map movement that uses them is done by other code.
    /// </summary>
    public UIWidget mapCenterWidget1;
    public UIWidget mapCenterWidget2;

    //現在進められる関連
    public UILabel matchTitleLabel;
    public UILabel matchSubTitleLabel;
    public UILabel matchDescriptionLabel;
    public GameObject matchTicketIconObj;
    public GameObject matchPlayerIconObj;
    public UISprite matchRoadIconSprite;

    public GameObject matchRematchObj;
    public GameObject matchSubTextObj;
    public UILabel matchRoadRankLabel;

    //この遷移でいくステージ
    public UILabel prevNowStageLabel;

    //前回いったステージ
    public GameObject prevNowStageObj;

    /// <summary>
    /// These mirror nextStageObjs and futureStageObjs for the earlier stage, so the arrays in each
    /// pair should be filled in the same order.
    /// </summary>
    public GameObject[] prevNextStageObjs;
    public GameObject[] prevFutureStageObjs;

    public UIAnimDivergenceMyRoad prevNowStageAnim;
    public UIAnimDivergenceMyRoad[] prevNextStageAnim;

    //移動関連
    public UIWidget prevMapWidget;
}
