using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// Public profile together with friend counts, last login time and xpIfWin.
	/// </summary>
	public class GetPublicProfileOutDto: PublicUserOutDto {
		public GetPublicProfileOutDto() { }
		//The number of points the users has for the associated event
		public List<EventPoint> eventPoints { get; set; }
		public long lastLogin { get; set; }
		public int numberOfFriendReqReceived { get; set; }
		public int numberOfFriendReqSent { get; set; }
		public int numberOfFriends { get; set; }
		/// <summary>
		/// XP the user gains by beating this user, when previewXP was requested.
		/// </summary>
		public int xpIfWin { get; set; }
	}
}
