/*
 * Builds a swipe carousel of a player's kadai slots on top of SwipeFooter, with one content plate
 * per slot. Each plate is filled through CallbackSetupPlate with its slot's kadai icon, name and
 * progress, or with a NoKadai placeholder. Page changes go straight to the caller's
 * callbackChange. Tapping a filled plate opens WidgetHeadCoachKadaiDetail for that kadai.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class WidgetKadaiSwipe : MonoBehaviour
{
	/// <summary>
	/// Kept from Init so CallbackSetupPlate can reach playerKadaiSlots when a plate is set up.
	/// </summary>
	private Options options;
	/// <summary>
	/// Set in Init. EnableSwipe depends on it, so EnableSwipe works only after Init has run.
	/// </summary>
	private SwipeFooter swipe;
	
	public struct Options
	{
        public SwipeFooter.CallbackChange callbackChange;
        public KadaiProxy.PlayerKadaiSlots playerKadaiSlots;
        public int startSlot;
        public int numWidgets;
        /// <summary>
        /// The number of plates shown at once, passed unchanged to SwipeFooter.
        /// </summary>
        public int dispPlateNum;
	}
	
	public static WidgetKadaiSwipe Create(GameObject parent, Options options)
	{
		GameObject resourceObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneKadaiPlayerDetail/WidgetKadaiSwipe.prefab");
		GameObject go = NGUITools.AddChild(parent, resourceObject);
		go.name = "WidgetKadaiSwipe";
		WidgetKadaiSwipe script = go.AddComponent<WidgetKadaiSwipe>();
		script.Init(options);
		return script;
	}
	
	public void Init(Options options)
	{
		this.options = options;

        int numPages = options.numWidgets;

        SwipeFooter.Options swipeOptions = new SwipeFooter.Options ();

        swipeOptions.dispPlateNum = options.dispPlateNum;
        // Both tables have one entry per slot, and every page uses the same content prefab.
        swipeOptions.pageTable = new GameObject[numPages];
        swipeOptions.startNo = options.startSlot;
        swipeOptions.platePathTable = new string[numPages];

        for (int ii = 0; ii < numPages; ii++) 
        {
            swipeOptions.platePathTable [ii] = "Prefabs/SceneUI/SceneKadaiPlayerDetail/WidgetKadaiSwipeContent.prefab";
        }

        // The caller's change callback is handed over directly, so it receives SwipeFooter's page
        // numbers, not slot ids.
        swipeOptions.callbackChange = options.callbackChange;
        swipeOptions.callbackSetupPlate = CallbackSetupPlate;

        // The pager, page toggles, background, side arrows and fade are all turned off for this
        // carousel.
        swipeOptions.usePageOnOff = false;
        swipeOptions.usePager = false;
        swipeOptions.useBackground = false;

        swipeOptions.swipeFooterPosition = new Vector2 (0, 566);
        swipeOptions.arrowOffset = new Vector2 (1000,1000);
        swipeOptions.useSideArrow = false;
        swipeOptions.useFade = false;
        swipeOptions.radius = 580;
        swipeOptions.circleScale = new Vector2 (1.1f,0.1f);
        swipeOptions.centerPosition = new Vector3 (0, -505, 0);

        swipe = SwipeFooter.Create (gameObject, swipeOptions);
    }
    
    private void CallbackSetupPlate (int no, GameObject obj)
    {
        //update kadai slots (kadai don't have an index, we need to +1)
        int index = no+1;
        // The page number plus one is the slot id, except that the last available slot is looked
        // up as -1. This matches SceneKadaiPlayerDetail.CallbackChange.
        if(index == options.playerKadaiSlots.lastSlotAvailable)
        {
            index = -1;
        }

        KadaiProxy.PlayerKadai playerKadai = SingletonMono<KadaiProxy>.instance.GetPlayerKadaiFromSlot(
            index,
            options.playerKadaiSlots);

        bool noKadai = (playerKadai.kadai == null);

        Transform trKadai = obj.transform.FindChild("Kadai");
        // NoKadai and Kadai are switched as a pair, so each plate shows exactly one of them.
        obj.transform.FindChild("NoKadai").gameObject.SetActive( noKadai );
        trKadai.gameObject.SetActive( !noKadai );

        if(!noKadai)
        {
            KadaiItem kadaiItem = KadaiItem.Create(trKadai.FindChild("Icon").gameObject, playerKadai, use3d:false);
            trKadai.FindChild("Name").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.name;
            // The progress line is hidden once the kadai is achieved.
            trKadai.FindChild("Progress").gameObject.SetActive( !playerKadai.kadai.achieved );
            trKadai.FindChild("Progress/Progress").gameObject.GetComponent<UILabel>().text = SingletonMono<KadaiProxy>.instance.GetKadaiProgressText(playerKadai);

            // grid kadai click event
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(trKadai.parent.gameObject, OnKadaiClicked, playerKadai);
            kadaiItem.WithKadaiNameLabel(playerKadai.configKadaiItem.name);
        }
    }

    private void OnKadaiClicked ( object parameter )
    {
        // The detail widget is created under the current scene's root. The parameter is the
        // PlayerKadai that was set on the plate's button.
        WidgetHeadCoachKadaiDetail.Create(SingletonMono<SceneManager>.instance.GetNowSceneGameObject(),
                                          (KadaiProxy.PlayerKadai)parameter);
    }

    public void EnableSwipe(bool enable)
    {
        // This turns the SwipeFooter component itself on or off.
        this.swipe.enabled = enable;
    }
}
