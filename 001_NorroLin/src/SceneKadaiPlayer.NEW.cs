/*
 * Lists the user's players with their kadai slots in a one-column scroll view, filtered and sorted
 * through a common filter widget. Every filter, direction or sort-key change takes the same path:
 * it queries PlayerProxy for a group, builds slot records with KadaiProxy, sorts them and rebuilds
 * the list in PopulateList. A tap hands the chosen record to the detail scene through
 * KadaiProxy.ActivePlayerKadaiSlots. The tapped index is kept in a static field, so the list
 * reopens at the same place on return from KadaiPlayerDetail.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

public class SceneKadaiPlayer : SceneTop<SceneKadaiPlayer>
{
    private GameObject ui;
    /// <summary>
    /// The list as currently shown, in sorted order. OnLoadItem and OnTapItem index into it, so
    /// their item numbers follow the sort.
    /// </summary>
    private List<KadaiProxy.PlayerKadaiSlots> currentPlayerKadais;
    private WidgetCommonFilter widgetCommonFilter;
    private string filterString;

    private GameObject listParent = null;

    //if we are coming back from detail scene, this will allow us to
    //keep our scrollview position
    static int lastScrollIndex = 0;

    protected override void InitScene ()
    {
        ui = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        Header.MenuHeader.ShowInGameObject(this.ui, false);
        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png",false);

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        footerOptions.backType = WidgetCommonFooter.BackType.Big;
        WidgetCommonFooter footer = WidgetCommonFooter.Create(ui, footerOptions);
        WidgetCommonTitleBar.Create(ui, "Icons_Kadai", SingletonMono<LocalizationProxy>.instance.GetKey("KadaiPlayer.BannerTitle"));

        listParent = ui.transform.FindChild("KadaiPanel").gameObject;

        InitFilter();
        // The first build uses the default filter: the Index filter, sorted by inventory id in
        // ascending order.
        SortPlayers(DefaultButtonInfo());
    }

    private void PopulateList(List<KadaiProxy.PlayerKadaiSlots> playerKadais)
    {
        // The list is stored before the empty check, so a later tap or load always indexes the
        // list from the latest sort.
        currentPlayerKadais = playerKadais;

        foreach(Transform child in listParent.transform)
        {
            Destroy(child.gameObject);
        }

        bool emptyList = (playerKadais == null || playerKadais.Count == 0);
        // The NoKadais placeholder is shown exactly when the list is empty.
        ui.transform.FindChild("NoKadais").gameObject.SetActive(emptyList);
        if(emptyList)
            return;

        //check if we are coming back from detail scene, if not, we need to reset our scroll position
        if(SingletonMono<SceneManager>.instance.GetPrevSceneName() != SceneManager.SceneName.KadaiPlayerDetail)
        {
            lastScrollIndex = 0;
        }
        else
        {
            //make sure last index is within bounds of playerKadais
            if(lastScrollIndex >= playerKadais.Count)
            {
                lastScrollIndex = 0;
            }

            // Both guards clamp to 0. For example, an index of 12 left over from a larger group
            // falls back to 0 when the current filter yields 8 players.
            if(lastScrollIndex < 0)
            {
                lastScrollIndex = 0;
            }
        }


        WidgetCommonScrollView.Options options = new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiStatusPlayer.prefab";
        options.OnLoadItem = OnLoadItem;
        // There is one row per player, unlike the head coach compare list, which puts two items on
        // each row.
        options.NumItems = playerKadais.Count;

        options.inStartIndex = lastScrollIndex;

        WidgetCommonScrollView.Create(this.listParent.GetComponent<WidgetCommonScrollViewHelper>(), options);
    }

    private void InitFilter()
    {
        WidgetCommonFilter.Options options = new WidgetCommonFilter.Options();
        options.filterButtonPressed = OnFilterButtonPressed;
        options.ascendantButtonPressed = OnAscendantButtonPressed;
        options.sortButtonPressed = OnSortButtonPressed;
        options.sortProperties = WidgetCommonFilter.playerPropertiesKeys;

        this.widgetCommonFilter = WidgetCommonFilter.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), options);
        this.widgetCommonFilter.InitPlayerFilterButtons(false);
    }

    private void OnBackButtonPressed (object param)
    {
        isFinish = true;
        nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene();
    }

    private void OnLoadItem(GameObject go, int itemNumber)
    {
        KadaiProxy.PlayerKadaiSlots playerKadaiSlots = currentPlayerKadais[itemNumber];

        WidgetKadaiStatusPlayer widget = go.GetComponent<WidgetKadaiStatusPlayer>();
        if(widget == null)
            widget = go.AddComponent<WidgetKadaiStatusPlayer>();

        WidgetKadaiStatusPlayer.Options options = new WidgetKadaiStatusPlayer.Options();
        options.playerKadaisBySlotId = playerKadaiSlots;
        widget.Init(options);

        // The row's own GameObject is passed as the button parameter, so the click handler can
        // read which data index the row shows.
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(go, OnClickKadaiPlayer, go);
    }

    private void OnClickKadaiPlayer (object param)
    {
        GameObject go = (GameObject)param;
        InfiniteItemBehavior widget = go.GetComponent<InfiniteItemBehavior>();
        // The index is read from the row's InfiniteItemBehavior at click time rather than captured
        // when the row was loaded.
        OnTapItem(gameObject, widget.itemDataIndex);
    }

    private void OnTapItem(GameObject go, int itemNumber)
    {
        // The chosen record is the only data handed to KadaiPlayerDetail, which reads it back from
        // ActivePlayerKadaiSlots.
        SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots = currentPlayerKadais[itemNumber];
        isFinish = true;
        nextSceneName = SceneManager.SceneName.KadaiPlayerDetail;

        // The tapped index is remembered so PopulateList can restore the scroll position when
        // coming back from the detail scene.
        lastScrollIndex = itemNumber;
    }


    /// <summary>
    /// The filter, direction and sort handlers all do the same full rebuild with the widget's
    /// current button state.
    /// </summary>
    private void OnFilterButtonPressed (WidgetCommonFilter.ButtonInfo buttonInfo)
    {
        SortPlayers(buttonInfo);
    }
    
    private void OnAscendantButtonPressed (WidgetCommonFilter.ButtonInfo buttonInfo)
    {
        SortPlayers(buttonInfo);
    }
    
    private void OnSortButtonPressed (WidgetCommonFilter.ButtonInfo buttonInfo)
    {
        SortPlayers(buttonInfo);
    }

    private WidgetCommonFilter.ButtonInfo DefaultButtonInfo()
    {
        WidgetCommonFilter.ButtonInfo defaultButtonInfo = new WidgetCommonFilter.ButtonInfo ();
        defaultButtonInfo.filterIndex = (int)WidgetCommonFilter.Filter.Index;
        defaultButtonInfo.sortIndex = (int)WidgetCommonFilter.SortPlayer.InvId;
        defaultButtonInfo.ascendant = true;
        return defaultButtonInfo;
    }

    private void SortPlayers (WidgetCommonFilter.ButtonInfo buttonInfo)
    {
        // filterIndex is used directly as the player group id.
        Player[] players = SingletonMono<PlayerProxy>.instance.GetLocalPlayersWithGroupId (buttonInfo.filterIndex);
        List<KadaiProxy.PlayerKadaiSlots> kadaiSlots = SingletonMono<KadaiProxy>.instance.GetAllPlayerKadaiSlots ( players );
        string[] sortProperties = new string[]{"inventoryId"};

        // Every key except InvId adds fifaId as a second property. KadaiNum also adds
        // numActiveSlots as a third.
        switch ((WidgetCommonFilter.SortPlayer)buttonInfo.sortIndex) {
        case WidgetCommonFilter.SortPlayer.InvId:
            sortProperties = new string[]{"inventoryId"};
            break;
        case WidgetCommonFilter.SortPlayer.Position:
            sortProperties = new string[]{"inDeck", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Overall:
            sortProperties = new string[]{"potentialRating", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Stars:
            sortProperties = new string[]{"stars", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Level:
            sortProperties = new string[]{"level", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.KadaiNum:
            sortProperties = new string[]{"numKadaiSlot", "fifaId", "numActiveSlots"};
            break;
        case WidgetCommonFilter.SortPlayer.LimitBreak:
            sortProperties = new string[]{"limitbreaks", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Drbbl:
            sortProperties = new string[]{"DRIBBLE", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Pass:
            sortProperties = new string[]{"PASS", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Shoot:
            sortProperties = new string[]{"SHOOT", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Def:
            sortProperties = new string[]{"DEFENSE", "fifaId"};
            break;
        case WidgetCommonFilter.SortPlayer.Physical:
            sortProperties = new string[]{"PHYSICAL", "fifaId"};
            break;
        default:
            // An unknown index asserts and then falls back to sorting by inventoryId, so the list
            // is still built.
            DebugUtils.Assert(false, "unsupported sort index " + buttonInfo.sortIndex);
            sortProperties = new string[]{"inventoryId"};
            break;
        }

        // The sort keys are given as property-name strings, together with buttonInfo.ascendant for
        // the direction.
        List<KadaiProxy.PlayerKadaiSlots> sortedPlayerKadaiSlot = SortFilterHelper.SortListWithMultipleProperties<KadaiProxy.PlayerKadaiSlots>(
            kadaiSlots, sortProperties, buttonInfo.ascendant);

        PopulateList(sortedPlayerKadaiSlot);
    }

    protected override bool UpdateScene ()
    {
        return isFinish;
    }
    
    protected override void FinishScene ()
    {
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName);
    }
}
