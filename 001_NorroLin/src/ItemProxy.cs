/*
 * Maps item ids from the server master database to their category and config entry, builds
 * inventory lists from the user's held items, and sends recovery-item use requests. InitItems
 * builds the id map lazily on the first GetInformationById call and keeps it afterwards.
 * IsConfigItem, GetConfigItemById and GetItemAmount all go through that lookup. Inventory lists
 * pair counts from GameWork's user items with master entries by matching type. HTTP replies are
 * forwarded to the registered requestCompleted or requestFailed callbacks.
 */
using FOX3api;
using System.Collections.Generic;
using Torravan;

using UnityEngine;

public class ItemProxy : BaseProxy<ItemProxy>
{
	/// <summary>
	/// itemsマスターの種類
	/// </summary>
	public enum Category
	{
		ClubEmblem,
		Currency,
		ExpireRecovery,
		GachaTicket,
		IncreaseAttribute,
		LeagueEmblem,
		Recovery,
		Player,
		Point,
		Manager,
	};

	/// <summary>
	/// Pairs a master entry with its category, so callers can cast configItem to the matching
	/// subclass, as GetItemAmount does.
	/// </summary>
	public class ItemInformation
	{
		public Category category;
		public ConfigItem configItem;
	}

	/// <summary>
	/// A master entry together with the count the user holds of it.
	/// </summary>
	public class InventoryInformation
	{
		public int amount; //アイテムの個数
		public ConfigItem configItem;  //アイテム情報
	}

	/// <summary>
	/// Null until the first lookup; built once and not cleared anywhere in this class.
	/// </summary>
	private Dictionary<int, ItemInformation> itemsById;	

	public static ItemProxy Create( GameObject go )
	{
		var item = go.AddComponent<ItemProxy>();
        item.InitProxy();
        return item;
	}

