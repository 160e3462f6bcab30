/*
 * Builds the evolution panel that shows a player going from rarity r to r+1, with a grid of slots
 * for training partners. SetTrainedPlayer clears any earlier grid and sets the from and to star
 * textures, frames and name. It spawns the big player item, then recolours the arrows and creates
 * one empty slot per required partner. SetTrainingPartnerIcons later fills the first slots with
 * PlayerItems, shows placeholders in the rest and sets showKadaiWarning. Taps on empty slots and
 * on filled items both report "PlayerTapped" through the callback given to AddPlayerItemCallback.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using Torravan;


public class WidgetPlayerEvolution : MonoBehaviour
{
	/// <summary>
	/// Compared with the rarity's star count to decide whether the flick icons show.
	/// </summary>
	private const int PlayerCountOnGridPage = 5;
	private const float TweeningTime = 0.5f;

    [SerializeField] private Transform trainedPlayer;
	[SerializeField] private Transform mainPlayer;
	[SerializeField] private Transform needTP;
	[SerializeField] private Transform trainingPartner;
	[SerializeField] private Transform flickIcons;
	[SerializeField] private Transform scrollViewTransform;
	[SerializeField] private UIGrid grid;
	[SerializeField] private Transform warning;
	
	private PlayerItemBig playerItemBig;
    /// <summary>
    /// Kept in grid order; SetTrainingPartnerIcons fills slot i with partner i.
    /// </summary>
    List<PlayerItemEmpty> playerEmptyItems = new List<PlayerItemEmpty>();
    List<PlayerItem> playerItems = new List<PlayerItem>();
    private Action<string> callback;
    /// <summary>
    /// Set by SetTrainingPartnerIcons when any partner has a kadai at the warning rarity level;
    /// callers read it afterwards.
    /// </summary>
    public bool showKadaiWarning = false;
    #region visuals

    public void SetTrainedPlayer(FOX3api.Player player)
	{
		// Clears slots left by an earlier call so repeated calls do not keep adding to the grid.
		if(grid.transform.childCount > 0)
		{
			CleanInterface();
		}
		FOX3api.ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
		
		// Despawns the previous big item before a new one is spawned below.
		if(playerItemBig != null)
		{
			playerItemBig.Despawn();
		}
		
		// The two textures load through callbacks: "StarTo" gets rarity+1 and "StarFrom" gets the
		// current rarity. For rarity 3 these are 4 and 3.
		SingletonMono<PlayerItemTextureLoader>.instance.GetRarityIconTexture(
			player.rarity + 1, 
			(Texture2D texture) =>
					{
						trainedPlayer.FindChild("evol_name/Rarity_StarTo").GetComponent<UITexture>().mainTexture = texture;
					});

		SingletonMono<PlayerItemTextureLoader>.instance.GetRarityIconTexture(
			player.rarity, 
			(Texture2D texture) =>
			{
				trainedPlayer.FindChild("evol_name/Rarity_StarFrom").GetComponent<UITexture>().mainTexture = texture;
			});
        trainedPlayer.FindChild("evol_name/playerName").GetComponent<UILabel>().text = configPlayer.name;
        // The frame sprite names are built by appending the rarity. For rarity 3 the left frame is
        // "Evolution_RarityFrame_03" and the right one is "Evolution_RarityFrame_04".
        trainedPlayer.FindChild("evol_name/frame_color02/RarityFrameL/RarityFrame").GetComponent<UISprite>().spriteName = "Evolution_RarityFrame_0" + player.rarity;
        trainedPlayer.FindChild("evol_name/frame_color02/RarityFrameR/RarityFrame").GetComponent<UISprite>().spriteName = "Evolution_RarityFrame_0" + (player.rarity + 1);

        GameObject parent = mainPlayer.gameObject;
        playerItemBig = PlayerItemBig.Spawn(parent, player, true, default(Vector2));

         // Puts the localised label text in first; SetTPCost later overwrites the same label with
         // the cost.
         needTP.FindChild("TPCostLabel").GetComponent<UILabel>().text = SingletonMono<LocalizationProxy>.instance.GetKey("Training.RequiredPoints");

        trainingPartner.gameObject.SetActive(true);

		SetupArrowsAnimation(player);
	}

	private void SetupArrowsAnimation(FOX3api.Player player)
	{
		// Recolours the three arrows evol_arrow0 to evol_arrow2 with the sprite for the target
		// rarity.
		int numberOfArrows = 3;
		for (int i=0; i<numberOfArrows; i++)
		{
			GameObject arrows = trainedPlayer.FindChild("evol_arrowTop/evol_arrow" + i + "/evol_arrow").gameObject;
			arrows.GetComponent<UISprite>().spriteName = "Evolution_EvoArrow0" + (player.rarity + 1);
		}
		SetupSwipePartnerList(player);
	}
	#endregion

	#region evolution_logic
	private void SetupSwipePartnerList(FOX3api.Player player)
	{
		UIPanel panel = scrollViewTransform.GetComponent<UIPanel>();
        UIScrollView scrollView = scrollViewTransform.GetComponent<UIScrollView>();
        
        FOX3api.ConfigRarity configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);
		
		// The slot count comes from the config of the player's current rarity.
		int totalPartnerPlayers = configRarity.reqNumForEvolution;
		for(int i = 0; i < totalPartnerPlayers; i++)
		{
			// Each slot is a new grid child named "Item0", "Item1" and so on. A UIDragScrollView
			// on its empty item lets a drag that starts on the slot move the scroll view.
			GameObject girlPlayerItem = NGUITools.AddChild(grid.gameObject);
			girlPlayerItem.name = "Item" + i;

            PlayerItemEmpty playerItemEmpty = PlayerItemEmpty.Create(girlPlayerItem);
			playerItemEmpty.AddPlayerItemCallback(PlayerItemEmptyCallback);

            UIDragScrollView dragScroll = playerItemEmpty.gameObject.AddComponent<UIDragScrollView>();
            dragScroll.scrollView = scrollView;
            playerEmptyItems.Add(playerItemEmpty);
		}


		// Moves the scroll view and panel clip back to the start before the grid repositions its
		// new children.
		scrollViewTransform.localPosition = Vector3.zero;
		panel.clipOffset = Vector2.zero;
        scrollView.enabled = true;
        scrollView.ResetPosition();
        grid.Reposition();

        // Shown only when the rarity's star count is above 5; for example, 6 stars shows them.
        flickIcons.gameObject.SetActive((PlayerCountOnGridPage < configRarity.stars));
	}
	
	public void AddPlayerItemCallback(Action<string> callback)
	{
		this.callback = callback;
	}
	
	private void PlayerItemEmptyCallback(PlayerItemEmpty playerItemEmpty)
	{
		InvokeCallback();
	}
	
	private void PlayerItemCallback(BasePlayerItem playerItem, PlayerListWindow.TapMode tapAction)
	{
		InvokeCallback();
	}
	
	/// <summary>
	/// Both tap sources end up here, so the listener sees the same "PlayerTapped" string either
	/// way.
	/// </summary>
	private void InvokeCallback()
	{
		if(callback != null)
		{
			callback("PlayerTapped");
		}
		
	}
	
	public void SetTrainingPartnerIcons(List<FOX3api.Player> partnerPlayers)
	{
        // Destroys the items from the previous fill and resets the warning flag before rebuilding.
        for(int i = 0, I = playerItems.Count; i < I; i ++) Destroy(playerItems[i].gameObject);
        showKadaiWarning = false;
        playerItems.Clear();
		

        var scrollView = scrollViewTransform.GetComponent<UIScrollView>();
        int x = 0;
		// x carries over into the second loop, so the slots after the last partner are the ones
		// given placeholders.
		for(;x < partnerPlayers.Count; x++)
		{

            // Needs partnerPlayers.Count no larger than the slot count; a longer list makes the
            // List indexer throw ArgumentOutOfRangeException.
            PlayerItemEmpty playerItemHolder = playerEmptyItems[x];
			playerItemHolder.ShowPlaceHolder(false);

            // The PlayerItem is created under the parent of the slot's empty item, after that
            // slot's placeholder is hidden.
            PlayerItem playerItem = PlayerItem.Create(playerItemHolder.transform.parent.gameObject, partnerPlayers[x]);

			playerItem.SetTapMode(PlayerListWindow.TapMode.SINGLE_TAP);
			playerItem.AddTapCallback(PlayerItemCallback);
			
			PlayerItemSpecialIconSetup setup = new PlayerItemSpecialIconSetup();
			setup.boostStatus = PlayerItemEnums.BoostStatus.ENABLED;
			
			playerItem.IconSetup = setup;
                        
			playerItems.Add(playerItem);

            UIDragScrollView dragScroll = playerItem.gameObject.AddComponent<UIDragScrollView>();
            dragScroll.scrollView = scrollView;

            // Once the flag is true the short-circuit skips the kadai check for the remaining
            // partners.
            if (showKadaiWarning == false && SingletonMono<PlayerProxy>.instance.PlayerHasRarityKadai(partnerPlayers[x], EvolutionProxy.WARNING_KADAI_RARITY_LEVEL))
            {
                showKadaiWarning = true;
            }
        }

        // With 5 slots and 2 partners, slots 0 and 1 hold items and slots 2 to 4 show
        // placeholders.
        for(; x < playerEmptyItems.Count; x++)
        {
            playerEmptyItems[x].ShowPlaceHolder(true);
        }
	}
	
	public void ShowWarningText(bool visible, string text, bool isKadai)
	{
		// The text is written even when visible is false, and the kadai alert is switched on its
		// own flag.
		warning.gameObject.SetActive(visible);
		warning.FindChild("textLayer").gameObject.SetActive(visible);
		warning.FindChild("textLayer").GetComponent<UILabel>().text = text;
        warning.FindChild("AlertHaveKadai").gameObject.SetActive(isKadai);
	}
	
	public void SetTPCost(int tpCost)
	{
        // The cost is shown negated: a tpCost of 30 shows "-30".
        needTP.FindChild("TPCostLabel").GetComponent<UILabel>().text = (-tpCost).ToString();
	}
	#endregion
	
		#region Bridges 
		
	public PlayerItemBig GetPlayerItemBig()
	{
		return playerItemBig;
	}
	
	public Transform GetTrainingPartnersTransform()
	{
		return trainingPartner;
	}
	
	public List<PlayerItem> GetPlayerItems()
	{
		return playerItems;
	}

	#endregion

	#region hacks

	/// <summary>
	/// Destroys every grid child and empties both lists, so SetupSwipePartnerList can rebuild the
	/// slots from scratch.
	/// </summary>
	private void CleanInterface()
	{
		GameObjectHelper.DestroyAllChildren(grid.transform);
        playerEmptyItems.Clear();
        playerItems.Clear();
    }
	
	/// <summary>
	/// Hides everything except the training partner area and stops scrolling, leaving only the
	/// partners visible.
	/// </summary>
	public void ChangeActiveForAnimation()
	{
		trainedPlayer.gameObject.SetActive(false);
		mainPlayer.gameObject.SetActive(false);
		needTP.gameObject.SetActive(false);
		trainingPartner.gameObject.SetActive(true);
		warning.gameObject.SetActive(false);
        scrollViewTransform.GetComponent<UIScrollView>().enabled = false;

    }

	#endregion
}
