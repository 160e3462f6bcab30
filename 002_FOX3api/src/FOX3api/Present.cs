/*
 * One present box entry, described by its title and text, its item, level and rarity, any stat
 * boost, and two times.
 */
namespace FOX3api
{
	/// <summary>
	/// One entry of the present box.
	/// </summary>
	public class Present
	{
		public Present()
		{
		}

		public long expirationTime { get; set; }

		public int itemId { get; set; }

		public int level { get; set; }

		public int presentId { get; set; }

		public int rarityId { get; set; }

		public PlayerStats statsBoost { get; set; }

		public string text { get; set; }

		public long timestamp { get; set; }

		public string title { get; set; }
	}
}
