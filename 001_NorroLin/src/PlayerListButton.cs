/*
 * Shows a player list popup from a button inside the current scene. Awake finds the child
 * "PlayerListWindow", scales it to zero, attaches and initialises a PlayerListWindow on it, then
 * plays its closing animation. A press runs the optional callback, moves this object under the
 * scene UI root, activates the list and animates it open, and turns off swipe on the scene
 * carousels gathered in Start. Update polls every frame: once the list object goes inactive after
 * an opening, it moves this object back to its old parent and turns swipe on again.
 */
using FOX3api;
using UnityEngine;

#region recursos
using Menu;
using Torravan;
#endregion

public class PlayerListButton : MonoBehaviour
{
	public delegate void ListButtonPressed();
	private ListButtonPressed callback;
	
	private PlayerListWindow scenePlayerListBehaviour;
	private GameObject scenePlayerList;
	private Transform originalParent;

	/// <summary>
	/// Set when the list is opened and cleared once it is seen closed, so the restore in
	/// CheckScenePlayerActive runs once per opening.
	/// </summary>
	private bool isDirty;
	private CarouselControl[] carousels;
	
	#region EngineMonobehaviours
	private void Awake ()
    {

        InitVisuals();
    }
	
	/// <summary>
	/// Instantiates the prefab under the given parent at a fixed local position and returns the
	/// component found on that instance.
	/// </summary>
	public static PlayerListButton Create(GameObject parent)
	{
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePlayerList/PlayerListButtonCaller.prefab");
		GameObject instance = NGUITools.AddChild(parent, prefab);
		instance.name = "PlayerListButtonCaller";
        instance.transform.localPosition = new Vector2(247, -283);
		PlayerListButton playerListButton = instance.GetComponent<PlayerListButton>();
		return playerListButton;
	}

	private void Start()
	{
		CollectAllCarouselsInScene();
	
	}
	
	private void CollectAllCarouselsInScene()
	{
		GameObject scene_UI = SceneManager.instance.GetNowSceneUI();
       
		// Filled in Start, so it stays null until then; EnableCarousels does nothing while it is
		// null.
		carousels = scene_UI.GetComponentsInChildren<CarouselControl>();
		
	}
	#endregion

	#region Initialize
    private void InitVisuals()
	{
       
        scenePlayerList = transform.gameObject.transform.FindChild("PlayerListWindow").gameObject;
       
        scenePlayerList.transform.localScale = Vector3.zero;
		InitThePlayerList();
		HideList();
	}
	#endregion

	#region Responses
	public void OnMainButtonPressed(object param)
	{
		
		if(callback != null)
		{
			callback();
		}
		
		SetupThePlayerList();
		EnableCarousels(false);
	}
	
	private void EnableCarousels(bool value)
	{
		if(carousels == null)
		{
			return;
		}
		
		foreach(CarouselControl carousel in carousels)
		{
			// Skips the list's own carousel and any carousel whose swipe is permanently disabled,
			// so re-enabling never turns those back on.
			if(carousel != scenePlayerListBehaviour.GetCarouselControl() && !carousel.IsSwipePermanentlyDisabled)
			{
				carousel.IsSwipeEnabled = value;
			}
		}
	}
	
	private void SetupThePlayerList()
	{

		// The current parent is stored before the move so CheckScenePlayerActive can put this
		// object back.
		originalParent = transform.gameObject.transform.parent;
		ReparentMe(SceneManager.instance.GetNowSceneUI().transform);

		scenePlayerList.SetActive(true);
		ShowThePlayerList();
		
		isDirty = true;
		

	}
	
	private void ReparentMe(Transform parent)
	{
		transform.gameObject.transform.parent = parent;
		// Switching the object off and on makes Unity run OnDisable and OnEnable on its components
		// after the new parent is set.
		transform.gameObject.SetActive(false);
		transform.gameObject.SetActive(true);
	}
	#endregion

	#region Others

	private void InitThePlayerList()
	{
		// The guard makes sure the component is added and initialised only once.
		if(scenePlayerListBehaviour == null)
		{
			scenePlayerListBehaviour =  GameObjectHelper.TryAddComponent<PlayerListWindow>(scenePlayerList);
			scenePlayerListBehaviour.widgetOpener = gameObject;
			scenePlayerListBehaviour.showAsPopPup = true;
			scenePlayerListBehaviour.InitVisuals(SceneManager.instance.GetNowSceneName());
		}

       

	}
	
	private void ShowThePlayerList()
	{
		scenePlayerListBehaviour.AnimateOpening();
	}
	
	private void CheckScenePlayerActive()
	{
		// The restore waits until the list object is inactive and an opening is pending.
		if(!scenePlayerList.activeSelf && isDirty)
		{
			ReparentMe(originalParent);
			isDirty = false;
			EnableCarousels(true);
		}
		
	}
	
	#endregion

	#region Updates

	private void Update()
	{
		CheckScenePlayerActive();
	}

	#endregion
	
	#region Bridges
	
	public void SetButtonListCallback(ListButtonPressed callback)
	{
		this.callback = callback;
	}
	
	/// <summary>
	/// Opens the list like a press does, but without the callback and without turning off carousel
	/// swipe.
	/// </summary>
	public void SimulateListClick()
	{
		SetupThePlayerList();
	}
	
	public PlayerListWindow GetPlayerListScript()
	{
		return scenePlayerListBehaviour;
	}
	
	public void HideList()
	{
		scenePlayerListBehaviour.AnimateClosing();
	}
	#endregion

}
