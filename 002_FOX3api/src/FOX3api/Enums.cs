namespace FOX3api
{
	/// <summary>
	/// Same members in the same order as ChallengeSpecialConditionType, so a cast between the two
	/// by number maps each member to its namesake. Reordering one without the other breaks that
	/// mapping.
	/// </summary>
	public enum ActivatableCheckType
	{
		TRAINING,
		TRAINING_SUCCESSES,
		EXCELLENTS,
		CONSEC_TRAININGS,
		CONSEC_NO_ACCIDENTS,
		CONSEC_TRAINING_SUCCESSES,
		CONSEC_EXCELLENTS,
		WIN_MATCHES,
		WIN_MATCHES_BY_SHUTOUT,
		WIN_MATCHES_BY_3_DIFF,
	}

	/// <summary>
	/// Values are implicit, starting at 0 in declaration order, so default(ActivityType) is GACHA.
	/// </summary>
	public enum ActivityType
	{
		GACHA,
		LEAGUE,
		FRIENDLY_MATCH,
	}

	public enum Attribute
	{
		XP,
		STAMINA,
		SCOUT,
		TRAINING,
		FIFA,
		SC,
		EVENT_POINTS,
		LEAGUEID,
		CHALLENGE_TICKET,
	}

	public enum BoostActiveType
	{
		NONE,
		LOCKED,
		UNLOCKED,
		ACTIVATABLE,
		ACTIVATED,
		EXPIRED,
		Charging = 6,
		Suspended = 7,
		TimeLimited = 8,
		DONE = 9,
		CAUGHT = 10,
		ACCIDENT = 11,
		PENDING = 12,
		Locked = LOCKED,
		Unlocked = UNLOCKED,
		Activated = ACTIVATED,
	}

	public enum ChallengeEndRewardConditionType
	{
		CLEARED,
		EXCELLENT_COUNT,
		WON_MATCHES,
		STORY_CLEAR = CLEARED,
	}

	/// <summary>
	/// protobuf-net writes this enum as its number. Inserting or reordering members changes the
	/// meaning of stored or received values, so only append at the end.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ChallengeSpecialConditionType
	{
		TRAINING,
		TRAINING_SUCCESSES,
		EXCELLENTS,
		CONSEC_TRAININGS,
		CONSEC_NO_ACCIDENTS,
		CONSEC_TRAINING_SUCCESSES,
		CONSEC_EXCELLENTS,
		WIN_MATCHES,
		WIN_MATCHES_BY_SHUTOUT,
		WIN_MATCHES_BY_3_DIFF,
	}

	[ProtoBuf.ProtoContract]
	public enum ChallengeSpecialEffectType
	{
		XP_TRAIN_AND_MATCH,
		STAMINA_CONSUMPTION,
		ACCIDENT_RATE_HALF,
		ACCIDENT_RATE_ZERO,
		GUARANTEED_EXCELLENT,
		FULL_STAMINA_RECOVERY,
		EXTEND_TURN,
	}

	/// <summary>
	/// The first three values follow the LOSE, DRAW, WIN order, which is the reverse of
	/// ConfigDivergenceConditionType and GanbareMatchResultType. Convert these by name, not by
	/// number.
	/// </summary>
	public enum ClearedType
	{
		LOSE,
		DRAW,
		WIN,
		CLEAR_STAGE_ACHIEVEMENTS,
		AREA_SIMPLE_CLEAR,
		WORLD_SIMPLE_CLEAR,
		LoseClear = LOSE,
		DrawClear = DRAW,
		WinClear = WIN,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigAbilityType
	{
		ORDER,
		UNIQUE,
		NORMAL = ORDER,
		SPECIAL = UNIQUE,
		Skill = UNIQUE,
	}

#if FOX3API_DUPLICATE_CONFIG_BALANCE // Built from 003_FOX3api/src/FOX3api/ConfigBalance.cs; this copy stays out.
	/// <summary>
	/// Values with the _GK suffix are 4 to 6 and pair with FORWARD, MIDFIELD and DEFENSE at 0, 2
	/// and 3, so no fixed offset links each base value to its GK variant.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigBalance
	{
		FORWARD,
		GK,
		MIDFIELD,
		DEFENSE,
		FORWARD_GK,
		MIDFIELD_GK,
		DEFENSE_GK,
	}
#endif

	public enum ConfigBillboardType
	{
		DAY,
		EVENING,
		NIGHT,
	}

	public enum ConfigCampaignMode
	{
		CONSTANT,
		NORMAL,
		CONSECUTIVE,
		MONTHLY,
		MONTHLY_SKIP,
	}

	public enum ConfigCodeToUserType
	{
		ONE_TO_ONE,
		ONE_TO_MANY,
		MANY_TO_ONE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigCostType
	{
		COINS,
		SCOUT,
		FIFA,
		TRAINING,
		TICKET,
		PLAYER,
		COIN = COINS,
		GOLD_COIN = COINS,
		MONEY = COINS,
		SOCCERCOIN = COINS,
		SCOUT_POINTS = SCOUT,
		FIFA_POINTS = FIFA,
		TRAINING_POINTS = TRAINING,
		TP = TRAINING,
		PT = TRAINING,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigCurrencyType
	{
		COINS,
	}

	/// <summary>
	/// Members with the _OR suffix come right after their base condition, for example LEAGUE is 10
	/// and LEAGUE_OR is 11. New conditions go at the end so existing numbers keep their meaning.
	/// </summary>
	public enum ConfigDivergenceConditionType
	{
		WIN,
		DRAW,
		LOSE,
		WIN_DRAW,
		DRAW_LOSE,
		NO_GOAL_LOST,
		WIN_WITH_GOAL_DIFF,
		PLAYER_AND,
		PLAYER_OR,
		FIFA_ID,
		LEAGUE,
		LEAGUE_OR,
		CLUB,
		CLUB_OR,
		GACHA_TICKET,
		PLAYER_RATING,
		RARITY,
		RARITY_OR,
		NATIONALITY,
		NATIONALITY_OR,
		TEAM_RATING,
		TEAM_OVERALL_POWER,
		OPEN_TIME,
		OPEN_PERIOD,
		CLEAR_STAGE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigDspLocationType
	{
		STANDARD,
		DIALOG,
		OVERLAY,
		TOP = STANDARD,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigEffectDuration
	{
		WHOLE_MATCH,
		ONE_PHASE,
		ATTACK_PHASE,
		DEFENSE_PHASE,
	}

	public enum ConfigEventListType
	{
		NONE,
		PICKUP,
		FEATURED,
		STANDARD,
		PickUpEvent = PICKUP,
		SpecialEvent = FEATURED,
		PermanentEvent = STANDARD,
	}

	public enum ConfigEventType
	{
		GACHA,
		INFO,
		QUEST,
		CAMPAIGN,
		TECH,
		TRAINING,
		TRANSFER,
		SPECIAL_MATCH,
		TOTO,
		POINTS,
		POINTS_EXCHANGE,
		POINTS_TRANSFER,
		SHOP,
		SHOP_BUNDLE,
		GROUP_LEAGUE,
		TOURNAMENT,
		GANBARE,
		NOTICE,
		MISSION,
		SERIAL_CODE,
		DIVERGENCE_MATCH,
		PLAYER_BOOST,
		PLAYER_BONUS,
		KADAI_MANAGER,
		ACHIEVEMENT,
		PVP,
		GachaTicket = GACHA,
		COUNT_LIMITED = SPECIAL_MATCH,
	}

	/// <summary>
	/// NONE is 0, followed by five slots for each screen. HOME_1 is 1, MATCH_1 is 6 and SHOP_1 is
	/// 21, so slot n of the screen at index k (counting from 0) is 5k + n.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigForwardToType
	{
		NONE,
		HOME_1,
		HOME_2,
		HOME_3,
		HOME_4,
		HOME_5,
		MATCH_1,
		MATCH_2,
		MATCH_3,
		MATCH_4,
		MATCH_5,
		PLAYER_1,
		PLAYER_2,
		PLAYER_3,
		PLAYER_4,
		PLAYER_5,
		TEAM_1,
		TEAM_2,
		TEAM_3,
		TEAM_4,
		TEAM_5,
		SHOP_1,
		SHOP_2,
		SHOP_3,
		SHOP_4,
		SHOP_5,
		WEBVIEW = 26,
		INVENTORY = HOME_1,
		ACHIEVEMENT = HOME_2,
		CHEER_LETTER = HOME_3,
		EVENT_SELECT = HOME_4,
		EVENT_COLLABORATION = HOME_5,
		LEAGUE = MATCH_1,
		EXHIBITION = MATCH_2,
		CLUB = MATCH_3,
		EVENT = MATCH_4,
		CHALLENGE = MATCH_5,
		PLAYER_TRAINING = PLAYER_1,
		PLAYER_EVOLUSION = PLAYER_2,
		PLAYER_SEAL = PLAYER_3,
		PLAYER_TERMSHIP = PLAYER_4,
		PLAYER_RETRAINING = PLAYER_5,
		TEAM_DECK = TEAM_1,
		HEAD_COACH = TEAM_2,
		TEAM_LIST = TEAM_3,
		PLAYER_LIST = TEAM_4,
		TEAM_SETTING = TEAM_5,
		SHOP_GACHA = SHOP_1,
		COIN_TOP = SHOP_2,
		POINT_EXCHANGE_TOP = SHOP_3,
		PREMIUM_ITEM = SHOP_4,
		SHOP_RECOMMEND = SHOP_5,
	}

	public enum ConfigGachaCategoryType
	{
		PLAYER,
		POINTS,
		TICKET,
		COINS,
		Event = 4,
		Premium = 5,
		SUNMOON = 6,
		EVEING = 7,
		NIGHT = 8,
		FUTURE = 9,
		Standard = COINS,
		Trade = PLAYER,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigIncreaseAttributeType
	{
		EXPAND_DECK,
		EXPAND_CARD_INVENTORY,
		DECK = EXPAND_DECK,
		PLAYER = EXPAND_CARD_INVENTORY,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKadaiArithmeticOperator
	{
		ADD,
		SUBTRACT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKadaiConditionOperand
	{
		SELF,
		OPPONENT,
	}

	/// <summary>
	/// The first six members match ConfigNaviOperatorType in name and value (0 to 5). INCLUDED_IN
	/// is 6 here, while 6 means BETWEEN in the other enum.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigKadaiOperatorType
	{
		LESS_THAN,
		GREATER_THAN,
		LESS_EQUAL,
		GREATER_EQUAL,
		NOT_EQUAL,
		EQUAL,
		INCLUDED_IN,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKadaiPosition
	{
		FW,
		MF,
		DF,
		GK,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKitHotspotType
	{
		TEAM,
		NUMBER,
		NAME,
		NUMBER_BACK,
		NUMBER_FRONT,
		NAME_ARC_CENTER,
		NAME_ARC_TANGENT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKitHotspotsType
	{
		JERSEY,
		SHORTS,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKitStyleType
	{
		NAME,
		NUMBER,
		NUMBER_FRONT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigKitType
	{
		HOME,
		AWAY,
		GOALIE_HOME,
		Home = HOME,
		Away = AWAY,
		Keeper = GOALIE_HOME,
	}

	public enum ConfigLimitType
	{
		NONE,
		ONCE,
		DAILY,
		WEEKLY,
		MONTHLY,
		LEAGUE = 5,
		INFINITE = NONE,
		LIMIT_TYPE_DEFAULT = NONE,
		ONE_TIME = ONCE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigMatchActivityType
	{
		STATS,
		LAST_SCORE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigNaviConditionType
	{
		LVL,
		CLUB_GRADE,
		PVP_RANK,
		NUM_REG_MATCH_TICKET,
		CLUB_STAMINA,
		NUM_DAY_JOIN,
		NUM_UNCHECKED_PRESENT,
		DIV_STAT,
		COACH_CONTACTOR,
		NUM_PLAYER,
		NUM_PLAYER_CAPACITY,
		POTENTIAL_RATING,
		CLAIM_ITEM_EXPIRATION,
		USE_ITEM_EXPIRATION,
		CLUB_STAMINA_PERCENT,
		DAY_OF_WEEK,
		MINUTES_OF_DAY,
		IS_NEW_EVENT,
		DATE,
		MATCH_TRANSITION_SECTION,
		TURN_SECTION,
		PVP_STAT,
		PVP_QUALIFICATION,
		STATIC_VALUE_COMPARE,
		LAST_MATCH_WIN_METHOD = 24,
		IS_NEW_MAIL = 25,
		HAS_ACTIVATED_TICKET = 26,
		MATCH_VEHICLE_HP = 27,
		TUTORIAL_KEY = STATIC_VALUE_COMPARE,
		DEBUG_TUTORIAL_STRONG = 29,
		PLAYER_LEVEL = LVL,
		PLAYER_GRADE = CLUB_GRADE,
		STAMINA = CLUB_STAMINA,
		CHALLENGE_TICKET = NUM_REG_MATCH_TICKET,
		CONSECUTIVE_LOGIN_DAYS = NUM_DAY_JOIN,
		IS_NEW_PRESENT = NUM_UNCHECKED_PRESENT,
		KADAI_EXPIRATION = COACH_CONTACTOR,
		DRIVER_COUNT = NUM_PLAYER,
		MAX_DRIVER_COUNT = NUM_PLAYER_CAPACITY,
		PRESENT_EXPIRATION = CLAIM_ITEM_EXPIRATION,
		MINIMUM_RECOVER_EXPIRATION = USE_ITEM_EXPIRATION,
		STAMINA_GAGE = CLUB_STAMINA_PERCENT,
		CURRENT_DAY = DAY_OF_WEEK,
		CURRENT_TIME = MINUTES_OF_DAY,
		NEW_EVENT_BANNER_DISPLAY = IS_NEW_EVENT,
		UNIX_TIME = DATE,
		MATCH_RESULT = DIV_STAT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigNaviEffectTarget
	{
		NONE,
		GAUGE,
		SUBS_BUTTON,
		PROSPECT = GAUGE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigNaviEffectType
	{
		NONE,
		ARROW,
		BOX,
	}

	/// <summary>
	/// LESS_THAN through EQUAL (0 to 5) line up with ConfigKadaiOperatorType. BETWEEN, IN, EVEN and
	/// ODD exist only here.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigNaviOperatorType
	{
		LESS_THAN,
		GREATER_THAN,
		LESS_EQUAL,
		GREATER_EQUAL,
		NOT_EQUAL,
		EQUAL,
		BETWEEN,
		IN,
		EVEN,
		ODD,
		LESS_THAN_OR_EQUAL = LESS_EQUAL,
		GREATER_THAN_OR_EQUAL = GREATER_EQUAL,
		RANGE = BETWEEN,
		INCLUDE = IN,
		IS_EVEN_NUMBER = EVEN,
		IS_ODD_NUMBER = ODD,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPerformanceFoot
	{
		LEFT,
		RIGHT,
		AMBIDEXTROUS,
		DOUBLE = AMBIDEXTROUS,
	}

	public enum ConfigPlayerBonusEventType
	{
		RECV_CLUB,
		RECV_LEAGUE,
		RECV_NATIONALITY,
		RECV_LIMITED_CLUB,
		RECV_LIMITED_LEAGUE,
		RECV_LIMITED_NATIONALITY,
		GIVE_CLUB,
		GIVE_LEAGUE,
		GIVE_NATIONALITY,
		GIVE_LIMITED_CLUB,
		GIVE_LIMITED_LEAGUE,
		GIVE_LIMITED_NATIONALITY,
		TimeLimited = 12,
		PurchaseLimited = 13,
		ScoutingLimited = 14,
		TimeLimitedSupport = 15,
		PurchaseLimitedSupport = 16,
		ScoutingLimitedSupport = 17,
		Team = RECV_CLUB,
		League = RECV_LEAGUE,
		Country = RECV_NATIONALITY,
	}

	public enum ConfigPlayerBoostEventType
	{
		PLAYER_ID,
		FIFA_ID,
		CLUB,
		LEAGUE,
		NATIONALITY,
		LIMITED_PLAYER_ID,
		LIMITED_FIFA_ID,
		LIMITED_CLUB,
		LIMITED_LEAGUE,
		LIMITED_NATIONALITY,
	}

	/// <summary>
	/// Wire value 0 is PLAYER. The coach kinds start at 1, so a missing or zero value reads as
	/// PLAYER.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigPlayerItemType
	{
		PLAYER,
		EXP_COACH,
		SKILL_COACH,
		LIMIT_COACH,
		LVMAX_COACH,
		EVOLV_COACH,
		Coach1 = EXP_COACH,
		Coach2 = SKILL_COACH,
		Coach3 = LIMIT_COACH,
		Coach4 = LVMAX_COACH,
		CoachOfensive = EVOLV_COACH,
		maxWfExp = LVMAX_COACH,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPlayerParameterDistance
	{
		SHORT,
		MEDIUM,
		LONG,
		ALL,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPlayerParameterValueType
	{
		FIXED,
		PERCENT,
		_NONE_ = 2,
		PLAYER_PARAMETER_VALUE_TYPE_ADDITIONAL = FIXED,
		PERCENTAGE = PERCENT,
		Rate = PERCENT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPlayerPrimaryParameter
	{
		PASS,
		DRIBBLE,
		SHOOT,
		DEFENSE,
		PHYSICAL,
		param1 = PASS,
		param2 = DRIBBLE,
		param3 = SHOOT,
		param4 = DEFENSE,
		param5 = PHYSICAL,
		PAS = PASS,
		DRI = DRIBBLE,
		SHO = SHOOT,
		DEF = DEFENSE,
		PHY = PHYSICAL,
		passing = PASS,
		dribbling = DRIBBLE,
		shooting = SHOOT,
		defense = DEFENSE,
		physical = PHYSICAL,
		controlling = DRIBBLE,
		blocking = DEFENSE,
		strengt = PHYSICAL,
		OFFENCE = PHYSICAL,
		DEFENCE = DEFENSE,
		Speed = PASS,
		Technique = DRIBBLE,
		Goalkeeping = SHOOT,
		Defense = DEFENSE,
		Power = PHYSICAL,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPlayerSubParameter
	{
		STAMINA,
		MENTAL,
		SPEED,
		LEFT_FOOT,
		RIGHT_FOOT,
		FITNESS = STAMINA,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPoint
	{
		SCOUT,
		TRAINING,
		FIFA,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigPresentBoxExpirationType
	{
		GACHA,
		GACHA_OMAKE,
		QUEST_DIVISION_REWARD,
		QUEST_STAGE_REWARD,
		QUEST_AREA_REWARD,
		QUEST_WORLD_REWARD,
		PVP_RANK_REWARD,
		PVP_JOIN_REWARD,
		SPECIAL_MATCH,
		MISSION,
		DIVERGENCE_MATCH,
	}

	public enum ConfigQuestEventType
	{
		XP_UP,
		SC_UP,
		TP_UP,
		STAMINA_DOWN,
		SPECIAL_REWARDS,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigRecoveryType
	{
		STAMINA,
		CHALLENGE_TICKETS,
		HP_RECOVERY = STAMINA,
		NORMAL = STAMINA,
		TRAIN_TICKET_RECOVERY = CHALLENGE_TICKETS,
		GACHA_TICKET_RECOVERY = CHALLENGE_TICKETS,
	}

	public enum ConfigRedirectType
	{
		NONE,
		URL,
		HOME,
		SCOUT,
		SCOUT_GACHA,
		SCOUT_POINTS,
		SCOUT_ITEMS,
		SCOUT_COINS,
		TEAM,
		TEAM_FORMATION,
		MATCH,
		MATCH_PVP,
		PLAYER,
		EVENT = 13,
		CHALLENGE = 14,
		SHOP = 15,
		SHOP_BUNDLE = 16,
		URI = URL,
		GACHA_TOP = SCOUT,
		GACHA_EVENT = SCOUT_GACHA,
		POINT = SCOUT_POINTS,
		POINT_EXCHANGE = SCOUT_POINTS,
		ITEM = SCOUT_ITEMS,
		COIN = SCOUT_COINS,
		TEAM_MEMBER = TEAM,
		TEAM_EVENT = TEAM_FORMATION,
		OFFICIAL = MATCH,
		ENHANCE = PLAYER,
	}

	/// <summary>
	/// NONE is 0, so an unset effect field means no screen effect.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigScreenEffectType
	{
		NONE,
		SNOW,
		SAKURA,
		MOMIZI,
		RAIN,
		CONFETTI,
		SCREEN_EFFECT_NONE = NONE,
		EFFECT_SNOW = SNOW,
		EFFECT_CHERRY = SAKURA,
		EFFECT_PAULOWNIA = MOMIZI,
		EFFECT_RAIN = RAIN,
		EFFECT_CONFETTI = CONFETTI,
		winParticle01 = CONFETTI,
	}

	/// <summary>
	/// NONE is 0. ANY_HOME and HOME are separate values, so code matching on HOME alone does not
	/// match ANY_HOME.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigScreenType
	{
		NONE,
		ANY_HOME,
		HOME,
		SHOP,
		TEAM,
		MATCH,
		PLAYER,
		SCOUT_RESULT,
		PVP_RESULT,
		LOGIN_BONUS,
		TUTORIAL,
		MATCH_RESULT,
		EVENT_LIST,
		PVP_RANKINGS,
		PVP_SEASON_START,
		PVP_SEASON_DAY_END,
		HOME_RECOVERY_ITEM = 16,
		HOME_DECK_UP = 17,
		HOME_GACHA = 18,
		HOME_EVENT = 19,
		HOME_TOP = HOME,
		TUTORIAL_BUTTON = TUTORIAL,
		MATCH_LEAGUE_RESULT = MATCH_RESULT,
		EventList = EVENT_LIST,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigShopCostType
	{
		CURRENCY,
		SoccerCoin = CURRENCY,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigSide
	{
		BOTH,
		DEFENSE,
		OFFENSE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigSkillEffectType
	{
		PARAM_CHANGE_PERCENT,
		PARAM_CHANGE_ABSOLUTE,
		SPECIAL,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigSkillParameterType
	{
		OFFENSE,
		DEFENSE,
		STAMINA,
		SHOOT,
		SHOOT_BLOCK,
		DRIBBLE,
		TACKLE,
		PASS,
		PASS_CUT,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigSkillTargetAreaType
	{
		SELF,
		SAME_GRID,
		LINE_HORIZONTAL,
		LINE_VERTICAL,
		ADJACENT,
		FIELD,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigSkillTargetPlayerType
	{
		ALLY,
		ENEMY,
	}

	/// <summary>
	/// The suffixes are part of the member names. protobuf-net still sends only the numbers 0 to 2.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum ConfigStadium
	{
		GENERIC_GERMAN_SMALL_176,
		GENERIC_SPANISH_SEGUNDAA_MEDIUM_183,
		GENERIC_BRITISH_LARGE_194,
		FUSSBALLPARK_GERMANY = GENERIC_GERMAN_SMALL_176,
		FUSSBALLPARK_SPAIN = GENERIC_SPANISH_SEGUNDAA_MEDIUM_183,
		FUSSBALLPARK_ENGLAND = GENERIC_BRITISH_LARGE_194,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigStadiumEnvironment
	{
		MATCH,
		PRACTICE,
		UPPER = MATCH,
		LOWER = PRACTICE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigStadiumLighting
	{
		SUNNY,
		EVENING,
		NIGHT,
		DAY = SUNNY,
		TWILIGHT = EVENING,
	}

	public enum ConfigStepLoopType
	{
		NEVER,
		LAST,
		FIRST,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigTactic
	{
		POWER,
		TECHNIQUE,
		SPEED,
		BALANCE,
		STYLE01_INFERNO = POWER,
		STYLE02_COMBINAZIONE = TECHNIQUE,
		STYLE03_VIRTUOSO = SPEED,
		BALANCED = BALANCE,
		EMPTY = BALANCE,
	}

	[ProtoBuf.ProtoContract]
	public enum ConfigTargetTeam
	{
		SELF,
		OPPONENT,
		MY = SELF,
	}

	public enum ConfigTeamConditionType
	{
		NONE,
		NATIONALITY,
		LEAGUE,
		CLUB,
		RARITY,
	}

	/// <summary>
	/// ONE, DRAW and TWO have the same values 0 to 2 as in TotoMatchVoteType. UNKNOWN (3) exists
	/// only here.
	/// </summary>
	public enum ConfigTotoMatchResultType
	{
		ONE,
		DRAW,
		TWO,
		UNKNOWN,
	}

	public enum ConfigTrainingEventType
	{
		TP_COST,
		TP_COST_EVOLUTION,
		TP_COST_LIMITBREAK,
		TP_COST_REBIRTH,
		XP_UP,
		XP_BIGSUCCESS_UP,
		XP_SUPERSUCCESS_UP,
		SKILL_UP,
		EVOLUTION_UP,
		LIMITBREAK_SUPERSUCCESS_UP,
		ConfigTrainingEventType_normal = TP_COST,
		RarityEvolutionCost = TP_COST_EVOLUTION,
		TRAINING_POINT_LIMITBREAK_CHEAPER = TP_COST_LIMITBREAK,
	}

	public enum DeviceType
	{
		ANDROID,
		IOS,
		NA = 2,
		OTHER = 3,
	}

	public enum DivergenceCountType
	{
		NONE,
		ROOT_DISTANCE,
		STAGES_PLAYED,
		ENDLESS,
	}

	public enum EventType
	{
		TECH,
		ACTION_LOG,
		ANALYTIC,
		ALL,
		None = 4,
	}

	public enum FriendCurrentUserOperation
	{
		SEND_REQUEST,
		CANCEL_SEND_REQUEST,
		APPROVE_RECEIVED_REQUEST,
		REJECT_RECEIVED_REQUEST,
		REMOVE_FRIEND,
		REQUEST = SEND_REQUEST,
		APPROVE = APPROVE_RECEIVED_REQUEST,
		REJECT = REJECT_RECEIVED_REQUEST,
		REMOVE = REMOVE_FRIEND,
	}

	public enum FriendStatus
	{
		NONE,
		FRIEND,
		REQUEST_SENT,
		REQUEST_RECEIVED,
		REQUESTED = REQUEST_RECEIVED,
	}

	/// <summary>
	/// NONE is 0 and comes first, so WIN is 1 here while it is 0 in ConfigDivergenceConditionType.
	/// </summary>
	public enum GanbareMatchResultType
	{
		NONE,
		WIN,
		DRAW,
		LOSE,
	}

	public enum GoalSide
	{
		USER,
		OPPONENT,
	}

	public enum KadaiEffect
	{
		NONE,
		DROP,
		PROGRESSING,
		COMPLETING,
		FIRING,
		Intercept = 5,
		OccurrenceEffect = DROP,
		ProgressionEffect = PROGRESSING,
		AchievementEffect = COMPLETING,
		FiringEffect = FIRING,
	}

	[ProtoBuf.ProtoContract]
	public enum KadaiManagerContractType
	{
		PERMANENT,
		FIXED_PERIOD,
		DURATION,
		NONE = PERMANENT,
		noContract = PERMANENT,
		TERM = FIXED_PERIOD,
		PERIOD = DURATION,
	}

	[ProtoBuf.ProtoContract]
	public enum KadaiManagerType
	{
		PASS,
		DRIBBLE,
		SHOOT,
		DEFENSE,
		PHYSICAL,
		COMBINATION,
		POTENTIAL,
		SPECIAL,
		LEGEND,
		pass = PASS,
		dribble = DRIBBLE,
		shoot = SHOOT,
		defense = DEFENSE,
		physical = PHYSICAL,
		combination = COMBINATION,
		potential = POTENTIAL,
		special = SPECIAL,
		legend = LEGEND,
	}

	/// <summary>
	/// Statuses follow the tutorial order, so a status that is further along has a larger value,
	/// and comparisons such as &gt;= MATCH1_COMPLETED depend on this order.
	/// </summary>
	public enum KadaiTutorialStatus
	{
		NOT_STARTED,
		MATCH1_STARTED,
		MATCH1_COMPLETED,
		CHALLENGE_STARTED,
		CHALLENGE_COMPLETED,
		MATCH2_STARTED,
		MATCH2_COMPLETED,
		ALL_COMPLETED,
	}

	public enum MatchType
	{
		NONE,
		QUEST,
		PVP,
		PVP_BATTLE_EVENT,
		FRIEND,
		SPECIAL_MATCH,
		MISSION,
		TOURNAMENT,
		GROUP_LEAGUE,
		DIVERGENCE_MATCH,
		CHALLENGE_MATCH,
		DEBUG_AUTO_MATCH_SIMULATION,
		EXHIBITION = CHALLENGE_MATCH,
		FRIENDLY = FRIEND,
		SPECIAL = SPECIAL_MATCH,
		DIVERGENCE = DIVERGENCE_MATCH,
	}

	public enum NaviStatus
	{
		PVP_STAT,
		PVP_QUALIFICATION,
	}

	public enum NoticeCategoryType
	{
		NEW,
		LVL_UP,
		EVOLVE,
		REBIRTH,
	}

	public enum OptimizationType
	{
		ALL_PARAMS,
		CONVERTED_ATTRIBUTES = 1,
	}

	public enum Outcome
	{
		SUCCESS,
		STEAL,
		Success = SUCCESS,
		Fail = STEAL,
	}

	public enum PlayerActionType
	{
		KEEP,
		PASS,
		DRIBBLE,
		SHOOT,
		DEFENSE,
		PHYSICAL,
		GOALKEEPING,
		SUPPORT,
		OnestepSteal = 8,
		Feint = 9,
		KadaiMatch = 10,
		STEAL = 11,
		Shoot = SHOOT,
		Pass = PASS,
		Dribble = DRIBBLE,
		Guard = KEEP,
	}

	public enum Progress
	{
		STAGE1,
		STAGE2,
		STAGE3,
		STAGE4,
		COMPLETE,
	}

	public enum PvpEntryState
	{
		NEW_USER,
		NEW_SEASON,
		NEW_SEASON_NO_REWARD,
		SEASON_IN_PROGRESS,
		OPEN_ENTRYABLE = 4,
		OPEN_BEFORE_ENTRY = 5,
		OPEN_NOT_ENTRYABLE = 6,
	}

	public enum RankingType
	{
		TOP_RANKING,
		AROUND_RANKING,
	}

	public enum ReplayStatus
	{
		NOT_REPLAYED,
		ABOUT_TO_REPLAY,
		REPLAYED,
	}

	public enum ScreenTopNoticeType
	{
		PLAYER_TOP_NOTICE,
	}

	public enum SeasonResult
	{
		PROMOTION,
		STAY,
		DEMOTION,
		Promote = PROMOTION,
		Stay = STAY,
		Demotion = DEMOTION,
	}

	/// <summary>
	/// NONE is last, with value 3, so default(SkipType) is FULL, not NONE.
	/// </summary>
	public enum SkipType
	{
		FULL,
		HALF,
		SCENE,
		NONE,
		WIN = 4,
	}

	public enum SpentType
	{
		SHOP,
		GACHA,
		RECOVERY,
	}

	/// <summary>
	/// ACCIDENT is 0. The training grades come before the win grades, and
	/// WIN_BY_SHUTOUT_3_GOAL_DIFF (7) covers both win conditions together. This enum is
	/// protobuf-serialized, so keep the order.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public enum SuccessType
	{
		ACCIDENT,
		NICE,
		GREAT,
		EXCELLENT,
		WIN,
		WIN_BY_SHUTOUT,
		WIN_BY_3_GOAL_DIFF,
		WIN_BY_SHUTOUT_3_GOAL_DIFF,
	}

	public enum Telop
	{
		NONE,
		HALF_TIME,
		FULL_TIME,
	}

	public enum TotoMatchVoteResultType
	{
		VOTED,
		SUCCESS,
		FAIL,
	}

	public enum TotoMatchVoteType
	{
		ONE,
		DRAW,
		TWO,
	}

	/// <summary>
	/// QUARTER, SEMI and FINAL are 0 to 2 in round order. The two completed states follow at 3 and
	/// 4.
	/// </summary>
	public enum TournamentPhase
	{
		QUARTER,
		SEMI,
		FINAL,
		COMPLETED_LOST,
		COMPLETED_WIN,
		None = 5,
		Promoted = 6,
		ePhase_2 = 7,
		ePhase_Final = 8,
		QuarterFinal = QUARTER,
		SemiFinal = SEMI,
		Final = FINAL,
		Eliminated = COMPLETED_LOST,
		Victory = COMPLETED_WIN,
		COMPLETED = COMPLETED_WIN,
	}

	[ProtoBuf.ProtoContract]
	public enum TrainingType
	{
		TRAINING,
		REST,
		MATCH,
		Rest = REST,
	}
}
