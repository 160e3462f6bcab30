/*
 * Shows a modal dialog for one player kadai entry: the kadai's icon, name, category, description
 * and markers, plus the assigned player's name, flag, icon and stat pentagon. Create closes the
 * dialog it opened before and then calls Init. Init configures the base dialog and raises the
 * collision mask, which EndDialogInCallback lowers again. It then fills both panels from the
 * stored entry.
 */
using Torravan;
using FOX3api;
using Menu;

public class WidgetHeadCoachKadaiDetail : DialogBase
{
    KadaiProxy.PlayerKadai playerKadai;
    /// <summary>
    /// The last dialog created through Create, kept so it can be closed before another one opens.
    /// </summary>
    private static WidgetHeadCoachKadaiDetail currentWidget = null;

    public class InitParam : DialogBase.InitParam
    {
        public static InitParam Create()
        {
            return new InitParam()
            {
                customPrefab = BundleResource.Load<UnityEngine.GameObject>("Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetHeadCoachKadaiDetail.prefab")
            };
        }
    }

    public static WidgetHeadCoachKadaiDetail Create(UnityEngine.GameObject go, KadaiProxy.PlayerKadai playerKadai)
    {
        if (currentWidget != null)
        {
            currentWidget.Close();
        }
        // The component is added to the object passed in; the callers shown pass the scene UI
        // root.
        var widget = GameObjectHelper.TryAddComponent<WidgetHeadCoachKadaiDetail>(go);
        currentWidget = widget;

        widget.Init(playerKadai);
        return widget;
    }
    void Init(KadaiProxy.PlayerKadai playerKadai)
    {
        WidgetHeadCoachKadaiDetail.InitParam initParam = InitParam.Create();
        initParam.callback = OnClickBack;
        initParam.endDialogInCallback = EndDialogInCallback;
        Init(initParam);
         SingletonMono<MenuCollisionMask>.instance.On();
        // Assigned before ShowKadaiInfo and ShowPlayerInfo, because both read it.
        this.playerKadai = playerKadai;
        
         ShowKadaiInfo();
         ShowPlayerInfo();
    }

    void ShowKadaiInfo()
    {
        var kadai = dialog.transform.FindChild("Dialog/Kadai");

        KadaiItem.Create(kadai.FindChild("Icon").gameObject, playerKadai, false, false).AdjustDepth(2);
        kadai.FindChild("Name").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.name;
        kadai.FindChild("Type").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.category;
        kadai.FindChild("Description").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.description;

        var abilityType = kadai.FindChild("AbilityType").gameObject.GetComponent<UISprite>();
        // An entry without a type hides the ability sprite instead of looking up a sprite name for
        // null.
        if(playerKadai.type == null)
        {
            abilityType.gameObject.SetActive(false);
        }else
        {
            abilityType.spriteName = AbilityTypeSprite.ToSpriteName(playerKadai.type);
        }

        // With no player, the Master and New markers are left as the prefab has them.
        if (playerKadai.player == null)
        {
            return;
        }

        var achieved = playerKadai.kadai.achieved;
        var xp = playerKadai.kadai.xp;
        // New means zero xp and not achieved. With xp 0 and achieved false, only New shows; with
        // achieved true, Master shows and New is hidden.
        var isNew = xp == 0 && !achieved;

        var master = kadai.FindChild("Master").gameObject.GetComponent<UISprite>();
        var newSprite = kadai.FindChild("New").gameObject.GetComponent<UISprite>();

        master.gameObject.SetActive(achieved);
        newSprite.gameObject.SetActive(isNew);
        
    }

    void ShowPlayerInfo()
    {
        var player = playerKadai.player;
        var playerNode = dialog.transform.FindChild("Dialog/Player");
        // An entry without a player hides the whole player panel.
        if(player == null)
        {
            playerNode.gameObject.SetActive(false);
            return;
        }
        var configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);

        playerNode.FindChild("Name").gameObject.GetComponent<UILabel>().text = configPlayer.name;

        WidgetCommonFlag.Options flagOptions = new WidgetCommonFlag.Options();
        flagOptions.nationalityId = configPlayer.nationalityId;
        flagOptions.width = 46;
        flagOptions.height = 46;
        WidgetCommonFlag.Create(playerNode.FindChild("NationalFlag").gameObject, flagOptions);

        PlayerItem.Create(playerNode.FindChild("PlayerIcon").gameObject, player, null).SetTapMode(PlayerListWindow.TapMode.NONE);

        var pentagon = playerNode.FindChild("SkillsPentagon").gameObject.GetComponent<SkillsPentagon>();
        pentagon.Init();
        // Stats are read for the player's position1 from the config record.
        pentagon.SetParameters(SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(player, configPlayer.position1));
    }

    public void EndDialogInCallback(object param)
    {
        // Lowers the collision mask that Init raised, once the dialog has ended.
        SingletonMono<MenuCollisionMask>.instance.Off();
    }

    public void SetDepth(int depth)
    {
        // notSet is raised on the dialog's depth component before the panel depth is assigned
        // directly.
        dialog.GetComponent<NGUISetDepthUIPanel>().notSet = true;
        basePanel.depth = depth;
    }

    public void OnClickBack(object param)
    {
        Close();
    }
}
