/*
 * Fills a pre-match comparison panel. The own side shows the local user's name plus the rank,
 * formation and head coach of the currently chosen deck. The enemy side shows the same for the
 * opponent's away-team deck, along with a skill pentagon comparing both decks' stats. Every value
 * is read once, when Setup calls Calc, through fixed child paths under this object.
 */
using UnityEngine;
using Torravan;

public class ChallengeMatchHeadCoach : MonoBehaviour
{

	public class InitParam
	{
		public FOX3api.PublicUser opponent;
	};


	private InitParam initParam = null;



	public void Setup(InitParam _initParam)
	{
		initParam = _initParam;

		Calc();
	}


	void Calc()
	{
		FOX3api.PublicUser opponent = initParam.opponent;

		FOX3api.FoxUser player = SingletonMono<GameWork>.instance.foxUser;
		// Children are found by name. Renaming "OwnTeam", "EnemyTeam" or their "Name/Label",
		// "Rank/Label", "Formation/Label" or "HeadCoachIcon" children breaks these lookups.
		Transform ownTeamT = transform.FindChild("OwnTeam");

		Transform nameTf = ownTeamT.FindChild("Name/Label");
		UILabel nameLabel = nameTf.GetComponent<UILabel>();
		nameLabel.text = player.name;

		FOX3api.Deck deck = SingletonMono<DeckProxy>.instance.GetLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId);

		nameTf = ownTeamT.FindChild("Rank/Label");
		nameLabel = nameTf.GetComponent<UILabel>();
		int rank = DeckProxy.instance.GetDeckPotentialRating(deck);
		nameLabel.text = rank.ToString();


		FOX3api.ConfigFormationDefinition formationDef = SingletonMono<DeckProxy>.instance.GetDeckFormationDefinition(deck);

		nameTf = ownTeamT.FindChild("Formation/Label");
		nameLabel = nameTf.GetComponent<UILabel>();
		nameLabel.text = formationDef.name;


		// note:監督のアイコン
		nameTf = ownTeamT.FindChild("HeadCoachIcon");
		// Coach icons left by an earlier Setup are removed first, so calling Setup again does not
		// stack a second icon. Unity's Destroy takes effect at the end of the frame.
		KadaiManagerItem[] kItems = nameTf.GetComponentsInChildren<KadaiManagerItem>();
		foreach (KadaiManagerItem oldItem in kItems) {
			Destroy(oldItem.gameObject);
		}
		FOX3api.ConfigKadaiManager kItemConfig = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(SingletonMono<KadaiProxy>.instance.currentKadaiManagerId);
		KadaiManagerItem.Options kOptions;
		kOptions = new KadaiManagerItem.Options();
		kOptions.configKadaiManager = kItemConfig;
		kOptions.faceType = KadaiManagerItem.FaceType.Normal;
		kOptions.scale = new Vector2(0.43f, 0.43f);
		KadaiManagerItem kItem = KadaiManagerItem.Create(nameTf.gameObject, kOptions);
		UIWidget widget = kItem.gameObject.GetComponent<UIWidget>();
		// The own coach icon gets depth 19, higher than the opponent's icon at 9.
		widget.depth = 19;


		Transform opponentTeamT = transform.FindChild("EnemyTeam");
		
		nameTf = opponentTeamT.FindChild("Name/Label");
		nameLabel = nameTf.GetComponent<UILabel>();
		// Without an opponent, player data or deck map, the enemy side is left as it was, name
		// label included.
		if (opponent != null && opponent.players != null && opponent.players.decks != null) {
			nameLabel.text = opponent.name;

			int deckId = opponent.players.awayTeamDeckId;
			FOX3api.Deck deckO = null;
			if (opponent.players.decks.ContainsKey(deckId)) {
				deckO = opponent.players.decks[deckId];
			}
			// Rank, formation, pentagon and the enemy coach icon need both the own deck and the
			// opponent's deck found under awayTeamDeckId. If either is missing, only the
			// opponent's name is filled in.
			if (deckO != null && deck != null) {
				nameTf = opponentTeamT.FindChild("Rank/Label");
				nameLabel = nameTf.GetComponent<UILabel>();
				int rank1 = SingletonMono<DeckProxy>.instance.GetDeckPotentialRating(deckO);
				nameLabel.text = rank1.ToString();

				nameTf = opponentTeamT.FindChild("Formation/Label");
				nameLabel = nameTf.GetComponent<UILabel>();
				FOX3api.ConfigFormationDefinition formationDef1 = SingletonMono<DeckProxy>.instance.GetDeckFormationDefinition(deckO);
				nameLabel.text = formationDef1.name;

				Transform pentagonTf = transform.FindChild("SkillsPentagon");
				SkillsPentagon pentagon = pentagonTf.gameObject.GetComponent<SkillsPentagon>();
				pentagon.Init();
				pentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;
				pentagon.diffMode = SkillsPentagon.PentagonDiffMode.NoDiff;
				// The own deck's stats are passed first and the opponent's second.
				pentagon.SetParametersCompare(deck.deckStats, deckO.deckStats, true);

				// note:監督のアイコン
				nameTf = opponentTeamT.FindChild("HeadCoachIcon");
				kItems = nameTf.GetComponentsInChildren<KadaiManagerItem>();
				foreach (KadaiManagerItem oldItem in kItems) {
					Destroy(oldItem.gameObject);
				}
				FOX3api.ConfigKadaiManager kItemConfig1 = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(opponent.players.kadaiManager.managerId);
				KadaiManagerItem.Options kOptions1;
				kOptions1 = new KadaiManagerItem.Options();
				kOptions1.configKadaiManager = kItemConfig1;
				kOptions1.faceType = KadaiManagerItem.FaceType.Normal;
				kOptions1.scale = new Vector2(0.43f, 0.43f);
				KadaiManagerItem kItem1 = KadaiManagerItem.Create(nameTf.gameObject, kOptions1);
				widget = kItem1.gameObject.GetComponent<UIWidget>();
				widget.depth = 9;
			}
		}
	}
}
