// Game server stand-in: the tutorial's steps and the user's name (tutorial, check_ngword, change_username).
using System;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class TutorialServices : ServiceSet
	{
		/// <summary>Words a name may not hold.</summary>
		public static readonly string[] NgWords = { "admin", "moderator", "stand-in" };

		const int MaxNameLength = 12;

		[Service(HttpCommand.tutorial)]
		BaseDto Tutorial(Call call)
		{
			var input = call.Input<TutorialInDto>();
			call.User.TutorialStep = Math.Max(call.User.TutorialStep, input.reachedTutorialStep);
			// The client reads this service's answer as a TutorialInDto: the step the server has.
			return new TutorialInDto { clientVersion = input.clientVersion, reachedTutorialStep = call.User.TutorialStep };
		}

		static string Refuse(string name)
		{
			if (string.IsNullOrWhiteSpace(name)) return "the name is empty";
			if (name.Length > MaxNameLength) return "the name is longer than " + MaxNameLength + " letters";
			var word = NgWords.FirstOrDefault(w => name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
			return word != null ? "the name may not hold \"" + word + "\"" : null;
		}

		// The client sends TutorialProxy's own (private) CheckInDto { str }; StringInDto has the same form.
		[Service(HttpCommand.check_ngword)]
		BaseDto CheckNgWord(Call call)
		{
			var input = call.Input<StringInDto>();
			string refused = Refuse(input.str);
			return new CheckOutDto { ok = refused == null, text = refused ?? input.str };
		}

		[Service(HttpCommand.change_username)]
		BaseDto ChangeUsername(Call call)
		{
			var input = call.Input<StringInDto>();
			string refused = Refuse(input.str);
			if (refused != null) throw new ServiceError("INVALID_NAME", HttpResponseError.Handling.OK_DIALOG, refused);
			call.User.Fox.name = input.str.Trim();
			return new SingleFoxUserOutDto { foxUser = call.User.Fox };
		}
	}
}
