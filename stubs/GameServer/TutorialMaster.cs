// Game server stand-in: the navigator's lines of the tutorials (ConfigNavigators). NaviProxy finds a
// tutorial step's line as a TUTORIAL_BUTTON detail of the step's priority (page) whose first condition
// is an EQUAL TUTORIAL_KEY condition named after the step ("TUTORIAL_STEP.START_HOME_1").
using System.Collections.Generic;
using FOX3api;

namespace GameServer
{
	public static class TutorialMaster
	{
		const int FirstId = 1000;

		// The step key and its pages (priority 1, 2, ...).
		static readonly string[][] lines =
		{
			new[] { "TUTORIAL_STEP.START_HOME_1", "Welcome, manager! I'm your assistant.", "Let's get your club ready for its first season." },
			new[] { "TUTORIAL_STEP.HEAD_COACH_LIST_1", "These are the head coaches. A head coach trains your players." },
			new[] { "TUTORIAL_STEP.HOME_SHOP_1", "A club needs stars. Let's scout a new player in the shop." },
			new[] { "TUTORIAL_STEP.GACHA_RESULT_1", "A fine signing! Let's put the new player in the team." },
			new[] { "TUTORIAL_STEP.TEAM_DECK_START", "This is your team. The eleven on the pitch play the match." },
			new[] { "TUTORIAL_STEP.TEAM_DECK_EXPLAIN", "Drag the new player onto a player of the same position to swap them." },
			new[] { "TUTORIAL_STEP.TEAM_DECK_CONFIRM", "The team is stronger now. Save the team to keep it." },
			new[] { "TUTORIAL_STEP.TEAM_DECK_CONTINUE", "Now let's play a match." },
			new[] { "TUTORIAL_STEP.HOME_MATCH_1", "Official matches are played here." },
			new[] { "TUTORIAL_STEP.MATCH_TOP_1", "Win league matches to climb the grades." },
			new[] { "TUTORIAL_STEP.MATCH_SETTING_1", "Check your team before kick-off." },
			new[] { "TUTORIAL_STEP.HOME_CHALLENGE_1", "Players grow through challenges. Let's try one." },
			new[] { "TUTORIAL_STEP.CHALLENGE_START_1", "Pick a challenge for your players." },
			new[] { "TUTORIAL_STEP.CHALLENGE_KADAI_READY_1", "The head coach sets the training. Let's start." },
			new[] { "TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_START", "Choose a training for the day." },
			new[] { "TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_MID", "Good. One more training." },
			new[] { "TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_LAST", "The last training of the challenge." },
			new[] { "TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_RESULT_1", "Your players have grown!" },
			new[] { "TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1", "Last of all, tell me your name, manager." },
			new[] { "TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1", "That's all you need to know. Good luck this season!" },
			new[] { "TUTORIAL_STEP_MATCH_SUB.NAVI_1", "Tap a player to bring on a substitute." },
			new[] { "TUTORIAL_STEP_MATCH_SUB.NAVI_2", "Tired players play worse." },
			new[] { "TUTORIAL_STEP_MATCH_SUB.NAVI_3", "A fresh player keeps the team strong." },
			new[] { "TUTORIAL_STEP_MATCH_SUB.NAVI_4", "Make your changes and the match goes on." },
			new[] { "TUTORIAL_STEP_MATCH_LEAGUE.GRADE_UP_1", "You went up a grade! Stronger clubs await." },
			new[] { "TUTORIAL_STEP_MATCH_LEAGUE.HEAD_COACH_LIST_2_1", "New head coaches come with each grade." },
			new[] { "TUTORIAL_STEP_CHALLENGE.NAVI", "Challenges use tickets, which come back over time." },
		};

		public static void Build(ConfigNavigators c)
		{
			int id = FirstId;
			foreach (var line in lines)
			{
				int condition = id++;
				c.configNaviCondition.Add(new ConfigNaviCondition { id = condition, name = line[0], condition = ConfigNaviConditionType.TUTORIAL_KEY, operatorType = ConfigNaviOperatorType.EQUAL, value = "" });
				for (int page = 1; page < line.Length; page++)
					c.configNavigatorDetail.Add(new ConfigNavigatorDetail { id = id++, comment = line[page], action = "", image = "Navi01", conditionIdCsv = condition.ToString(), priority = page, probability = 100, occurrence = 0, season = "", screen = ConfigScreenType.TUTORIAL_BUTTON });
			}
		}
	}
}
