/*
 * Runs the program from its start through the boot screens to Home and checks the order the scenes
 * opened in, the requests the server received and what the client kept. All tests share one
 * ProgramFixture, so the start runs once: whichever test first calls Started drives it to Home,
 * and the rest find Home already opened. Order is checked by index in program.Opened, where each
 * screen must sit directly after the one before it.
 */
using System.Linq;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// The start and the screens on its path to Home: ProgramFixture.Reach taps each
	// screen's own buttons (server select and its confirm dialog, title start, age slider and agree).
	[Collection(ProgramFixture.Collection)]
	public class BootTests
	{
		/// <summary>
		/// Shared by every test of the collection, so its scene list and server requests carry over
		/// from tests that ran earlier, in whatever order they ran.
		/// </summary>
		readonly ProgramFixture program;

		public BootTests(ProgramFixture program) { this.program = program; }

		int Opened(SceneManager.SceneName scene)
		{
			// Index of the scene's first opening, or -1 if it never opened; with Opened as
			// LanguageSelect, Licenses and so on, Opened(Licenses) is 1.
			return program.Opened.FindIndex(p => p.Key == scene);
		}

		void Started()
		{
			// Reach runs only when Home is not yet in the list, so a later test does not drive the
			// start again.
			Assert.True(Opened(SceneManager.SceneName.Home) >= 0 || program.Reach(SceneManager.SceneName.Home), "the start did not reach Home");
		}

		[Fact]
		public void Boot_OpensLanguageSelectWithItsComponent()
		{
			// If another test ran first, the list is already filled and the wait ends at once;
			// index 0 still holds the first scene opened.
			Assert.True(program.RunUntil(() => program.Opened.Count > 0));
			Assert.Equal(SceneManager.SceneName.LanguageSelect, program.Opened[0].Key);
			Assert.True(program.Opened[0].Value);
		}

		[Fact]
		public void LanguageSelect_ServerFromTheDownloadedListLeadsToLicenses()
		{
			Started();
			Assert.Contains("server-select/live/servers.json", program.Server.Received);
			Assert.Equal(program.Server.BaseUrl, SingletonMono<UserData>.instance.serverUrl);
			Assert.Equal("1.1.2", SingletonMono<UserData>.instance.serverUrlVersion);
			Assert.Equal(Opened(SceneManager.SceneName.LanguageSelect) + 1, Opened(SceneManager.SceneName.Licenses));
		}

		[Fact]
		public void Licenses_LeadToTitleAndTitleStartToDownload()
		{
			Started();
			Assert.Equal(Opened(SceneManager.SceneName.Licenses) + 1, Opened(SceneManager.SceneName.Title));
			Assert.Equal(Opened(SceneManager.SceneName.Title) + 1, Opened(SceneManager.SceneName.Download));
		}

		[Fact]
		public void Download_NewUserLogsInWithMasterDataAndBundles()
		{
			Started();
			var clientId = SingletonMono<UserData>.instance.clientId;
			Assert.False(string.IsNullOrEmpty(clientId));
			Assert.NotNull(program.Server.Users.Find(clientId));
			// IndexOf finds the first occurrence of each request, so this checks that the account
			// is created before the first login.
			Assert.True(program.Server.Received.IndexOf("create_user") < program.Server.Received.IndexOf("login"));
			Assert.Contains(program.Server.Received, r => r.EndsWith(".unity3d"));
			Assert.NotNull(ServerMasterData.GetDatabase());
		}

		[Fact]
		public void TutorialAgreement_AgeAndAgreeLeadToHome()
		{
			Started();
			Assert.Equal(Opened(SceneManager.SceneName.Download) + 1, Opened(SceneManager.SceneName.TutorialAgreement));
			Assert.Equal(30, PlayerPrefs.GetInt("age"));
			Assert.Equal(Opened(SceneManager.SceneName.TutorialAgreement) + 1, Opened(SceneManager.SceneName.Home));
			Assert.True(program.Opened[Opened(SceneManager.SceneName.Home)].Value);
		}

		// The tutorial's name input, opened as the tutorial resumes at that step: the name typed,
		// checked by the server (check_ngword), confirmed in the dialog and saved (change_username);
		// an empty or blank name refused.
		[Fact]
		public void TutorialInputName_BlankNameRefused_ANameCheckedConfirmedAndSaved()
		{
			Assert.True(program.StandAtHome());
			TutorialProxy.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1;
			SceneManager.instance.ChangeScene(TutorialHelper.instance.ResumeAndReturnSceneName(), true);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TutorialInputName));
			var input = ProgramFixture.SceneUI("Window/Input").GetComponent<UIInput>();
			// Counted before the taps because earlier tests may already have sent check_ngword;
			// the blank name must leave this count unchanged.
			int checks = program.Server.Received.Count(s => s == "check_ngword");

			// An empty name leaves OK disabled; a name of spaces alone is refused there, never sent.
			input.value = "";
			Assert.False(ProgramFixture.SceneUI("Window/Tutorial/Ok/Button").GetComponent<UIButton>().isEnabled);
			input.value = "   ";
			Assert.True(ProgramFixture.TapIfActive(ProgramFixture.SceneUI("Window/Tutorial/Ok")));
			// ButtonCenter dismisses the refusal dialog that the blank name raised.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.Equal(checks, program.Server.Received.Count(s => s == "check_ngword"));

			input.value = "Tester";
			Assert.True(ProgramFixture.TapIfActive(ProgramFixture.SceneUI("Window/Tutorial/Ok")));
			// ButtonRight accepts the confirm dialog; the client's user takes the name only after
			// the server answers, hence the wait below.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Assert.True(program.RunUntil(() => GameWork.instance.foxUser.name == "Tester"));
			Assert.Equal("Tester", program.Server.Users.Find(SingletonMono<UserData>.instance.clientId).Fox.name);
			Assert.Contains("check_ngword", program.Server.Received);
		}
	}
}
