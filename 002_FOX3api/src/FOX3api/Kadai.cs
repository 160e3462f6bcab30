/*
 * Data holders for kadai progress: a single kadai's xp and achievement flags, a manager with
 * active duration managers and an expiry, a training selection, a slot assignment and running
 * training counters. They are plain properties only, and nothing here updates counts or checks
 * that they agree.
 */
using System.Collections.Generic;

namespace FOX3api
{
	public class Kadai : AbstractChangeableObject
	{
		public Kadai()
		{
		}

		public bool achieved { get; set; }

		public int id { get; set; }

		public bool inChallenge { get; set; }

		public int psuedoXp { get; set; }

		public bool psuedoXpAchieved { get; set; }

		public int trialCount { get; set; }

		public int xp { get; set; }
	}
	public class KadaiManager : AbstractChangeableObject
	{
		public KadaiManager()
		{
		}

		public List<DurationManager> activeDurationManagers { get; set; }

		/// <summary>
		/// A 64-bit value, as is lastPermanentManagerId, while managerId is only an int.
		/// </summary>
		public long expiration { get; set; }

		public long lastPermanentManagerId { get; set; }

		public int managerId { get; set; }

		/// <summary>
		/// Maps an int key to a list of ints. A key may be absent and a stored list may be null, so
		/// guard both before reading.
		/// </summary>
		public Dictionary<int, List<int>> playersInvIdImpactedByManagerToKadaiList { get; set; }
	}
	public class KadaiSelectedForTraining : AbstractChangeableObject
	{
		public KadaiSelectedForTraining()
		{
		}

		public int kadaiId { get; set; }

		public bool kadaiSkill { get; set; }

		public int kadaiSkillId { get; set; }

		public int playerInvId { get; set; }

		public int recoveryCount { get; set; }
	}
	public class KadaiSlotData
	{
		public KadaiSlotData()
		{
		}

		public int kadaiId { get; set; }

		public int playerInvId { get; set; }

		public int slotId { get; set; }
	}
	public class KadaiTrainingStats : AbstractChangeableObject
	{
		public KadaiTrainingStats()
		{
		}

		public SuccessType boostTriggeredType { get; set; }

		public int consecExcellents { get; set; }

		public int consecNoAccidents { get; set; }

		public int consecTrainings { get; set; }

		public int consecutiveSuccesses { get; set; }

		public int count { get; set; }

		public int excellents { get; set; }

		public int successes { get; set; }
	}
}
