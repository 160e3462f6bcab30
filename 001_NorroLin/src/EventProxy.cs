using UnityEngine;
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;

/// <summary>
/// Holds the running events the server sent (with the home data or by get_events), and gives the
/// screens their events and banner lists. The events seen by the player are kept in PlayerPrefs,
/// so unseen ones carry a "new" flag.
/// </summary>
public class EventProxy : BaseProxy<EventProxy>
{
	private const string SEEN_EVENTS_KEY = "EventProxy.SeenEvents";

	private GetEventsOutDto cachedEvents;
	private string eventsMd5;
	private RequestCompleted eventCallback;

	private HashSet<int> seenEventIds;
	private Dictionary<int, bool> newEventFlags = new Dictionary<int, bool>();

	public static EventProxy Create(GameObject go)
	{
		EventProxy proxy = go.AddComponent<EventProxy>();
		proxy.InitProxy();
		return proxy;
	}

	protected override void InitProxy()
	{
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
	}

	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}

	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log("EventProxy:OnHttpSuccess");
		GetEventsOutDto dto = param as GetEventsOutDto;
		if (dto != null && dto.events != null)
		{
			cachedEvents = dto;
		}
		if (eventCallback != null)
		{
			eventCallback(httpSendRequest.lastCommand, param);
		}
		if (requestCompleted != null)
		{
			requestCompleted(httpSendRequest.lastCommand, param);
		}
	}

	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.Log("EventProxy:OnHttpFailed");
		if (requestFailed != null)
		{
			requestFailed(param);
		}
	}

	#region event data

	/// <summary>
	/// Called with every home data answer. The server leaves the events out when the md5 sent
	/// with the request still matches; the events held are kept then.
	/// </summary>
	public void SetEventsDataFromHomeData(LoginOutDto loginOutDto)
	{
		if (loginOutDto == null)
		{
			return;
		}
		if (loginOutDto.events != null && loginOutDto.events.events != null)
		{
			cachedEvents = loginOutDto.events;
			eventsMd5 = loginOutDto.eventsMd5;
		}
	}

	/// <summary>
	/// md5 of the events held, empty while none are held.
	/// </summary>
	public string GetMd5()
	{
		return (cachedEvents != null && eventsMd5 != null) ? eventsMd5 : string.Empty;
	}

	/// <summary>
	/// The events held; an empty set before any arrived.
	/// </summary>
	public GetEventsOutDto GetCachedEvents()
	{
		if (cachedEvents == null || cachedEvents.events == null)
		{
			GetEventsOutDto empty = new GetEventsOutDto();
			empty.events = new ClientEvents();
			return empty;
		}
		return cachedEvents;
	}

	private ClientEvents Events
	{
		get { return GetCachedEvents().events; }
	}

	/// <summary>
	/// The callback that hears of every answer of get_events.
	/// </summary>
	public void SetEventCallback(RequestCompleted callback)
	{
		eventCallback = callback;
	}

	/// <summary>
	/// Fetches all running events from the server.
	/// </summary>
	public void GetAllEvents()
	{
		httpSendRequest.Send<GetEventsOutDto>(HttpCommand.get_events, new BaseInputDto());
	}

	private static List<T> OrEmpty<T>(List<T> list)
	{
		return list ?? new List<T>();
	}

	public List<ClientShopEvent> GetShopEvents()
	{
		return Events.shopEvents;
	}

	public List<ClientShopBundleEvent> GetShopBundleEvents()
	{
		return OrEmpty(Events.shopBundleEvents);
	}

	public List<ClientAchievementEvent> GetAchievementEvents()
	{
		return OrEmpty(Events.achievementEvents);
	}

	public List<ClientSerialCodeEvent> GetSerialCodeEvents()
	{
		return OrEmpty(Events.serialCodeEvents);
	}

	public List<ClientPointExchange> GetPointExchangeEvents()
	{
		return OrEmpty(Events.pointsExchangeEvents);
	}

	public List<ClientPointTransfer> GetPointTransferEvents()
	{
		return OrEmpty(Events.pointsTransferEvents);
	}

	private static T FindByEventId<T>(List<T> list, int eventId) where T : class, IEventMetaHolder
	{
		if (list == null)
		{
			return null;
		}
		return list.Find(e => e.eventMeta != null && e.eventMeta.eventId == eventId);
	}

	public ClientPointTransfer GetClientPointTransferEventById(int id)
	{
		return FindByEventId(Events.pointsTransferEvents, id);
	}

	public ClientPointsEvent GetPointsEvent(int eventId)
	{
		return FindByEventId(Events.pointsEvents, eventId);
	}

	public ClientDivergentMatchEvent GetDivergentMatchEventById(int eventId)
	{
		return FindByEventId(Events.divergentMatchEvents, eventId);
	}

	public ClientSpecialMatchEvent FindSpecialMatchEventById(int eventId)
	{
		return FindByEventId(Events.specialMatchEvents, eventId);
	}

	/// <summary>
	/// The special matches of the group that the given one belongs to, in event priority order.
	/// </summary>
	public List<ClientSpecialMatchEvent> FindSpecialMatchEventsGroupById(int eventId)
	{
		List<ClientSpecialMatchEvent> ret = new List<ClientSpecialMatchEvent>();
		ClientSpecialMatchEvent selected = FindSpecialMatchEventById(eventId);
		if (selected == null)
		{
			return ret;
		}
		foreach (ClientSpecialMatchEvent e in OrEmpty(Events.specialMatchEvents))
		{
			if (e.groupId == selected.groupId)
			{
				ret.Add(e);
			}
		}
		ret.Sort((a, b) => a.eventMeta.priority.CompareTo(b.eventMeta.priority));
		return ret;
	}

	/// <summary>
	/// The login bonus campaign of that id.
	/// </summary>
	public ClientCampaignEvent GetCampaignEvent(int campaignId)
	{
		List<ClientCampaignEvent> list = OrEmpty(Events.campaignEvents);
		ClientCampaignEvent found = list.Find(e => e.id == campaignId);
		return found ?? FindByEventId(list, campaignId);
	}

	/// <summary>
	/// Multiplier of the training XP from the running XP_UP training events; 1 without any.
	/// </summary>
	public float GetEventsExpCoefficient()
	{
		return GetEventsTpCoefficient(ConfigTrainingEventType.XP_UP);
	}

	/// <summary>
	/// Multiplier from the running training events of that type; 1 without any.
	/// </summary>
	public float GetEventsTpCoefficient(ConfigTrainingEventType eventType)
	{
		float coefficient = 1f;
		foreach (ClientTrainingEvent e in OrEmpty(Events.trainingEvents))
		{
			if (e.eventType == eventType)
			{
				coefficient *= e.coefficient;
			}
		}
		return coefficient;
	}

	/// <summary>
	/// Event times are Unix times in milliseconds; the result is local time.
	/// </summary>
	public DateTime UnixTimeToDateTime(long unixTimeMs)
	{
		return HttpSendRequest.unixTime.AddMilliseconds(unixTimeMs).ToLocalTime();
	}

	#endregion

	#region banners

	private static List<BannerProperty> SortByPriority(List<BannerProperty> list)
	{
		// Highest priority first.
		list.Sort((a, b) => b.CompareTo(a));
		return list;
	}

	/// <summary>
	/// The events that have banners, with their kind.
	/// </summary>
	private IEnumerable<KeyValuePair<ConfigEventMeta, BannerProperty.EventType>> BannerEvents()
	{
		ClientEvents events = Events;
		foreach (var e in OrEmpty(events.campaignEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.Campaign);
		foreach (var e in OrEmpty(events.specialMatchEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.SpecialMatch);
		foreach (var e in OrEmpty(events.divergentMatchEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.DivergenceMatch);
		foreach (var e in OrEmpty(events.pointsExchangeEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.PointExchange);
		foreach (var e in OrEmpty(events.shopEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.Shop);
		foreach (var e in OrEmpty(events.shopBundleEvents)) yield return new KeyValuePair<ConfigEventMeta, BannerProperty.EventType>(e, BannerProperty.EventType.ShopBundle);
	}

	private static EventMeta MetaOf(ConfigEventMeta config)
	{
		IEventMetaHolder holder = config as IEventMetaHolder;
		return holder != null ? holder.eventMeta : null;
	}

	/// <summary>
	/// Gacha banners, one per gacha group, built from the group detail.
	/// </summary>
	private List<BannerProperty> GachaBanners(Func<GachaEventGroupDetail, bool> show, Func<GachaEventGroupDetail, int> priority, Func<GachaEventGroupDetail, ConfigRedirectType> redirect)
	{
		List<BannerProperty> ret = new List<BannerProperty>();
		ClientEvents events = Events;
		if (events.gachaEvents == null || events.gachaEventGroupDetails == null)
		{
			return ret;
		}
		HashSet<int> groups = new HashSet<int>();
		foreach (ClientGachaEvent gacha in events.gachaEvents)
		{
			GachaEventGroupDetail detail;
			if (gacha.eventMeta == null || !groups.Add(gacha.groupId) || !events.gachaEventGroupDetails.TryGetValue(gacha.groupId, out detail) || !show(detail))
			{
				continue;
			}
			BannerProperty.Options options = new BannerProperty.Options();
			options.priority = priority(detail);
			options.imageUrl = detail.bannerImage;
			options.configRedirectType = redirect(detail);
			options.configEventListType = gacha.eventMeta.eventListType;
			options.eventMeta = gacha.eventMeta;
			options.eventType = BannerProperty.EventType.Gacha;
			options.gachaEvent = gacha;
			options.gachaEventGroupDetail = detail;
			options.groupId = gacha.groupId;
			ret.Add(new BannerProperty(options));
		}
		return ret;
	}

	public List<BannerProperty> GetHomeTopBannerSortedList()
	{
		List<BannerProperty> ret = GachaBanners(d => d.showHomeTop, d => d.homeTopPriority, d => d.homeTopRedirectType);
		foreach (var pair in BannerEvents())
		{
			EventMeta meta = MetaOf(pair.Key);
			if (meta != null && pair.Key.showHomeTop)
			{
				ret.Add(new BannerProperty(pair.Key, meta, pair.Value, 0));
			}
		}
		return SortByPriority(ret);
	}

	public List<BannerProperty> GetHomeScoutMainBannerSortedList()
	{
		List<BannerProperty> ret = GachaBanners(d => d.showScoutTop, d => d.scoutTopPriority, d => d.scoutTopRedirectType);
		AddEventBanners(ret, e => e.showScoutTop, (e, meta) => e.scoutTopPriority, e => e.scoutTopRedirectType);
		return SortByPriority(ret);
	}

	private List<BannerProperty> MatchBanners(Func<ConfigEventMeta, bool> show, Func<ConfigEventMeta, ConfigRedirectType> redirect)
	{
		List<BannerProperty> ret = new List<BannerProperty>();
		AddEventBanners(ret, show, (e, meta) => meta.priority, redirect);
		return SortByPriority(ret);
	}

	/// <summary>
	/// Adds a banner for each event with banners that shows at the place.
	/// </summary>
	private void AddEventBanners(List<BannerProperty> ret, Func<ConfigEventMeta, bool> show, Func<ConfigEventMeta, EventMeta, int> priority, Func<ConfigEventMeta, ConfigRedirectType> redirect)
	{
		foreach (var pair in BannerEvents())
		{
			EventMeta meta = MetaOf(pair.Key);
			if (meta != null && show(pair.Key))
			{
				BannerProperty.Options options = new BannerProperty.Options();
				options.priority = priority(pair.Key, meta);
				options.imageUrl = meta.bannerImage;
				options.titleText = pair.Key.titleText;
				options.configRedirectType = redirect(pair.Key);
				options.configEventListType = meta.eventListType;
				options.eventMeta = meta;
				options.eventType = pair.Value;
				ret.Add(new BannerProperty(options));
			}
		}
	}

	public List<BannerProperty> GetHomeMatchTopBannerSortedList()
	{
		return MatchBanners(e => e.showMatchEvent, e => e.matchEventRedirectType);
	}

	public List<BannerProperty> GetHomeMatchPvpBannerSortedList()
	{
		return MatchBanners(e => e.showMatchPvp, e => e.matchPvpRedirectType);
	}

	private List<BannerProperty> KindBanners<T>(List<T> events, BannerProperty.EventType eventType) where T : ConfigEventMeta, IEventMetaHolder
	{
		List<BannerProperty> ret = new List<BannerProperty>();
		foreach (T e in OrEmpty(events))
		{
			if (e.eventMeta != null)
			{
				ret.Add(new BannerProperty(e, e.eventMeta, eventType, 0));
			}
		}
		return ret;
	}

	public List<BannerProperty> GetPointExchangeBannerList()
	{
		return KindBanners(Events.pointsExchangeEvents, BannerProperty.EventType.PointExchange);
	}

	public List<BannerProperty> GetShopBannerList()
	{
		return KindBanners(Events.shopEvents, BannerProperty.EventType.Shop);
	}

	public List<BannerProperty> GetShopBundleBannerList()
	{
		return KindBanners(Events.shopBundleEvents, BannerProperty.EventType.ShopBundle);
	}

	/// <summary>
	/// The events of the event list (special and divergence matches), in list order: list type,
	/// then event priority, then event id.
	/// </summary>
	public List<BannerProperty> GetEventBannerSortedList()
	{
		List<BannerProperty> ret = new List<BannerProperty>();
		ret.AddRange(KindBanners(Events.specialMatchEvents, BannerProperty.EventType.SpecialMatch));
		ret.AddRange(KindBanners(Events.divergentMatchEvents, BannerProperty.EventType.DivergenceMatch));
		ret.Sort((a, b) => a.CompareToForEventList(b));
		return ret;
	}

	#endregion

	#region new event flags

	private HashSet<int> SeenEventIds
	{
		get
		{
			if (seenEventIds == null)
			{
				seenEventIds = new HashSet<int>();
				string saved = PlayerPrefs.GetString(SEEN_EVENTS_KEY, string.Empty);
				foreach (string token in saved.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int id;
					if (int.TryParse(token, out id))
					{
						seenEventIds.Add(id);
					}
				}
			}
			return seenEventIds;
		}
	}

	private List<int> RunningEventIds()
	{
		List<int> ids = new List<int>();
		foreach (var pair in BannerEvents())
		{
			EventMeta meta = MetaOf(pair.Key);
			if (meta != null)
			{
				ids.Add(meta.eventId);
			}
		}
		return ids;
	}

	/// <summary>
	/// Works out which running events the player has not seen yet. The flags stay as they are
	/// until the next call, even for events marked seen meanwhile, so a screen still shows them.
	/// </summary>
	public void UpdateNewEventFlags()
	{
		newEventFlags.Clear();
		foreach (int id in RunningEventIds())
		{
			newEventFlags[id] = !SeenEventIds.Contains(id);
		}
	}

	public bool GetNewEventFlag(int eventId)
	{
		bool flag;
		if (newEventFlags.TryGetValue(eventId, out flag))
		{
			return flag;
		}
		return !SeenEventIds.Contains(eventId);
	}

	/// <summary>
	/// Records the events as seen by the player.
	/// </summary>
	public void MarkNewEventFlags(int[] eventIds)
	{
		bool changed = false;
		foreach (int id in eventIds)
		{
			changed |= SeenEventIds.Add(id);
		}
		if (changed)
		{
			PlayerPrefs.SetString(SEEN_EVENTS_KEY, string.Join(",", new List<int>(SeenEventIds).ConvertAll(i => i.ToString()).ToArray()));
			PlayerPrefs.Save();
		}
	}

	#endregion

	/// <summary>
	/// Deletes the downloaded event images that no running event uses any more.
	/// </summary>
	public void DeleteUnusedImagePoolImages()
	{
		List<string> used = new List<string>();
		foreach (var pair in BannerEvents())
		{
			AddImages(used, MetaOf(pair.Key));
		}
		ClientEvents events = Events;
		foreach (var e in OrEmpty(events.gachaEvents))
		{
			AddImages(used, e.eventMeta);
		}
		if (events.gachaEventGroupDetails != null)
		{
			foreach (GachaEventGroupDetail detail in events.gachaEventGroupDetails.Values)
			{
				AddImage(used, detail.bannerImage);
				AddImage(used, detail.buttonImage);
				AddImage(used, detail.topImage);
				AddImage(used, detail.background);
			}
		}
		SingletonMono<ImagePool>.instance.ClearOtherFiles(used.ToArray());
	}

	private static void AddImages(List<string> list, EventMeta meta)
	{
		if (meta == null)
		{
			return;
		}
		AddImage(list, meta.bannerImage);
		AddImage(list, meta.buttonImage);
		AddImage(list, meta.eventImage);
		AddImage(list, meta.topImage);
	}

	private static void AddImage(List<string> list, string url)
	{
		if (!string.IsNullOrEmpty(url) && !list.Contains(url))
		{
			list.Add(url);
		}
	}
}
