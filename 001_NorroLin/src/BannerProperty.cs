/*
 * Wraps one Options value per banner: each of three constructors fills it, the getters read it
 * back, and two comparisons order banners. CompareTo sorts by Options.priority alone.
 * CompareToForEventList sorts by list type, then event priority, then event id. No member here
 * changes the stored options after construction.
 */
using System;
using FOX3api;

// Properties that can be set to banners of events displayed in the library
public class BannerProperty : IComparable<BannerProperty>
{
	private Options options;
	
	public enum EventType
	{
		None,
		Gacha,
		Campaign,
		SpecialMatch,
		PointExchange,
		Shop,
		ShopBundle,
		DivergenceMatch,
	}

	public struct Options
	{
		public int priority;
		public string imageUrl;
		public string titleText;
		public ConfigRedirectType configRedirectType;
		public ConfigEventListType configEventListType;
		public EventMeta eventMeta;
		public EventType eventType;
		public ClientGachaEvent gachaEvent;
		public GachaEventGroupDetail gachaEventGroupDetail;
		public int groupId;
	}

	/// <summary>
	/// Priority, titleText, groupId and both gacha fields stay at their defaults, so CompareTo
	/// ranks these banners as priority 0.
	/// </summary>
	public BannerProperty(EventMeta eventMeta, EventType eventType, ConfigRedirectType redirectType)
	{
		Options options = new Options();
		options.imageUrl = eventMeta.bannerImage;
		options.configRedirectType = redirectType;
		options.configEventListType = eventMeta.eventListType;
		options.eventMeta = eventMeta;
		options.eventType = eventType;

		this.options = options;
	}

	/// <summary>
	/// Priority, title and redirect type come from the config entry, while the image URL and list
	/// type still come from eventMeta.
	/// </summary>
	public BannerProperty(ConfigEventMeta configEventMeta, EventMeta eventMeta, EventType eventType, int groupId)
	{
		Options options = new Options();
		options.priority = configEventMeta.homeTopPriority;
		options.imageUrl = eventMeta.bannerImage;
		options.titleText = configEventMeta.titleText;
		options.configRedirectType = configEventMeta.homeTopRedirectType;
		options.configEventListType = eventMeta.eventListType;
		options.eventMeta = eventMeta;
		options.eventType = eventType;
		options.groupId = groupId;

		this.options = options;
	}

	/// <summary>
	/// This is the only constructor that can set gachaEvent and gachaEventGroupDetail, since the
	/// other two never assign them.
	/// </summary>
	public BannerProperty(Options options)
	{
        this.options = options;
	}

	// Greater priority = Higher
	public int CompareTo(BannerProperty bannerProperty)
	{
		// The order is ascending: priorities 2 and 5 give a negative result, so a plain sort puts
		// 2 first.
		return this.options.priority.CompareTo(bannerProperty.options.priority);
	}

	public string GetUrl()
	{
		return options.imageUrl;
	}

	public string GetWebViewUrl()
	{
		return options.eventMeta.webview;
	}

	public string GetTitleText()
	{
		return options.titleText;
	}

	public ConfigRedirectType GetRedirectType()
	{
		return options.configRedirectType;
	}
	public ConfigEventListType GetConfigEventListType()
	{
		return options.configEventListType;
	}

	public int CompareToForEventList(BannerProperty bannerProperty)
	{
		// Each later key breaks ties only: with equal list types and event priorities 3 and 7 this
		// returns 3 - 7 = -4, so the first banner sorts earlier.
		if (this.options.configEventListType != bannerProperty.options.configEventListType)
		{
			return this.options.configEventListType - bannerProperty.options.configEventListType;
		}
		else if (this.options.eventMeta.priority != bannerProperty.options.eventMeta.priority)
		{
			return this.options.eventMeta.priority - bannerProperty.options.eventMeta.priority;
		}
		else
		{
			return this.options.eventMeta.eventId - bannerProperty.options.eventMeta.eventId;
		}
	}

	public long GetEventEnd()
	{
		return options.eventMeta.end;
	}

	public EventType GetEventType()
	{
		return options.eventType;
	}

	public int GetEventId()
	{
		return options.eventMeta.eventId;
	}

	public ClientGachaEvent GetGachaEvent()
	{
		return options.gachaEvent;
	}

	public GachaEventGroupDetail GetGachaEventGroupDetail()
	{
		return options.gachaEventGroupDetail;
	}

	public int GetGroupId()
	{
		return options.groupId;
	}

	/// <summary>
	/// Returns the same eventMeta.webview value as GetWebViewUrl.
	/// </summary>
	public string GetWebView()
	{
		return options.eventMeta.webview;
	}
}
