
/*
 * Reports degree of success, gained and inheritance bonus XP, level-up and skill-level-up counts,
 * and the trained Player with the user fields.
 */
namespace FOX3api {
	public class PlayerTrainingOutDto: SingleFoxUserOutDto {
		public PlayerTrainingOutDto() { }

		// 成功度
		public int degreeOfSuccess { get; set; }

		// 得たXP
		public int gainedXp { get; set; }

		// 相伝でもらえたボーナスXP
		public int inheritanceBonusXp { get; set; }

		public int levelUpCount { get; set; }

		public int skillLevelUpCount { get; set; }

		// 育成された選手
		public Player trainedPlayer { get; set; }
	}
}
