/*
 * Plain holders for a language name, a league division, level-up results, a compact user view with
 * captain and league ids, and a log event carrying category, type, payload and timestamp.
 */
namespace FOX3api
{
	public class Language
	{
		public Language()
		{
		}

		public string name { get; set; }
	}
	public class LeagueDivision
	{
		public LeagueDivision()
		{
		}

		public int id { get; set; }

		public string name { get; set; }

		public int numberOfDivisions { get; set; }
	}
	public class LevelUpInfo
	{
		public LevelUpInfo()
		{
		}

		public int maxStaminaIncrease { get; set; }

		public int numberOfLevelUp { get; set; }
	}
	public class LightUser
	{
		public LightUser()
		{
		}

		public SimplePlayer captain { get; set; }

		public int divisionId { get; set; }

		public int id { get; set; }

		public int leagueId { get; set; }

		public int level { get; set; }

		public string name { get; set; }
	}
	public class LogEvent
	{
		public LogEvent()
		{
		}

		public ICategory category { get; set; }

		public EventType eventType { get; set; }

		/// <summary>
		/// Typed as object, so any payload fits and readers must cast or inspect it.
		/// </summary>
		public object message { get; set; }

		public ISubcategory subcategory { get; set; }

		public long ts { get; set; }
	}
}
