/*
 * Holds a maximum plus user and opponent point counts, with no logic.
 */
namespace FOX3api
{
	public class Gauge
	{
		public Gauge()
		{
		}

		public int maxPoints { get; set; }

		public int opponentPoints { get; set; }

		public int userPoints { get; set; }
	}
}
