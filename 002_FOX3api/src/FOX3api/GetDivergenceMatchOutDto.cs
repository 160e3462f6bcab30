using System;
using System.Collections.Generic;

namespace FOX3api {

  /// <summary>
  /// Full divergence map state for an event; any stage, difficulty or league id of 0 means nothing
  /// is selected yet.
  /// </summary>
  public class GetDivergenceMatchOutDto: SingleFoxUserOutDto {
		public GetDivergenceMatchOutDto() { }
		/// <summary>
		/// Replay and reset flags tell the client whether it may replay the current stage or reset
		/// the event.
		/// </summary>
		public bool canReplayCurrentStage { get; set; }
		public Boolean canResetEvent { get; set; }
		/// <summary>
		/// How many times the match may be played, read together with countType.
		/// </summary>
		public int count { get; set; }
		// Provides an information about the remainingCount limit :
		// NoLimit => no limit for this match
		// League => the user can play this match n times per league
		// Total => the user can play this match n times in total
		public DivergenceCountType countType { get; set; }
		// Difficulty selected for current stage: 0 if not yet selected
		public int currentDifficulty { get; set; }
		// League selected for current stage: 0 if not yet initiated
		public int currentLeague { get; set; }
		// The user's current stage : can be 0 if he has not started a match yet
		public int currentStageId { get; set; }
		/* Current available Stages . */
		/* If the user's current stage is null (stage id 0) : list of first stages for the event */
		/* Otherwise : list of stages reachable from current stage id for the whole event */
		// A tier is a list of stages that are only reachable once the previous stages are cleared
		public Dictionary<int, DivergenceMatchStageConfig> currentTier { get; set; }
		/// <summary>
		/// Depth of the user's position on the map.
		/// </summary>
		public int depth { get; set; }
		/* Difficulty Levels */
		public DivergenceMatchDifficultyConfig difficultyLevel1 { get; set; }
		public DivergenceMatchDifficultyConfig difficultyLevel2 { get; set; }
		public DivergenceMatchDifficultyConfig difficultyLevel3 { get; set; }
		public DivergenceMatchDifficultyConfig difficultyLevel4 { get; set; }
		public DivergenceMatchDifficultyConfig difficultyLevel5 { get; set; }
		public DivergenceMatchDifficultyConfig difficultyLevel6 { get; set; }
		public List<DivergenceMatchStageConfig> entryStages { get; set; }
		// Indicates if a stage is being selected, current Stage needs to be filled
		public bool isStageSelected { get; set; }
		public bool isStagesRouteLocked { get; set; }
		/* Next Stage available from currentTier or first stages, with their reachability (to display them on map) */
		/* A tier is a list of stages that are only reachable once the previous stages are cleared */
		public Dictionary<int, DivergenceMatchStageConfig> nextTier { get; set; }
		/// <summary>
		/// Whether each stage in nextTier is unlocked, keyed by the same ids as nextTier.
		/// </summary>
		public Dictionary<int, Boolean> nextTierUnlock { get; set; }
		public DivergenceMatchStageConfig previousStage { get; set; }
		/// <summary>
		/// Remaining play count per key, limited in the way countType describes.
		/// </summary>
		public Dictionary<int, int> remainingCountMap { get; set; }
		public bool replayedLast { get; set; }
		public List<int> unlockedDifficulties { get; set; }
		public List<int> unlockedEntryStages { get; set; }
		// Flags leagues the user can select
		// Depending on the map structure (8 Clubs or different leagues)
		// The user might have to clear entire leagues before reaching new ones
		public List<int> unlockedLeagues { get; set; }
	}


}
