using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Sounds of the challenge (kadai) pop-ups of the match.
	/// </summary>
	public static class MatchKadaiSoundPlayer
	{
		/// <summary>
		/// A challenge was dropped (gained) by a player.
		/// </summary>
		public static void PlayDropSound()
		{
			SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.KadaiGet);
		}

		/// <summary>
		/// A challenge was completed.
		/// </summary>
		public static void PlayCompletionSound()
		{
			SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.KadaiSuccess);
		}
	}
}
