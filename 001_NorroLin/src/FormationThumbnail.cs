/*
 * Builds a small formation preview for a deck: it loads the formation prefab chosen by the deck's
 * formation id, places it under m_Positions, and puts a rarity-based icon on each filled slot.
 * SetFormation turns each entry of the deck's inventory-id-to-position map into a player and then
 * a rarity config. It finds the matching "M" slot under "Area1", hides that slot's default image,
 * and hands the rarity id to AddPlayerIconThumbnail. Both prefabs and textures come from
 * BundleResource by path.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

public class FormationThumbnail : MonoBehaviour
{
	// const/readonly ----------------------------------------------------------
	
	// team scale before applied to team gameobject
	private const float FormationScale = 0.45f;
	
    /// <summary>
    /// Pixel width, height and NGUI depth given to every icon widget that AddPlayerIconThumbnail
    /// creates.
    /// </summary>
    private const int PlayerIconThumbnailWidth = 97;
    private const int PlayerIconThumbnailHeight = 115;
    private const int PlayerIconThumbnailDepth = 28;
	
	[SerializeField]
	private GameObject m_Positions;

	
    /// <summary>
    /// Indexed by formation id minus one, so valid formation ids run from 1 to 20.
    /// </summary>
    private static string[] FormationPaths = new string[] {
		"Prefabs/SceneUI/SceneTeamDeck/Formation1.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation2.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation3.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation4.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation5.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation6.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation7.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation8.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation9.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation10.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation11.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation12.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation13.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation14.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation15.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation16.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation17.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation18.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation19.prefab",
		"Prefabs/SceneUI/SceneTeamDeck/Formation20.prefab",
	};
	
	/// <summary>
	/// Indexed by rarity id minus one, so entry 0 holds the icon for rarity 1 and entry 16 the one
	/// for rarity 17.
	/// </summary>
	private static string[] PlayerIconThumbnailPaths = new string[]
	{
		"Init/SingleFiles/PlayerIconThumbnail/44x52/1.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/2.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/3.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/4.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/5.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/6.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/7.png",
		null,
		null,
		null,
		null,
		null,
		"Init/SingleFiles/PlayerIconThumbnail/44x52/13.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/14.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/15.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/16.png",
		"Init/SingleFiles/PlayerIconThumbnail/44x52/17.png",
	};
	
	public void SetFormation(Deck deck)
	{
		// Formation ids are 1-based; for example, formationId 3 reads index 2,
		// "Formation3.prefab".
		string FormationResourcePath = FormationPaths[deck.formationId - 1];
		GameObject formationPrefab = BundleResource.Load<GameObject>(FormationResourcePath);		
		GameObject formation = NGUITools.AddChild(m_Positions, formationPrefab);
		
		formation.transform.localPosition = new Vector2(0f, 18f);
		// Shifts the instance up 18 units and shrinks it to 45% on x and y.
		formation.transform.localScale = new Vector2(FormationScale,FormationScale);

        // The slot transforms named "M" plus a position number are looked up under this child.
        Transform formationPositionRoot = formation.transform.FindChild("Area1");
		
		foreach(KeyValuePair<int, int> playersInvIdAndPosition in deck.playersInvIdToPositions)
		{
			int inventoryId = playersInvIdAndPosition.Key;
			int position = playersInvIdAndPosition.Value;
			
			Player player = PlayerProxy.instance.GetLocalPlayer(inventoryId);
            ConfigRarity rarity = PlayerProxy.instance.GetConfigRarityForId(player.rarity);

			// A position of 5 looks for the child "M5"; hiding its "img" makes room for the rarity
			// icon added below it.
			Transform positionChild = formationPositionRoot.FindChild("M" + position);
            positionChild.FindChild("img").gameObject.SetActive(false);

            AddPlayerIconThumbnail(positionChild, rarity.id);
		}
	}

    /// <summary>
    /// Creates the widget at depth 28 before any check, so an out-of-range rarity id still leaves
    /// an empty texture widget at default size.
    /// </summary>
    private void AddPlayerIconThumbnail(Transform parent, int rarityID)
    {
        UITexture widget = NGUITools.AddWidget<UITexture>(parent.gameObject, PlayerIconThumbnailDepth);

        // rarityID is start 1
        if (rarityID >= 1 && PlayerIconThumbnailPaths.Length >= rarityID) {
            Texture texture = BundleResource.Load<Texture>(PlayerIconThumbnailPaths[rarityID - 1]);
            if (texture != null) {
                widget.mainTexture = texture;
            }

            // The size is set even when the texture failed to load, so the slot keeps the same
            // 97x115 footprint.
            widget.width = PlayerIconThumbnailWidth;
            widget.height = PlayerIconThumbnailHeight;
        }
    }
}
