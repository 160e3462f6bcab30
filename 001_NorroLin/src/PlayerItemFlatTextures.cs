/*
 * Packs player cards into a render-texture atlas of up to 70 cells, with a matching background
 * atlas, so many flat cards can share two textures. Flatten is a coroutine. For each player not
 * yet cached it places a live PlayerItem, and for non-coaches a PlayerItemBG, in a 10-by-7 grid
 * before two cameras. It waits until every load callback has counted down and two frames have
 * ended, then turns the cameras off and despawns the temporary objects. Cells are keyed by player
 * id and rarity and reused in ring order; entries the current batch needs are kept. Init must run
 * before Flatten, and the Apply methods then point PlayerItemFlat textures at cached cells.
 */
using FOX3api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class PlayerItemFlatTextures
{
	private class UniquePlayerItemInfo
	{
		public int ID;

		public int Rarity;
	}

	public const RenderTextureFormat DEFAULT_RT_FORMAT = RenderTextureFormat.ARGB32;

	public const float TEXTURE_SIZE = 1024f;

	/// <summary>
	/// Cell size as a fraction of the atlas: 10 columns cover 0.977 of the width and 7 rows cover
	/// 0.957 of the height, so all 70 cells fit.
	/// </summary>
	private const float PLAYER_ITEM_WIDTH = 0.09765625f;

	private const float PLAYER_ITEM_HEIGHT = 0.13671875f;

	public const int MAX_ITEMS = 70;

	private const int MAX_ITEMS_PER_ROW = 10;

	private const int MAX_ROW = 7;

	private const int EMPTY_PLAYER = -1;

	private RenderTexture m_flattenedPlayerItemRT;

	private RenderTexture m_flattenedPlayerItemBackgroundRT;

	private HashSet<ISpawnable> m_spawnedObjectsToRender;

	/// <summary>
	/// Lookup from player id to rarity to the lower-left UV of that card's cell; one player at two
	/// rarities occupies two cells.
	/// </summary>
	private Dictionary<int, Dictionary<int, Vector2>> m_playerItemFlatTexUVs;

	/// <summary>
	/// One entry per atlas cell (70), recording the id and rarity that hold it, or -1/-1 when the
	/// cell is free.
	/// </summary>
	private List<UniquePlayerItemInfo> m_uniquePlayerItemInfoSet;

	/// <summary>
	/// Ring cursor over the 70 cells. It persists across Flatten calls, so cells are filled and
	/// reused in round-robin order.
	/// </summary>
	private int m_nextPlayerItemIndex;

	/// <summary>
	/// Decremented by the load callbacks; Flatten waits until both this counter and the next reach
	/// zero.
	/// </summary>
	private int m_numPlayerItemsToLoad;

	private int m_numPlayerItemBGsToLoad;

	private Camera m_renderCamera;

	private Camera m_renderCameraBG;

	public PlayerItemFlatTextures(Camera renderCamera, Camera renderCameraBG)
	{
		m_renderCamera = renderCamera;
		m_renderCameraBG = renderCameraBG;
	}

	public RenderTexture GetPlayerItemRT()
	{
		return m_flattenedPlayerItemRT;
	}

	public RenderTexture GetPlayerItemBackgroundRT()
	{
		return m_flattenedPlayerItemBackgroundRT;
	}

	public void Init(string name)
	{
		InitDataStructures();
		m_flattenedPlayerItemRT = CreateFlattenRT(name + "_RT");
		m_flattenedPlayerItemBackgroundRT = CreateFlattenRT(name + "BG_RT");
		m_renderCamera.clearFlags = (m_renderCameraBG.clearFlags = CameraClearFlags.SolidColor);
	}

	public IEnumerator Flatten(ICollection<Player> playerItemsToLoad)
	{
		// Both counters start at the batch size, so every player must decrement each one exactly
		// once. This is why cached players and coaches call the callbacks directly.
		int num = (m_numPlayerItemsToLoad = playerItemsToLoad.Count);
		m_numPlayerItemBGsToLoad = num;
		DebugUtils.Assert(m_numPlayerItemsToLoad <= 70, string.Empty);
		Dictionary<int, HashSet<int>> indexedPlayers = CreateIndexedPlayers(playerItemsToLoad);
		// Half a cell (0.0977/2, 0.1367/2), added so that each card is centred in its cell.
		Vector3 centerOffset = new Vector3(0.0488281250f, 0.0683593750f, 0f);
		m_renderCamera.targetTexture = m_flattenedPlayerItemRT;
		m_renderCameraBG.targetTexture = m_flattenedPlayerItemBackgroundRT;
		Vector3 start = m_renderCamera.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 end = m_renderCamera.ViewportToWorldPoint(new Vector3(0.09765625f, 0.13671875f));
		// World-space size of one cell; each spawned widget is scaled to this so it exactly fills
		// its cell.
		float playerItemWorldWidth = end.x - start.x;
		float playerItemWorldHeight = end.y - start.y;
		IEnumerator<Player> itemEnumerator = playerItemsToLoad.GetEnumerator();
		Transform preRenderTransform = m_renderCamera.transform;
		Transform preRenderBGTransform = m_renderCameraBG.transform;
		while (itemEnumerator.MoveNext())
		{
			Player item = itemEnumerator.Current;
			// Already in the atlas: nothing is rendered, and both loads count as done.
			if (ContainsPlayerItem(item.id, item.rarity))
			{
				OnPlayerLoadComplete(item.id);
				OnPlayerItemBGLoadComplete(item);
				continue;
			}
			int index = GetNextPlayerItemIndex(indexedPlayers);
			PlayerItem playerItem = PlayerItem.Spawn(preRenderTransform, item, OnPlayerLoadComplete);
			playerItem.EnableBackground(false);
			playerItem.HideNotFlatteningLabels();
			playerItem.EnableClearBackground(true);
			float z = m_renderCamera.nearClipPlane + 0.1f;
			m_spawnedObjectsToRender.Add(playerItem);
			Transform transform = playerItem.transform;
			// Converts the cell index to a viewport position: column is index % 10, row is index /
			// 10. For example, index 23 gives x = 3 × 0.0977 = 0.293 and y = 2 × 0.1367 = 0.273.
			Vector3 vector = new Vector3(index % 10 * 0.09765625f, Mathf.Floor(index / 10) * 0.13671875f, z);
			AddPlayerItem(index, item.id, item.rarity, new Vector2(vector.x, vector.y));
			Vector3 worldPos = m_renderCamera.ViewportToWorldPoint(vector + centerOffset);
			Vector2 widgetWorldSize = NGUIUtil.GetWidgetSize(playerItem.GetPartsWidget());
			float xScale = playerItemWorldWidth / widgetWorldSize.x;
			float yScale = playerItemWorldHeight / widgetWorldSize.y;
			transform.position = worldPos;
			transform.localScale = new Vector3(xScale, yScale, 1f);
			// Coaches get no background card, so their background count is settled here.
			if (playerItem.IsCoach())
			{
				OnPlayerItemBGLoadComplete(item);
				continue;
			}
			PlayerItemBG playerItemBG = PlayerItemBG.Spawn(preRenderBGTransform, item, OnPlayerItemBGLoadComplete);
			m_spawnedObjectsToRender.Add(playerItemBG);
			worldPos = m_renderCameraBG.ViewportToWorldPoint(vector + centerOffset);
			transform = playerItemBG.transform;
			transform.position = worldPos;
			transform.localScale = new Vector3(xScale, yScale, 1f);
		}
		m_renderCamera.enabled = true;
		m_renderCameraBG.enabled = true;
		// The cameras were just enabled; waiting for both counters and then two end-of-frame waits
		// lets them render the loaded cards into the atlases before they are switched off.
		while (m_numPlayerItemsToLoad > 0)
		{
			yield return null;
		}
		while (m_numPlayerItemBGsToLoad > 0)
		{
			yield return null;
		}
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// From here on the cameras clear only depth, so a later Flatten draws new cells over the
		// atlas without erasing the cells already cached.
		m_renderCamera.clearFlags = (m_renderCameraBG.clearFlags = CameraClearFlags.Depth);
		m_renderCamera.enabled = false;
		m_renderCameraBG.enabled = false;
		SpawnPoolUtility.DespawnItems(m_spawnedObjectsToRender);
		m_spawnedObjectsToRender.Clear();
	}

	/// <summary>
	/// Updates only cards whose id and rarity are already cached; other cards keep their current
	/// textures. ApplyTexUVs below skips this check, so every card passed to it must be cached.
	/// </summary>
	public void TryApplyTexUVs(ICollection<PlayerItemFlat> playerItemFlats)
	{
		IEnumerator<PlayerItemFlat> enumerator = playerItemFlats.GetEnumerator();
		while (enumerator.MoveNext())
		{
			PlayerItemFlat current = enumerator.Current;
			Player player = current.player;
			if (ContainsPlayerItem(player.id, player.rarity))
			{
				UITexture mainUITexture = current.GetMainUITexture();
				UITexture backgroundTexture = current.GetBackgroundTexture();
				mainUITexture.mainTexture = m_flattenedPlayerItemRT;
				backgroundTexture.mainTexture = m_flattenedPlayerItemBackgroundRT;
				Vector2 texUV = GetTexUV(player.id, player.rarity);
				// The rect covers exactly one cell; the background uses the same rect in its own
				// atlas.
				mainUITexture.uvRect = new Rect(texUV, new Vector2(0.09765625f, 0.13671875f));
				backgroundTexture.uvRect = mainUITexture.uvRect;
			}
		}
	}

	public void ApplyTexUVs(ICollection<PlayerItemFlat> playerItemFlats)
	{
		IEnumerator<PlayerItemFlat> enumerator = playerItemFlats.GetEnumerator();
		while (enumerator.MoveNext())
		{
			PlayerItemFlat current = enumerator.Current;
			Player player = current.player;
			UITexture mainUITexture = current.GetMainUITexture();
			UITexture backgroundTexture = current.GetBackgroundTexture();
			mainUITexture.mainTexture = m_flattenedPlayerItemRT;
			backgroundTexture.mainTexture = m_flattenedPlayerItemBackgroundRT;
			Vector2 texUV = GetTexUV(player.id, player.rarity);
			mainUITexture.uvRect = new Rect(texUV, new Vector2(0.09765625f, 0.13671875f));
			backgroundTexture.uvRect = mainUITexture.uvRect;
		}
	}

	public void Destroy()
	{
		// Unity's overloaded comparison also treats destroyed cameras as null, so a camera torn
		// down first is skipped.
		if (null != m_renderCamera)
		{
			m_renderCamera.targetTexture = null;
		}
		if (null != m_renderCameraBG)
		{
			m_renderCameraBG.targetTexture = null;
		}
		GameObjectHelper.SafeDestroy(m_flattenedPlayerItemRT);
		GameObjectHelper.SafeDestroy(m_flattenedPlayerItemBackgroundRT);
	}

	private void InitDataStructures()
	{
		m_spawnedObjectsToRender = new HashSet<ISpawnable>();
		m_playerItemFlatTexUVs = new Dictionary<int, Dictionary<int, Vector2>>();
		m_uniquePlayerItemInfoSet = new List<UniquePlayerItemInfo>();
		for (int i = 0; i < 70; i++)
		{
			m_uniquePlayerItemInfoSet.Add(new UniquePlayerItemInfo
			{
				ID = -1,
				Rarity = -1
			});
		}
	}

	private void OnPlayerLoadComplete(int id)
	{
		m_numPlayerItemsToLoad--;
	}

	private void OnPlayerItemBGLoadComplete(Player player)
	{
		m_numPlayerItemBGsToLoad--;
	}

	public bool ContainsPlayerItem(int playerID, int playerRarity)
	{
		if (!m_playerItemFlatTexUVs.ContainsKey(playerID))
		{
			return false;
		}
		return m_playerItemFlatTexUVs[playerID].ContainsKey(playerRarity);
	}

	private void AddPlayerItem(int index, int playerID, int playerRarity, Vector2 uv)
	{
		// GetOrAdd creates the inner dictionary for a new id; an existing entry for this id and
		// rarity is overwritten.
		Dictionary<int, Vector2> orAdd = m_playerItemFlatTexUVs.GetOrAdd(playerID);
		orAdd[playerRarity] = uv;
		UniquePlayerItemInfo uniquePlayerItemInfo = m_uniquePlayerItemInfoSet[index];
		uniquePlayerItemInfo.ID = playerID;
		uniquePlayerItemInfo.Rarity = playerRarity;
	}

	private void RemovePlayerItem(int index)
	{
		UniquePlayerItemInfo uniquePlayerItemInfo = m_uniquePlayerItemInfoSet[index];
		// Only the rarity entry is removed; the id's inner dictionary stays, even if it becomes
		// empty.
		Dictionary<int, Vector2> dictionary = m_playerItemFlatTexUVs[uniquePlayerItemInfo.ID];
		dictionary.Remove(uniquePlayerItemInfo.Rarity);
		uniquePlayerItemInfo.ID = -1;
		uniquePlayerItemInfo.Rarity = -1;
	}

	private Vector2 GetTexUV(int playerID, int playerRarity)
	{
		return m_playerItemFlatTexUVs[playerID][playerRarity];
	}

	/// <summary>
	/// Returns the cell under the cursor if it is free. Otherwise it walks forward past cells whose
	/// id and rarity are both in the current batch, takes the first other cell and evicts its
	/// entry. Either way the cursor ends one past the chosen cell; for example, a free cell 69 is
	/// returned and the cursor wraps to 0.
	/// </summary>
	private int GetNextPlayerItemIndex(Dictionary<int, HashSet<int>> usedPlayers)
	{
		int nextPlayerItemIndex = -1;
		UniquePlayerItemInfo uniquePlayerItemInfo = m_uniquePlayerItemInfoSet[m_nextPlayerItemIndex];
		if (uniquePlayerItemInfo.ID == -1)
		{
			nextPlayerItemIndex = m_nextPlayerItemIndex;
		}
		else
		{
			int num = 0;
			while (nextPlayerItemIndex == -1 && num < 70)
			{
				if (usedPlayers.ContainsKey(uniquePlayerItemInfo.ID))
				{
					HashSet<int> hashSet = usedPlayers[uniquePlayerItemInfo.ID];
					if (hashSet.Contains(uniquePlayerItemInfo.Rarity))
					{
						m_nextPlayerItemIndex = (m_nextPlayerItemIndex + 1) % 70;
						num++;
						uniquePlayerItemInfo = m_uniquePlayerItemInfoSet[m_nextPlayerItemIndex];
						continue;
					}
				}
				if (num >= 70)
				{
					DebugUtils.LogError("PlayerItemFlatTextures::GetNextPlayerItemIndex(). Infinite loop");
				}
				nextPlayerItemIndex = m_nextPlayerItemIndex;
			}
			RemovePlayerItem(nextPlayerItemIndex);
		}
		m_nextPlayerItemIndex = (m_nextPlayerItemIndex + 1) % 70;
		return nextPlayerItemIndex;
	}

	public Dictionary<int, HashSet<int>> CreateIndexedPlayers(ICollection<Player> playerItemsToLoad)
	{
		// Maps each player id in the batch to its rarities; GetNextPlayerItemIndex uses it to
		// avoid evicting cells this batch needs.
		Dictionary<int, HashSet<int>> dictionary = new Dictionary<int, HashSet<int>>();
		IEnumerator<Player> enumerator = playerItemsToLoad.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Player current = enumerator.Current;
			HashSet<int> orAdd = dictionary.GetOrAdd(current.id);
			orAdd.Add(current.rarity);
		}
		return dictionary;
	}

	private RenderTexture CreateFlattenRT(string name)
	{
		RenderTexture renderTexture = Torravan.GraphicsUtility.CreateRenderTexture(1024, 0, RenderTextureFormat.ARGB32, 1, false, TextureWrapMode.Clamp, FilterMode.Bilinear, 0);
		renderTexture.name = name;
		return renderTexture;
	}
}
