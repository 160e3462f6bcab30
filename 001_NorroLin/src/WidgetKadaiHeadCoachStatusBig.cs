/*
 * Fills the large coach card created by the head coach scene: flag, name, a face icon at 0.75
 * scale, class icon, remaining count, recommended positions, and a contract-length text built from
 * the given expiration. Unlike the smaller card, it has no button, cost plate or callback. Create
 * leaves the prefab's position as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

public class WidgetKadaiHeadCoachStatusBig : MonoBehaviour
{
    public struct Options
    {
        /// <summary>
        /// Passed straight to CalcExpirationRemainString. The scene supplies either a configured
        /// duration or the current manager's expiration here.
        /// </summary>
        public long expiration;
        public ConfigKadaiManager configKadaiManager;
    }
    public delegate void ButtonPressed(ConfigPlayerPrimaryParameter parameter, bool isShowAllCategories);
    KadaiManagerItem kadaiManagerItem;

    public static WidgetKadaiHeadCoachStatusBig Create(GameObject parent, Options options)
    {
        var prefab = BundleResource.Load<UnityEngine.GameObject>("Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiHeadCoachStatusBig.prefab");
        var go = NGUITools.AddChild(parent, prefab);
        var widget = go.GetComponent<WidgetKadaiHeadCoachStatusBig>();
        widget.Init(options);
        return widget;
    }

    public void Init(Options options)
    {
        // The root transform takes the place of the Button child in the smaller card, so the child
        // paths below are the same.
        var button = transform;

        // ネーション国旗
        var nationalFlag = transform.FindChild("NationalFlag").gameObject;
        CreateFlag(nationalFlag, options.configKadaiManager.nationalityId);

        // 名前
        button.FindChild("Name").gameObject.GetComponent<UILabel>().text =
            SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.CoachName", options.configKadaiManager.name);

        // 監督アイコン

        KadaiManagerItem.Options kadaiManagerItemOptions = new KadaiManagerItem.Options();
        kadaiManagerItemOptions.configKadaiManager = options.configKadaiManager;
        kadaiManagerItemOptions.faceType = KadaiManagerItem.FaceType.Normal;
        kadaiManagerItemOptions.scale = new Vector2(.75f, .75f);
        // Any face icon from an earlier Init is destroyed first, so repeated calls replace it.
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

        var expiration =button.FindChild("Contract/ContractLength");
        // KadaiProxy formats the remaining-time text, so this widget does no time arithmetic of
        // its own.
        expiration.gameObject.GetComponent<UILabel>().text =SingletonMono<KadaiProxy>.instance.CalcExpirationRemainString(options.expiration);
    }

    void CreateFlag(GameObject parent, int nationalityId)
    {
        WidgetCommonFlag.Options flagOptions = new WidgetCommonFlag.Options();
        flagOptions.nationalityId = nationalityId;
        WidgetCommonFlag.Create(parent, flagOptions);
    }

}
