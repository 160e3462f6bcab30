/*
 * Runs the head coach screen. It builds the footer, title bar and background, shows either the
 * coach card or a no-coach panel, and lists that coach's player kadai entries two per row in a
 * scroll view. The data comes from the manager named by viewManagerId when that is positive,
 * otherwise from the current manager. For the current manager, an expired coach opens
 * HeadCoachChange. Every exit sets isFinish and nextSceneName; UpdateScene reports isFinish, and
 * FinishScene clears the static view fields before changing scene.
 */
using System.Collections.Generic;
using FOX3api;
using RendaLor;
using Menu;
using Torravan;

public class SceneKadaiHeadCoach : SceneTop<SceneKadaiHeadCoach>
{
    private UnityEngine.GameObject ui;
    private UnityEngine.GameObject listParent;
    private List<KadaiProxy.PlayerKadai> playerKadais;
    /// <summary>
    /// Set by the caller before entering the scene; when true the footer gets only the back button.
    /// FinishScene resets it, so it lasts for one visit.
    /// </summary>
    public static bool viewMode = false;
    /// <summary>
    /// A positive value shows that manager's entries instead of the current manager's and skips the
    /// expiry check. FinishScene resets it to -1.
    /// </summary>
    public static int viewManagerId = -1;

    protected override void InitScene()
    {
        ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        // View mode leaves the middle and next callbacks unset, so only back is wired.
        if (!viewMode)
        {
            footerOptions.middleButtonPressed = OnMiddleButtonPressed;
            footerOptions.middleButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.GotoPlayerKadai");
            footerOptions.nextButtonPressed = OnNextButtonPressed;
            footerOptions.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.Change");
        }
        WidgetCommonFooter.Create(ui, footerOptions);

        WidgetCommonTitleBar.Create(ui, "Icons_Coach",
            SingletonMono<LocalizationProxy>.instance.GetKey("KadaiHeadCoach.BannerTitle"));
        SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        if(viewManagerId > 0)
        {
            playerKadais = SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromKadaiManager(viewManagerId);
            InitCoachHeader();
        }else
        {
            playerKadais = SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromCurrentKadaiManager();
            InitCoachHeader();
            // The change dialog is attached to this scene's object. Its result arrives in
            // CallbackHeadCoachChange, which ends the scene whichever result it gets.
            if (SingletonMono<KadaiProxy>.instance.IsExpireCurrentHeadCoach())
            {
                HeadCoachChange.InitParam param = new HeadCoachChange.InitParam();
                param.callback = CallbackHeadCoachChange;
                HeadCoachChange.Create(gameObject, param);
            }            
        }
        BuildPlayerKadaiWidgets();
    }

    void InitList()
    {
        if (listParent == null)
        {
            listParent = ui.transform.FindChild("HeadCoach/KadaiPanel").gameObject;
        }
    }
    public void InitCoachHeader()
    {
        int managerId = SingletonMono<KadaiProxy>.instance.currentKadaiManagerId;
        if(viewManagerId > 0)
        {
            managerId = viewManagerId;
        }
        // Ids of zero or below mean there is no coach: only the NoHeadCoach panel is shown and no
        // card is built.
        bool isVisiableCoach = managerId > 0;
        ui.transform.FindChild("HeadCoach").gameObject.SetActive(isVisiableCoach);
        ui.transform.FindChild("NoHeadCoach").gameObject.SetActive(!isVisiableCoach);
        if (!isVisiableCoach)
        {
            return;
        }
        var configKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(managerId);

        WidgetKadaiHeadCoachStatusBig.Options info = new WidgetKadaiHeadCoachStatusBig.Options();
        // A viewed manager shows its configured duration; the current manager shows the expiration
        // held by GetCurrentKadaiManager.
        if (viewManagerId > 0)
        {
            info.expiration = configKadaiManager.duration;
        }else
        {
            info.expiration = SingletonMono<KadaiProxy>.instance.GetCurrentKadaiManager().expiration;
        }        
        info.configKadaiManager = configKadaiManager;

        WidgetKadaiHeadCoachStatusBig.Create(ui.transform.FindChild("HeadCoach").gameObject, info);
    }

    void BuildPlayerKadaiWidgets()
    {
        InitList();
        // Old rows are destroyed first. Object.Destroy takes effect at the end of the frame, so
        // removing children while enumerating them does not disturb the loop.
        foreach (UnityEngine.Transform item in listParent.transform)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }

        bool noKadai = playerKadais == null || playerKadais.Count == 0;
        ui.transform.FindChild("HeadCoach/NoKadai").gameObject.SetActive(noKadai);
        if (noKadai)
        {
            return;
        }

        WidgetCommonScrollView.Options options = new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiStatus.prefab";
        options.OnLoadItem = OnLoadItem;
        // Each row holds two entries, so rows = ceil(count / 2); 5 entries give 3 rows.
        options.NumItems = (int)System.Math.Ceiling(playerKadais.Count / 2d);
        WidgetCommonScrollView.Create(listParent.GetComponent<WidgetCommonScrollViewHelper>(), options);
    }

    void OnLoadItem(UnityEngine.GameObject go, int itemNumber)
    {
        WidgetKadaiStatus status = go.GetComponent<WidgetKadaiStatus>();
        if (status == null)
        {
            status = go.AddComponent<WidgetKadaiStatus>();
        }
        WidgetKadaiStatus.Options options = new WidgetKadaiStatus.Options();
        options.playerKadai1 = playerKadais[itemNumber];

        // Entries fill the left column first. With 5 entries the offset is 3, so row 0 pairs
        // entries 0 and 3, row 1 pairs 1 and 4, and row 2 has only entry 2, leaving playerKadai2
        // at its default.
        var nextIndex = itemNumber + (int)System.Math.Ceiling(playerKadais.Count / 2d);

        if (playerKadais.Count > nextIndex)
        {
            options.playerKadai2 = playerKadais[nextIndex];
        }
        
        status.Init(options);
    }

    void OnNextButtonPressed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.HeadCoachList;
    }

    void OnMiddleButtonPressed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.KadaiPlayer;
    }

    void OnBackButtonPressed(object param)
    {
        isFinish = true;
        nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene();
    }
    void GotoChangeManager()
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.HeadCoachList;
    }
    public void RestartScene()
    {
        isFinish = true;
        // Reloads this same scene so the header and list are rebuilt from fresh data.
        nextSceneName = SceneManager.SceneName.KadaiHeadCoach;
    }
    void CallbackHeadCoachChange(HeadCoachChange.ResultType resultType)
    {
        switch (resultType)
        {
            case HeadCoachChange.ResultType.SelectedDefaultHeadCoach:
                RestartScene();
                break;
            // Any result other than selecting the default coach, including unknown values, goes to
            // the coach list.
            case HeadCoachChange.ResultType.GotoSelectHeadCoach:
            default:
                GotoChangeManager();
                break;
        }
    }

    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        // Clearing these means the next entry falls back to the current manager and the full
        // footer, unless a caller sets them again.
        viewMode = false;
        viewManagerId = -1;
        SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
    }
}
