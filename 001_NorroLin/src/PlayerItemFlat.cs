/*
 * A player card that shows pre-rendered textures instead of live parts. Create adds a fresh
 * instance under a parent, while Spawn takes one from the "MainUIPool" pool. Both then reset the
 * carousel swipe state, name the object after the player id and call SetPlayer. SetPlayer fills
 * the base fields, resets the visuals and writes the level and rebirth labels. The two UITextures
 * are assigned from outside and cleared again on despawn, so a pooled card keeps no old image.
 */
using FOX3api;
using UnityEngine;
using Torravan;

[RequireComponent(typeof(PlayerItemDragDrop))]
[RequireComponent(typeof(PlayerItemLongTap))]
public class PlayerItemFlat : BasePlayerItem
{
	[SerializeField]
	private UITexture m_bgTexture;

	[SerializeField]
	private UITexture m_mainUITexture;

	[SerializeField]
	private UILabel m_levelLabel;

	[SerializeField]
	private UILabel m_rebirthLabel;

	public UITexture GetMainUITexture()
	{
		return m_mainUITexture;
	}

	public UITexture GetBackgroundTexture()
	{
		return m_bgTexture;
	}

	private static GameObject LoadPrefab()
	{
		GameObject gameObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/PlayerItemFlat.prefab");
		return gameObject;
	}

	protected override void DespawnPlayerItem()
	{
		base.DespawnPlayerItem();
		m_bgTexture.mainTexture = null;
		m_mainUITexture.mainTexture = null;
	}

	public static PlayerItemFlat Create(GameObject parent, Player player)
	{
		ProfilerUtility.BeginSample("PlayerItemFlat Create: playerId=" + player.id);
		GameObject gameObject = NGUITools.AddChild(parent, LoadPrefab());
		PlayerItemFlat component = gameObject.GetComponent<PlayerItemFlat>();
		Init(component, player);
		ProfilerUtility.EndSample();
		return component;
	}

	public static PlayerItemFlat Spawn(Transform parent, Player player)
	{
		ProfilerUtility.BeginSample("PlayerItemFlat Spawn: playerId=" + player.id);
		Transform transform = SpawnPoolUtility.SpawnUI("MainUIPool", LoadPrefab(), parent);
		PlayerItemFlat component = transform.GetComponent<PlayerItemFlat>();
		Init(component, player);
		ProfilerUtility.EndSample();
		return component;
	}

	private static void Init(PlayerItemFlat playerItemFlat, Player player)
	{
		CarouselSwipe.ResetSwipping();
		playerItemFlat.gameObject.name = "PlayerItemFlat_" + player.id;
		playerItemFlat.SetPlayer(player);
	}

	public override void SetPlayer(Player player)
	{
		this.player = player;
		base.InventoryId = player.inventoryId;
		SetPlayerConfigPlayerAndRarity();
		ResetVisuals();
		SetupItemLabels();
	}

	private void SetupItemLabels()
	{
		bool isCoach = IsCoach();
		// Max-level players show no number. Other players show their level, but never below the
		// proxy's MIN_PLAYER_LEVEL: with a minimum of 1, level 0 displays as 1.
		m_levelLabel.text = ((!isMaxLevelPlayer) ? Mathf.Max(player.level, SingletonMono<PlayerProxy>.instance.MIN_PLAYER_LEVEL).ToString() : string.Empty);
		m_levelLabel.gameObject.SetActive(!IsCoach() && !isMaxLevelPlayer);
		Color color = PlayerProxy.TryParseColor(cr.iconRebirthCountColor);
		// Colour priority: a limited item uses its own colour first, then a non-coach with a
		// nonzero selection id uses that selection's colour, and anything else is black.
		if (cr.IsLimited())
		{
			m_levelLabel.color = MasterDataUtility.RGBAToColor(cr.itemLimitedTextColor);
		}
		else if (!isCoach && configPlayer.selectionId != 0)
		{
			ConfigSelectionInfo selectionInfo = SingletonMono<PlayerProxy>.instance.GetSelectionInfo(configPlayer.selectionId);
			m_levelLabel.color = MasterDataUtility.RGBAToColor(selectionInfo.iconLevelTextColor);
		}
		else
		{
			m_levelLabel.color = Color.black;
		}
		m_rebirthLabel.gameObject.SetActive(!isCoach);
		if (!isCoach)
		{
			// Rebirths appear as Roman numerals only when above zero; for coaches the whole label
			// is hidden above.
			string text = ((player.rebirths <= 0) ? string.Empty : player.rebirths.ToRomanString());
			m_rebirthLabel.text = text;
			m_rebirthLabel.color = color;
		}
		SetSpecialIcon(PlayerItemEnums.SpecialIconImages.LevelMax, isMaxLevelPlayer && !isCoach);
	}
}
