using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// The notices shown on the home top.
	/// </summary>
	public class ScreenTopNoticeList
	{
		public ScreenTopNoticeList()
		{
		}

		public List<ScreenTopNotice> screenTopNotices { get; set; }
	}
}
