/*
 * Tracks the player's progress through the main tutorial and three side tutorials (match
 * substitution, match league, challenge), and offers helpers for name entry. The main step,
 * version, resume flag, gacha player id, side-tutorial finished flags and firing-message flag
 * persist in PlayerPrefs, while the side-tutorial step counters live only in fields.
 * ProgressTutorial advances the main step by one and reports it through a separate sender created
 * with IGNORE_ERROR. The other sender checks NG words and changes the username, and its results
 * reach requestCompleted. Name input can be cleaned with ValidateCharsANK or ValidateChars and
 * checked with HasEmoji and IsSpaceOnly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torravan;

using System.Text.RegularExpressions;

public class TutorialProxy : global::BaseProxy<TutorialProxy>
{

	public enum TUTORIAL_STEP_MATCH_SUB
	{
		NAVI_1,
		NAVI_2,
		NAVI_3,
		NAVI_4,
		FINISH
	}
	
	public enum TUTORIAL_STEP_CHALLENGE
	{
		NAVI,
		FINISH
	}
	
	public enum TUTORIAL_STEP_MATCH_LEAGUE
	{
		GRADE_UP_1,
		GRADE_UP_2,
		GRADE_UP_3,
		HEAD_COACH_LIST_2_1,
		FINISH
	}
	
	/// <summary>
	/// Saved as its integer value and advanced by adding 1, so inserting or reordering members
	/// changes the meaning of saved progress; TUTORIAL_AGREEMENT is 0, which is also what GetInt
	/// returns when nothing is saved.
	/// </summary>
	public enum TUTORIAL_STEP
	{
		TUTORIAL_AGREEMENT = 0,
		START_HOME_1,
		START_HOME_2,
		HOME_MANAGER_1,
		HEAD_COACH_LIST_1,
		HEAD_COACH_LIST_2,
		HEAD_COACH_COMPARE_1,
		HEAD_COACH_COMPARE_2,
		HEAD_COACH_COMPARE_3,
		HOME_SHOP_1,
		HOME_SHOP_2,
		SHOP_GACHA_1,
		SHOP_GACHA_2,
		GACHA_RESULT_1,
		GACHA_RESULT_2,
		HOME_TEAM_1,
		TEAM_DECK_START,
		TEAM_DECK_2,
		TEAM_DECK_EXPLAIN,
		TEAM_DECK_4,
		TEAM_DECK_5,
		TEAM_DECK_6,
		TEAM_DECK_7,
		TEAM_DECK_8,
		TEAM_DECK_9,
		TEAM_DECK_CONFIRM,
		TEAM_DECK_CONTINUE,
		TEAM_DECK_11,
		TEAM_DECK_12,
		HOME_MATCH_1,
		HOME_MATCH_2,
		MATCH_TOP_1,
		MATCH_TOP_2,
		MATCH_SETTING_1,
		MATCH_SETTING_2,
		MATCH_SETTING_3,
		MATCH_RESULT_1,
		HOME_CHALLENGE_1,
		HOME_CHALLENGE_2,
		CHALLENGE_START_1,
		CHALLENGE_START_2,
		CHALLENGE_KADAI_1,
		CHALLENGE_KADAI_READY_1,
		CHALLENGE_KADAI_READY_2,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_START,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_2,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_MID,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_3,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_LAST,
		CHALLENGE_CHALLENGE_TRAINING_SELECT_5,
		CHALLENGE_CHALLENGE_TRAINING_RESULT_1,
		CHALLENGE_CHALLENGE_TRAINING_RESULT_2,
		TUTORIAL_INPUT_NAME_1,
		TUTORIAL_INPUT_NAME_2,
		TUTORIAL_INPUT_NAME_3,
		TUTORIAL_FINISH_HOME_1,
		TUTORIAL_FINISH_HOME_2,
		TUTORIAL_FINISH_HOME_3,
		FINISH
	}
		
	/// <summary>
	/// Compared with the stored TutorialVersion in FinishTutorialIfOldVersion and sent with every
	/// step report.
	/// </summary>
	const string TUTORIAL_VERSION	= "1.1.3";

	const string TUTORIAL_PREF_VERSION_KEY = "TutorialProxy.Version";
	const string TUTORIAL_PREF_PROGRESS_KEY = "TutorialProxy.Progress";
	const string TUTORIAL_RESUME_KEY = "TutorialProxy.Resume";
	const string TUTORIAL_PREF_MATCH_SUMMARY_KEY = "TutorialProxy.MatchSummary";
	const string TUTORIAL_PREF_MATCH_LEAGUE_KEY = "TutorialProxy.MatchLeague";
	const string TUTORIAL_PREF_CHALLENGE_KEY = "TutorialProxy.Challenge";
	const string TUTORIAL_PREF_GACHA_KEY = "TutorialProxy.Gacha";
	const string TUTORIAL_PREF_FIRING_MESSAGE_KEY = "TutorialProxy.FiringMessage";

	/// <summary>
	/// Used only for step reports; the inherited httpSendRequest handles the NG-word check and
	/// username change.
	/// </summary>
	HttpSendRequest httpSendRequestSteps;
	/// <summary>
	/// Cache of ConfigLink master rows keyed by id, built on the first GetLinkUrl call.
	/// </summary>
	Dictionary<string, FOX3api.ConfigLink> linksById;
	/// <summary>
	/// Request body carrying a single string, shared by the NG-word check and the username change.
	/// </summary>
	class CheckInDto : FOX3api.BaseInputDto
	{
		public string str { get; set; }
	}
	
	TUTORIAL_STEP_MATCH_SUB currentMatchSubStep;
	TUTORIAL_STEP_MATCH_LEAGUE currentMatchLeagueStep;
	TUTORIAL_STEP_CHALLENGE currentChallengeStep;

	/// <summary>
	/// Counts calls to IncrementChallengeNaviCount; it is held only in memory and nothing here
	/// resets it.
	/// </summary>
	int challengeNaviCount = 0;
	/// <summary>
	/// These three marker chars are built from UTF-8 bytes and compared against each char in
	/// ValidateChars.
	/// </summary>
	char VARIATION_SELECTOR1 = Encoding.UTF8.GetChars (new byte[3]{ 0xEF, 0xB8, 0x8E })[0];
	char VARIATION_SELECTOR2 = Encoding.UTF8.GetChars (new byte[3]{ 0xEF, 0xB8, 0x8F })[0];
	char COMBINING_ENCLOSING_KEYCAP = Encoding.UTF8.GetChars (new byte[3]{ 0xE2, 0x83, 0xA3 })[0];
	
	/// <summary>
	/// Allows to know what step did the player have in the match league tutorial
	/// </summary>
	/// <value>The current match league step.</value>
	public TUTORIAL_STEP_MATCH_LEAGUE CurrentMatchLeagueStep {
		get {
			return this.currentMatchLeagueStep;
		}
		set {
			currentMatchLeagueStep = value;
		}
	}
	
	/// <summary>
	/// Allows to know what step did the player have in the challenge league tutorial
	/// </summary>
	/// <value>The current challenge step.</value>
	public TUTORIAL_STEP_CHALLENGE CurrentChallengeStep {
		get {
			return this.currentChallengeStep;
		}
		set {
			currentChallengeStep = value;
		}
	}
	
	/// <summary>
	/// Allows to know what step did the player have in the match sub tutorial
	/// </summary>
	/// <value>The current match sub step.</value>
	public TUTORIAL_STEP_MATCH_SUB CurrentMatchSubStep {
		get {
			return this.currentMatchSubStep;
		}
		set {
			currentMatchSubStep = value;
		}
	}
	
	/// <summary>
	/// Persisted in PlayerPrefs; reads 0 when never set.
	/// </summary>
	public int TutorialGachaPlayerId {
		get {
			return PlayerPrefs.GetInt (TUTORIAL_PREF_GACHA_KEY); 
		}
		set {
			PlayerPrefs.SetInt (TUTORIAL_PREF_GACHA_KEY, value);
		}
	}

	public TUTORIAL_STEP CurrentStep {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_PREF_PROGRESS_KEY);
			return (TUTORIAL_STEP)value;
		}
		set {
			int cast = (int)value;
			PlayerPrefs.SetInt (TUTORIAL_PREF_PROGRESS_KEY, cast);
		}
	}
	/// <summary>
	/// Stored as 1 or 0; any stored value other than 1 reads as false.
	/// </summary>
	public bool IsTutorialMatchResumed {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_RESUME_KEY);
			return (value == 1);
		}
		set {
			int cast = value == false ? 0 : 1;
			PlayerPrefs.SetInt (TUTORIAL_RESUME_KEY, cast);
		}
	}
	
	public string TutorialVersion {
		get {
			return PlayerPrefs.GetString (TUTORIAL_PREF_VERSION_KEY);
		}
		set {
			PlayerPrefs.SetString (TUTORIAL_PREF_VERSION_KEY, value);
		}
	}
	
	public bool IsTutorialFinished {
		get {
			return CurrentStep == TUTORIAL_STEP.FINISH;			
		}
	}
	
	/// <summary>
	/// The same three-state scheme is used by the league and challenge flags below: only a stored 2
	/// reads as finished.
	/// </summary>
	public bool IsMatchSubstitutionTutorialFinished {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_PREF_MATCH_SUMMARY_KEY);
			return (value == 2);
		}
		set {
			//2 para que nunca sea 0 de no visto, ni 1 de empezado
			int cast = value == false ? 1 : 2;
			PlayerPrefs.SetInt (TUTORIAL_PREF_MATCH_SUMMARY_KEY, cast);
		}
	}
	
	public bool IsMatchLeagueTutorialFinished {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_PREF_MATCH_LEAGUE_KEY);
			return (value == 2);
		}
		set {
			//2 para que nunca sea 0 de no visto, ni 1 de empezado
			int cast = value == false ? 1 : 2;
			PlayerPrefs.SetInt (TUTORIAL_PREF_MATCH_LEAGUE_KEY, cast);
		}
	}
	
	public bool IsChallengeTutorialFinished {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_PREF_CHALLENGE_KEY);
			return (value == 2);
		}
		set {
			//2 para que nunca sea 0 de no visto, ni 1 de empezado
			int cast = value == false ? 1 : 2;
			PlayerPrefs.SetInt (TUTORIAL_PREF_CHALLENGE_KEY, cast);
		}
	}

	public bool IsFiringMessage {
		get {
			int value = PlayerPrefs.GetInt (TUTORIAL_PREF_FIRING_MESSAGE_KEY);
			return (value == 0 ? false : true);
		}
		set {
			int cast = value == false ? 0 : 1;
			PlayerPrefs.SetInt (TUTORIAL_PREF_FIRING_MESSAGE_KEY, cast);
		}
	}
	
	public void IncrementChallengeNaviCount ()
	{
		// The first call moves to SELECT_START, the second to SELECT_MID, and every later call to
		// SELECT_LAST; because the count is not saved, after a restart the sequence starts again
		// at SELECT_START.
		switch (challengeNaviCount) {
		case 0:
			CurrentStep = TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_START;
			break;
		case 1:
			CurrentStep = TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_MID;
			break;
		default:
			CurrentStep = TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_LAST;
			break;
		}
		challengeNaviCount++;
	}
	
	public void FinishTutorialIfOldVersion ()
	{
		// Only an unfinished tutorial stored under a different version is forced to FINISH; a
		// finished tutorial, or one on the current version, is left alone.
		if (TutorialVersion != TUTORIAL_VERSION && !IsTutorialFinished) {
			CurrentStep = TUTORIAL_STEP.FINISH;
			TutorialVersion = TutorialVersion;
		}
	}
	
	public static TutorialProxy Create (GameObject go)
	{
		TutorialProxy proxy = go.AddComponent<TutorialProxy> ();
		proxy.InitProxy ();
		return proxy;
	}
	
	/// <summary>
	/// Resumes the tutorial and returns the scene name
	/// </summary>
	/// <returns>The and return scene name.</returns>
	public SceneManager.SceneName ResumeAndReturnSceneName ()
	{
		// An unfinished tutorial always resumes in the ShopGacha scene, whatever step was saved.
		return IsTutorialFinished == true ? SceneManager.SceneName.Home : SceneManager.SceneName.ShopGacha;
	}
	
	void InitLinksById ()
	{
		linksById = new Dictionary<string, FOX3api.ConfigLink> ();
		ServerMasterDatabase db = ServerMasterData.GetDatabase ();
		for (int i=0, l=db.ConfigLinks.configLink.Count; i<l; i++) {
			FOX3api.ConfigLink link = db.ConfigLinks.configLink [i];
			// Dictionary.Add throws on a duplicate key, so ConfigLinks ids must be unique.
			linksById.Add (link.id, link);
		}
	}
	
	/// <summary>
	/// Returns null for an unknown id; the cache is built once and is not rebuilt afterwards.
	/// </summary>
	public string GetLinkUrl (string id)
	{
		if (linksById == null) {
			InitLinksById ();
		}

		if (!linksById.ContainsKey (id))
			return null;
		return linksById [id].url;
	}
	
	/// <summary>
	/// Resets every persisted tutorial value to its starting state; the match league step is reset,
	/// but the challenge step, match sub step and challengeNaviCount keep their current values.
	/// </summary>
	public void StartTutorial ()
	{
		TutorialVersion = TUTORIAL_VERSION;
		CurrentStep = TUTORIAL_STEP.TUTORIAL_AGREEMENT;
		IsMatchSubstitutionTutorialFinished = false;
		IsMatchLeagueTutorialFinished = false;
		IsChallengeTutorialFinished = false;
		IsFiringMessage = false;
		currentMatchLeagueStep = TUTORIAL_STEP_MATCH_LEAGUE.GRADE_UP_1;
		IsTutorialMatchResumed = false;
		TutorialGachaPlayerId = 0;
		MatchProxy.instance.ChosenDeckId = 1;
	}
	
	public void ProgressTutorial ()
	{
		// The next step is saved locally before the report is sent, so local progress advances
		// whatever the request's outcome; FINISH is reported too, and then FinishTutorial logs the
		// completion event.
		int newStep = ((int)CurrentStep + 1);
		CurrentStep = (TUTORIAL_STEP)newStep;
		
		FOX3api.TutorialInDto tutoIn = new FOX3api.TutorialInDto ();
		tutoIn.clientVersion = TutorialProxy.TUTORIAL_VERSION;
		tutoIn.reachedTutorialStep = newStep;
		httpSendRequestSteps.Send<FOX3api.TutorialInDto> (HttpCommand.tutorial, tutoIn);
		if (CurrentStep == TUTORIAL_STEP.FINISH) {
			FinishTutorial ();
		}
	}
	
	/// <summary>
	/// Progress the match league tutorial
	/// </summary>
	public void ProgressMatchLeagueTutorial ()
	{
		// From GRADE_UP_1, four calls reach FINISH, and the persisted finished flag is then
		// written as 2.
		int newStep = ((int)currentMatchLeagueStep + 1);
		CurrentMatchLeagueStep = (TUTORIAL_STEP_MATCH_LEAGUE)newStep;
		
		if (CurrentMatchLeagueStep == TUTORIAL_STEP_MATCH_LEAGUE.FINISH) {
			IsMatchLeagueTutorialFinished = true;
		}
	}
	
	/// <summary>
	/// Progress the challenge tutorial
	/// </summary>
	public void ProgressChallengeTutorial ()
	{
		// Starting from NAVI, the default, one call reaches FINISH.
		int newStep = ((int)currentChallengeStep + 1);
		CurrentChallengeStep = (TUTORIAL_STEP_CHALLENGE)newStep;
		if (CurrentChallengeStep == TUTORIAL_STEP_CHALLENGE.FINISH) {
			IsChallengeTutorialFinished = true;
		}
	}
	
	/// <summary>
	/// Progress the match sub tutorial
	/// </summary>
	public void ProgressMatchSubTutorial ()
	{
		// Starting from NAVI_1, four calls reach FINISH.
		int newStep = ((int)currentMatchSubStep + 1);
		CurrentMatchSubStep = (TUTORIAL_STEP_MATCH_SUB)newStep;
		if (CurrentMatchSubStep == TUTORIAL_STEP_MATCH_SUB.FINISH) {
			IsMatchSubstitutionTutorialFinished = true;
		}
	}
	
	public string RandomName ()
	{
		ServerMasterDatabase db = ServerMasterData.GetDatabase ();
		// The int overload of Random.Range excludes the upper bound, so the index stays inside the
		// list.
		int ramdIndex = UnityEngine.Random.Range (0, db.ConfigDefaultUserNames.configDefaultUserName.Count);

		return db.ConfigDefaultUserNames.configDefaultUserName [ramdIndex].name;
	}

	public bool HasEmoji (string inputName)
	{
		// Matches a UTF-16 high surrogate followed by a low surrogate, meaning any character
		// outside the Basic Multilingual Plane.
		Regex r = new Regex (@"[\uD800-\uDBFF][\uDC00-\uDFFF]");
		return r.Match (inputName).Success;
	}

	/// <summary>
	/// Removes all the non-allowed chars from taken string. Allowed chars : A-Z, a-z, 0-9, space and hyphen
	/// </summary>
	/// <returns><c>true</c>, if chars was validated, <c>false</c> otherwise.</returns>
	/// <param name="text">Text to be removed non-allowed chars.</param>
	public bool ValidateCharsANK (ref string text)
	{
		if (string.IsNullOrEmpty (text))
			return false;
		
		bool hasChanged = false;
		
		for (int i=0; i<text.Length; i++) {
			char letter = text [i];
			
			if (letter <= (char)31) {
				//Remove CR, ESC, BS, HT and any control char
				text = text.Remove (i);
				hasChanged = true;
				break;
			} else if (letter != ' ' && letter != '-') {
				if ((letter < '0' || letter > '9') && (letter < 'A' || letter > 'Z') && (letter < 'a' || letter > 'z')) {
					text = text.Remove (i--, 1);
					hasChanged = true;
				}
			}
		}
		
		return hasChanged;
	}

	
	/// <summary>
	/// Removes emoji-like characters while keeping other text, including non-Latin letters; control
	/// chars cut off the string as in ValidateCharsANK. Each char is classified by its own UTF-8
	/// bytes: chars matching the byte patterns checked below, or encoding to four or more bytes,
	/// are removed. lastWasEmoji records whether the previous char was removed, which decides how a
	/// following marker char is handled.
	/// </summary>
	public bool ValidateChars (ref string text)
	{
		if (string.IsNullOrEmpty (text))
			return false;
		
		bool hasChanged = false;
		
		bool lastWasEmoji = false;
		for (int i=0; i<text.Length; i++) {
			char letter = text [i];
			
			if (letter <= (char)31) {
				//Remove CR, ESC, BS, HT and any control char
				text = text.Remove (i);
				hasChanged = true;
				break;
			} else if (letter == VARIATION_SELECTOR1
			           || letter == VARIATION_SELECTOR2
			           || letter == COMBINING_ENCLOSING_KEYCAP) {
				// A marker that follows a kept char is removed together with that char; i -= 2
				// plus the loop's i++ resumes where the removed pair began. A marker at the start,
				// or after a removed char, is removed alone.
				if (i == 0 || lastWasEmoji) {
					text = text.Remove (i--, 1);
				} else {
					text = text.Remove (i - 1, 2);
					i -= 2;
				}
				hasChanged = true;
				lastWasEmoji = true;
			} else {
				// Each UTF-16 char is encoded on its own, so these byte checks see single chars
				// and never whole surrogate pairs.
				byte[] data = Encoding.UTF8.GetBytes (letter + "");
				lastWasEmoji = false;

				if (data.Length == 3) {
					if (data [0] == 0xED && data [1] >= 0xA0) {
						lastWasEmoji = true;
					} else if (data [0] == 0xE2) {
						if (data [1] == 0x8F) {
							lastWasEmoji = true;
						} else if (data [1] == 0x80 && data [2] == 0x8D) {
							lastWasEmoji = true;
						} else if (data [1] >= 0x96 && data [1] <= 0x9E) {
							lastWasEmoji = true;
						}
					} else if (data [0] == 0xEF && data [1] == 0xBF && data [2] == 0xBC) {
						lastWasEmoji = true;
					}
				} else if (data.Length >= 4) {
					lastWasEmoji = true;
				}

				if (lastWasEmoji == true) {
					text = text.Remove (i--, 1);
					hasChanged = true;
					lastWasEmoji = true;
				}
			}
		}
		
		return hasChanged;
	}

	
	// Do the text have all spaces.
	public bool IsSpaceOnly (string inputName)
	{
		for (int i=0; i<inputName.Length; i++) {
			if (inputName [i] != ' ' && inputName [i] != (char)12288) {  //  12288 ０×３０００。全角スペース
				return false;
			}
		}
		return true;
	}
	
	public void CheckNGWord (string word)
	{
		CheckInDto indto = new CheckInDto ();
		indto.str = word;
		// The result arrives through OnHttpSuccess and requestCompleted, where lastCommand tells
		// callers which request finished.
		httpSendRequest.Send<FOX3api.CheckOutDto> (HttpCommand.check_ngword, indto);
	}
	
	public void SetUsername (string word)
	{
		CheckInDto indto = new CheckInDto ();
		indto.str = word;
		httpSendRequest.Send<FOX3api.SingleFoxUserOutDto> (HttpCommand.change_username, indto);
	}
	
	public void FinishTutorial ()
	{
		AnalyticsProxy.instance.TrackEvent ("Tutorial", "Complete");
		// Sets the step directly and sends no step report of its own.
		CurrentStep = TUTORIAL_STEP.FINISH;
	}
	
	protected override void InitProxy ()
	{
		// Step reports use HIDE_SPINNER and IGNORE_ERROR, while name requests use the default
		// options (0).
		HttpSendRequest.Options httpOptionsSteps = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER | HttpSendRequest.Options.IGNORE_ERROR);
		httpSendRequestSteps = HttpSendRequest.Create (getHttpGameObject (), OnHttpSuccess, OnHttpFailed, httpOptionsSteps);

		HttpSendRequest.Options httpOptions = new HttpSendRequest.Options(0);
		httpSendRequest =  HttpSendRequest.Create( getHttpGameObject(), OnHttpSuccess, OnHttpFailed, httpOptions );

		// GetString returns an empty string for a missing key, so the current version is stamped
		// when none is stored and FinishTutorialIfOldVersion then leaves this tutorial alone.
		if (TutorialVersion == string.Empty)
			TutorialVersion = TutorialProxy.TUTORIAL_VERSION;
	}

	public string GetTutorialEndUrl ()
	{
		ServerMasterDatabase db = ServerMasterData.GetDatabase ();
		List<FOX3api.ConfigLink> links = db.ConfigLinks.configLink;
		// Searches ConfigLinks directly rather than using the GetLinkUrl cache; if no
		// TutorialEndURL row exists, an error is logged and a built-in fallback address is
		// returned.
		for (int i = 0; i < links.Count; i++) {
			if (links [i].id == "TutorialEndURL") {
				return links [i].url;
			}
		}
		DebugUtils.LogError ("Please set TutorialEndURL inside ConfigLinks master data");
		return "https://cdn.example/public/news/20151113122205/maintenance/index.html";
	}
	
	protected override void DestroyProxy ()
	{	}
	
	protected override void ResetProxy ()
	{}


	private void OnHttpSuccess (FOX3api.BaseDto param)
	{
		// Both senders share this handler, and it passes httpSendRequest.lastCommand even when the
		// step sender produced the response; nothing happens when no listener is registered.
		if (requestCompleted != null) {
			DebugUtils.Log ("TutorialProxy:OnHttpSuccess");
			this.requestCompleted (httpSendRequest.lastCommand, param);
		}
	}
	
	private void OnHttpFailed (FOX3api.BaseDto param)
	{
		// Failures are only logged; requestFailed is never called here.
		DebugUtils.LogWarning ("TutorialProxy:OnHttpFailed");
	}
}
