/*
 * Describes one gacha event group for display: image names, category and billboard types, the meta
 * ids it covers, and where it appears. Placement comes in four sets (home button, home top, scout
 * top and scout banner), each with a show flag and a redirect type; all but the scout banner also
 * carry a priority int.
 */
using System.Collections.Generic;

namespace FOX3api
{
	public class GachaEventGroupDetail
	{
		public GachaEventGroupDetail()
		{
		}

		public string background { get; set; }

		public string bannerImage { get; set; }

		public ConfigBillboardType billboardType { get; set; }

		public string buttonImage { get; set; }

		public ConfigGachaCategoryType categoryType { get; set; }

		public string eyeCatcher { get; set; }

		public List<string> featuredPlayerIdAndRarity { get; set; }

		public List<int> gachaMetaIds { get; set; }

		public int homeButtonPriority { get; set; }

		public ConfigRedirectType homeButtonRedirectType { get; set; }

		public int homeTopPriority { get; set; }

		public ConfigRedirectType homeTopRedirectType { get; set; }

		public int id { get; set; }

		public ConfigRedirectType scoutBannerRedirectType { get; set; }

		public int scoutTopPriority { get; set; }

		public ConfigRedirectType scoutTopRedirectType { get; set; }

		public bool showHomeButton { get; set; }

		public bool showHomeTop { get; set; }

		public bool showScoutBanner { get; set; }

		public bool showScoutTop { get; set; }

		public string topImage { get; set; }

		public string webview { get; set; }
	}
}
