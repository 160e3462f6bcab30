/*
 * Fills a coach card for one ConfigKadaiManager: flag, name, face icon, class icon, remaining
 * count, recommended positions, and a plate that shows either the in-use label or the appointment
 * cost with its currency icon. Create instantiates the card prefab under a parent at a fixed
 * position and runs Init. Init can run again on the same card and replaces the face icon. A tap
 * calls the stored callback with the stored parameter, and the card becomes a button only when a
 * callback is given.
 */
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

public class WidgetKadaiHeadCoachStatus : MonoBehaviour
{
    public struct Options
    {
        public ConfigKadaiManager configKadaiManager;
        public SimpleButtonBase.buttonCallBack callbackFunc;
        public object callbackParam;
    }

    [SerializeField]
    public UIWidget background;
    [SerializeField]
    GameObject buttonObj;

    SimpleButtonBase.buttonCallBack callbackFunc;
    object callbackParam;
    KadaiManagerItem kadaiManagerItem;

    public static WidgetKadaiHeadCoachStatus Create(GameObject parent, Options options)
    {
        var prefab = BundleResource.Load<UnityEngine.GameObject>("Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiHeadCoachStatus.prefab");
        var go = NGUITools.AddChild(parent, prefab);
        go.name = "KadaiHeadCoachStatus";
        // The card sits 387 units above its parent's origin.
        go.transform.localPosition = new Vector2(0, 387);
        var itemBehavior = go.GetComponent<InfiniteItemBehavior>();
        // The prefab may carry an InfiniteItemBehavior; a card made through Create has it removed.
        if (itemBehavior != null)
        {
            UnityEngine.Object.Destroy(itemBehavior);
        }
        var widget = go.GetComponent<WidgetKadaiHeadCoachStatus>();
        widget.Init(options);
        return widget;
    }

    public void Init(Options options)
    {
        var button = transform.FindChild("Button");

        // ネーション国旗
        var nationalFlag = button.FindChild("NationalFlag").gameObject;
        CreateFlag(nationalFlag, options.configKadaiManager.nationalityId);

        // 名前
        button.FindChild("Name").gameObject.GetComponent<UILabel>().text =
            SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.CoachName", options.configKadaiManager.name);

        // 監督アイコン

        KadaiManagerItem.Options kadaiManagerItemOptions = new KadaiManagerItem.Options();
        kadaiManagerItemOptions.configKadaiManager = options.configKadaiManager;
        kadaiManagerItemOptions.faceType = KadaiManagerItem.FaceType.Normal;
        kadaiManagerItemOptions.scale = new Vector2(.53f, .53f);
        // Destroying the face icon from an earlier Init stops repeated calls from stacking icons
        // under CoachIcon.
        if (kadaiManagerItem != null)
        {
            GameObject.Destroy(kadaiManagerItem.gameObject);
        }
        kadaiManagerItem = KadaiManagerItem.Create(button.FindChild("CoachIcon").gameObject, kadaiManagerItemOptions);
        
        // 監督クラス
        var coachClass = button.FindChild("CoachClass/WidgetCoachClass");
        var widgetCoachClass = coachClass.GetComponent<WidgetCoachClass>();
        widgetCoachClass.SetIcon(options.configKadaiManager.rarity);

        // 残り能力数
        var remainingAbility = button.FindChild("RemainingAbility/WidgetCoachRemainingAbility");
        var widgetCoachRemainingAbility = remainingAbility.GetComponent<WidgetCoachRemainingAbility>();
        // The remaining count and the recommended positions are both looked up by the manager's
        // id.
        var remainKadaiNum = SingletonMono<KadaiProxy>.instance.GetRemainKadaiNum(options.configKadaiManager.id);
        widgetCoachRemainingAbility.SetCount(remainKadaiNum);


        // 推奨ポジション
        var recommendPosition = button.FindChild("RecommendPosition/WidgetCoachRecommendPosition");
        var widgetCoachRecommendPosition = recommendPosition.GetComponent<WidgetCoachRecommendPosition>();
        List<KadaiProxy.PlayerKadai> playerKadais = SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromKadaiManager(options.configKadaiManager.id);
        widgetCoachRecommendPosition.SetPositions(playerKadais);

        // 任命プレート
        var managerInUse = button.FindChild("EmploymentPlate/ManagerInUse");
        // The in-use label needs both conditions: this is the current manager and the tutorial is
        // finished. During the tutorial, the current manager shows its cost like any other.
        bool isManagerInUse = (options.configKadaiManager.id == SingletonMono<KadaiProxy>.instance.currentKadaiManagerId) && SingletonMono<TutorialProxy>.instance.IsTutorialFinished;
        managerInUse.gameObject.SetActive(isManagerInUse);

        // 任命料
        var cost = button.FindChild("EmploymentPlate/Cost");
        cost.gameObject.SetActive(!isManagerInUse);
        if (!isManagerInUse)
        {
            // A zero or negative cost shows the localised no-cost text; a positive cost is
            // formatted with thousands separators.
            if (options.configKadaiManager.cost <= 0)
            {
                cost.FindChild("Cost").gameObject.GetComponent<UILabel>().text = SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.Cost.None");
            }else
            {
                cost.FindChild("Cost").gameObject.GetComponent<UILabel>().text = NumberExtensions.ToThousandsString(options.configKadaiManager.cost);
            }

            // COIN and TP each show their own icon; any other cost type hides both icons.
            switch (options.configKadaiManager.costType)
            {
                case ConfigCostType.COIN:
                    cost.FindChild("CostIconTP").gameObject.SetActive(false);
                    cost.FindChild("CostIconCoin").gameObject.SetActive(true);
                    break;
                case ConfigCostType.TP:
                    cost.FindChild("CostIconTP").gameObject.SetActive(true);
                    cost.FindChild("CostIconCoin").gameObject.SetActive(false);
                    break;
                default:
                    cost.FindChild("CostIconTP").gameObject.SetActive(false);
                    cost.FindChild("CostIconCoin").gameObject.SetActive(false);
                    break;
            }
        }

        callbackFunc = options.callbackFunc;
        callbackParam = options.callbackParam;
        // The button component is created only when a callback exists. Its own parameter is null
        // because the tap handler uses the stored callbackParam.
        if (callbackFunc != null)
        {
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(button.gameObject, OnClickButton, null);
        }
    }

    void CreateFlag(GameObject parent, int nationalityId)
    {
        WidgetCommonFlag.Options flagOptions = new WidgetCommonFlag.Options();
        flagOptions.nationalityId = nationalityId;
        WidgetCommonFlag.Create(parent, flagOptions);
    }

    void OnClickButton(object param)
    {
        // Checked again at tap time, because a later Init may store a null callback while the
        // button from an earlier Init stays.
        if (callbackFunc != null)
        {
            callbackFunc(callbackParam);
        }
    }
}