	protected override void InitProxy()
	{
		var options = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
		httpSendRequest = HttpSendRequest.Create( getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
	}	

	void OnHttpSuccess( BaseDto param )
	{
		DebugUtils.Log( "ItemProxy:OnHttpSuccess" );

		// requestCompleted is not cleared here, so once set it fires for every later successful
		// request as well.
		if( requestCompleted != null )
		{
			requestCompleted(httpSendRequest.lastCommand, param);
		}
	}

	void OnHttpFailed( BaseDto param )
	{
		DebugUtils.LogError( "ItemProxy:OnHttpFailed" );

		if( requestFailed != null )
			requestFailed(param);
	}	

	protected override void DestroyProxy()
	{
	}

	protected override void ResetProxy()
	{
	}	

	void InitItems()
	{
		ServerMasterDatabase database = ServerMasterData.GetDatabase();

		// Each master list adds its entries keyed by item id, and a null list is skipped.
		// Dictionary.Add throws if the same id appears in two lists, so ids must be unique across
		// all categories.
		itemsById = new Dictionary<int, ItemInformation>();
		// クラブアイテム

		if( database.ConfigItems.configClubEmblemItem != null )
		{
			foreach( ConfigClubEmblemItem item in database.ConfigItems.configClubEmblemItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.ClubEmblem;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// 通貨

		if( database.ConfigItems.configCurrencyItem != null )
		{
			foreach( ConfigCurrencyItem item in database.ConfigItems.configCurrencyItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.Currency;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// 限定回復アイテム

		if( database.ConfigItems.configExpireRecoveryItem != null )
		{
			foreach( ConfigExpireRecoveryItem item in database.ConfigItems.configExpireRecoveryItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.ExpireRecovery;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// ガチャチケット

		if( database.ConfigItems.configGachaTicketItem != null )
		{
			foreach( ConfigGachaTicketItem item in database.ConfigItems.configGachaTicketItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.GachaTicket;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// コーリング

		if( database.ConfigItems.configIncreaseAttributeItem != null )
		{
			foreach( ConfigIncreaseAttributeItem item in database.ConfigItems.configIncreaseAttributeItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.IncreaseAttribute;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// リーグエンブレム

		if( database.ConfigItems.configLeagueEmblemItem != null )
		{
			foreach( ConfigLeagueEmblemItem item in database.ConfigItems.configLeagueEmblemItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.LeagueEmblem;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		// 回復薬

		if( database.ConfigItems.configRecoveryItem != null )
		{
			foreach( ConfigRecoveryItem item in database.ConfigItems.configRecoveryItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.Recovery;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

		//選手

		if( database.ConfigItems.configPlayerItem != null )
		{
			foreach( ConfigPlayerItem item in database.ConfigItems.configPlayerItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.Player;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}
		//ポイント
		if( database.ConfigItems.configPointItem != null )
		{
			foreach( ConfigPointItem item in database.ConfigItems.configPointItem )
			{
				ItemInformation information = new ItemInformation();
				information.category = ItemProxy.Category.Point;
				information.configItem = item;
				itemsById.Add( item.id, information );
			}
		}

	}

	/// <summary>
	/// Builds the map on first use; returns null for an id that no master list contains.
	/// </summary>
	public ItemInformation GetInformationById( int id )
	{
		if( itemsById == null )
		{
			InitItems();
		}

		if( itemsById.ContainsKey( id ) )
		{
			return itemsById[id];
		}

		return( null );
	}

	/// <summary>
	/// True when the id appears in any of the master item lists loaded by InitItems.
	/// </summary>
	public bool IsConfigItem( int id )
	{
		return (GetConfigItemById( id ) != null);
	}

	public ConfigItem GetConfigItemById( int id )
	{
		ItemInformation information = GetInformationById( id );
		if( information != null )
		{
			return information.configItem;
		}

		return null;
	}

	/// <summary>
	/// Pairs each held ticket type with the first master ticket of the same type string; zero
	/// counts are kept, and held types with no master entry are left out.
	/// </summary>
	public List<ItemProxy.InventoryInformation> GetLocalGachaTicketItems()
	{
		Items dto = SingletonMono<GameWork>.instance.FoxUser.items;
		ServerMasterDatabase database = ServerMasterData.GetDatabase();

		List<ItemProxy.InventoryInformation> informations = new List<ItemProxy.InventoryInformation>();
		foreach(KeyValuePair<string, int> entry in dto.gachaTicketItems)
        {
			foreach( ConfigGachaTicketItem configItem in database.ConfigItems.configGachaTicketItem )
			{
				if( configItem.type == entry.Key )
				{
					ItemProxy.InventoryInformation information = new ItemProxy.InventoryInformation();
					information.amount = entry.Value;
					information.configItem = configItem;
					informations.Add(information);
					break;
				}
			}
		}
		return informations;
	}

	/// <summary>
	/// Like GetLocalGachaTicketItems, but drops counts of zero or less and appends recovery items
	/// after the tickets, each group in dictionary enumeration order.
	/// </summary>
	public List<ItemProxy.InventoryInformation> GetLocalItems()
	{
		Items dto = SingletonMono<GameWork>.instance.FoxUser.items;
		ServerMasterDatabase database = ServerMasterData.GetDatabase();

		List<ItemProxy.InventoryInformation> informations = new List<ItemProxy.InventoryInformation>();
		foreach(KeyValuePair<string, int> entry in dto.gachaTicketItems)
        {
			foreach( ConfigGachaTicketItem configItem in database.ConfigItems.configGachaTicketItem )
			{
				if( configItem.type == entry.Key && entry.Value > 0 )
				{
					ItemProxy.InventoryInformation information = new ItemProxy.InventoryInformation();
					information.amount = entry.Value;
					information.configItem = configItem;
					informations.Add(information);
					break;
				}
			}
		}
		// Recovery items are matched by ConfigRecoveryType rather than by a type string.
		foreach(KeyValuePair<ConfigRecoveryType, int> entry in dto.recoveryItems)
        {
			foreach( ConfigRecoveryItem configItem in database.ConfigItems.configRecoveryItem )
			{
				if( configItem.type == entry.Key && entry.Value > 0 )
				{
					ItemProxy.InventoryInformation information = new ItemProxy.InventoryInformation();
					information.amount = entry.Value;
					information.configItem = configItem;
					informations.Add(information);
					break;
				}
			}
		}

		return informations;
	}

	public int GetItemAmount( int id )
	{
		//回復アイテムの場合はローカルから
		ItemProxy.ItemInformation information = GetInformationById( id );
		// The category picks the source: both recovery kinds read the user's count by recovery
		// type, while IncreaseAttribute returns the current maximum deck or inventory size rather
		// than a held count. Other categories assert and fall through to return 0.
		switch( information.category )
		{
			case ItemProxy.Category.Recovery:
				{
					ConfigRecoveryItem configItem = (ConfigRecoveryItem)information.configItem;
					return SingletonMono<UserProxy>.instance.GetRecoveryItemAmount(configItem.type);
				}
			case ItemProxy.Category.IncreaseAttribute:
				{
					ConfigIncreaseAttributeItem configItem = (ConfigIncreaseAttributeItem)information.configItem;
					switch( configItem.type )
					{
						case ConfigIncreaseAttributeType.DECK:
							return (int)SingletonMono<UserProxy>.instance.GetLocalMaxDeckSize();
						case ConfigIncreaseAttributeType.PLAYER:
							return (int)SingletonMono<UserProxy>.instance.GetLocalMaxInventorySize();
						default:
							DebugUtils.Assert( false, "unknown type" );
							break;
					}
					break;
				}
			case ItemProxy.Category.ExpireRecovery:
				{
					ConfigExpireRecoveryItem configItem = (ConfigExpireRecoveryItem)information.configItem;
					return SingletonMono<UserProxy>.instance.GetRecoveryItemAmount(configItem.type);
				}
			case ItemProxy.Category.ClubEmblem:
			case ItemProxy.Category.Currency:
			case ItemProxy.Category.GachaTicket:
			case ItemProxy.Category.LeagueEmblem:
            case ItemProxy.Category.Player:
            case ItemProxy.Category.Point:
            case ItemProxy.Category.Manager:
				DebugUtils.Assert( false, "not implemented yet:" + information.category.ToString() );
				break;
		}

		return 0;
	}

	/// <summary>
	/// DtoConfigShopCategory.costTypeを引数に渡して現在の所持数を返す
	/// </summary>
	public long GetCurrentCost( ConfigShopCostType costType )
	{
		// Only SoccerCoin is handled; any other cost type asserts and returns 0.
		switch( costType )
		{
			case ConfigShopCostType.SoccerCoin:
				{
					//コインは専用で取ってくるため
					return SingletonMono<UserProxy>.instance.GetLocalSoccerCoin();
				}
			default:
				DebugUtils.Assert( false, "unknown cost type" );
				break;
		}

		return 0L;
	}

	/// <summary>
	/// サーバーに一つ回復リクエスト
	/// （実際の使用数に合わせて自分側を変える）
	/// </summary>
	public void RequestUseRecoveryItem( )
	{
		// Asks the server to use one HP recovery item; the reply is parsed as SingleFoxUserOutDto
		// and reaches OnHttpSuccess, and local counts are not changed here.
		UseRecoveryItemInDto parameter = new UseRecoveryItemInDto ();
		parameter.type = ConfigRecoveryType.HP_RECOVERY;
		httpSendRequest.Send<SingleFoxUserOutDto>( HttpCommand.use_recovery_item, parameter, null);
	}

	/// <summary>
	/// サーバーに一つ回復リクエスト
	/// （実際の使用数に合わせて自分側を変える）
	/// </summary>
	public void RequestUseRecoveryTicketItem()
	{
        // Same request as RequestUseRecoveryItem, differing only in the gacha ticket recovery
        // type.
        UseRecoveryItemInDto parameter = new UseRecoveryItemInDto();
        parameter.type = ConfigRecoveryType.GACHA_TICKET_RECOVERY;
        httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.use_recovery_item, parameter, null);
	}

    //ガチャチケットを検索するメソッド
    public ConfigGachaTicketItem FindGachaTicketItem( string type )
	{
		ServerMasterDatabase database = ServerMasterData.GetDatabase();

		List<ConfigGachaTicketItem> configGachaTicketItems = database.ConfigItems.configGachaTicketItem;
		if( configGachaTicketItems != null )
		{
			// List.Find returns the first ticket whose type string is equal, or null when none
			// matches.
			return configGachaTicketItems.Find(x => x.type == type);
		}

		return null;
	}
}
