/*
 * Converts the game's configuration enums to and from their protobuf-net wire form, as
 * hand-written Write and Read overloads on the MasterDatabaseSerializer type model. Each Write
 * emits field header 1 with the Variant wire type, then an int32 chosen by an explicit switch. The
 * stored number therefore comes from the case list, not from casting the enum, so the enum's own
 * numeric values play no part in the stored form. Each Read reads one int32 and maps it back
 * through a mirror switch. Numbers outside a table throw through ThrowEnumException in either
 * direction, so a Write and its Read must keep identical tables.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel {
	/// <summary>
	/// Writes a ConfigScreenType as field 1. Field 1 with the Variant wire type gives the tag byte
	/// 8 (1 shifted left by three, wire type 0), and numbers below 128 fit in one varint byte. So
	/// PVP_SEASON_DAY_END goes out as the two bytes 8 and 15.
	/// </summary>
	private static void Write(ConfigScreenType value, ProtoWriter dest) {
		// The header comes first so that a reader sees field 1 and knows a varint follows before
		// it meets the number.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		// NONE takes 0, the smallest varint, so an explicit NONE and a zero on the wire mean the
		// same thing.
		case ConfigScreenType.NONE: ProtoWriter.WriteInt32(0, dest); break;
		// The numbers follow the order of this list, not the order of the names: ANY_HOME is 1
		// and HOME is 2. Renumbering or inserting a case would make stored data decode to a
		// different screen.
		case ConfigScreenType.ANY_HOME: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigScreenType.HOME: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigScreenType.SHOP: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigScreenType.TEAM: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigScreenType.MATCH: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigScreenType.PLAYER: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigScreenType.SCOUT_RESULT: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigScreenType.PVP_RESULT: ProtoWriter.WriteInt32(8, dest); break;
		case ConfigScreenType.LOGIN_BONUS: ProtoWriter.WriteInt32(9, dest); break;
		case ConfigScreenType.TUTORIAL: ProtoWriter.WriteInt32(10, dest); break;
		case ConfigScreenType.MATCH_RESULT: ProtoWriter.WriteInt32(11, dest); break;
		case ConfigScreenType.EVENT_LIST: ProtoWriter.WriteInt32(12, dest); break;
		case ConfigScreenType.PVP_RANKINGS: ProtoWriter.WriteInt32(13, dest); break;
		case ConfigScreenType.PVP_SEASON_START: ProtoWriter.WriteInt32(14, dest); break;
		case ConfigScreenType.PVP_SEASON_DAY_END: ProtoWriter.WriteInt32(15, dest); break;
		// A value that matches no case, such as an arbitrary integer cast to ConfigScreenType,
		// makes protobuf-net throw a ProtoException rather than write a number. The field header
		// written above is already in the output when this happens.
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Reads only the value. There is no ReadFieldHeader call here, so the caller must already have
	/// read the field header. The value parameter gives this overload a signature distinct from the
	/// other Read overloads, because C# cannot overload on return type alone.
	/// </summary>
	private static ConfigScreenType Read(ConfigScreenType value, ProtoReader source) {
		// This start value is only a placeholder: each accepted number overwrites it, and the
		// default branch throws instead of returning it.
		ConfigScreenType result = default(ConfigScreenType);
		// On a varint field ReadInt32 returns the decoded number. For example, the byte 15 gives
		// 15, which the switch below maps to PVP_SEASON_DAY_END.
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigScreenType.NONE; break;
		case 1: result = ConfigScreenType.ANY_HOME; break;
		case 2: result = ConfigScreenType.HOME; break;
		case 3: result = ConfigScreenType.SHOP; break;
		case 4: result = ConfigScreenType.TEAM; break;
		case 5: result = ConfigScreenType.MATCH; break;
		case 6: result = ConfigScreenType.PLAYER; break;
		case 7: result = ConfigScreenType.SCOUT_RESULT; break;
		case 8: result = ConfigScreenType.PVP_RESULT; break;
		case 9: result = ConfigScreenType.LOGIN_BONUS; break;
		case 10: result = ConfigScreenType.TUTORIAL; break;
		case 11: result = ConfigScreenType.MATCH_RESULT; break;
		case 12: result = ConfigScreenType.EVENT_LIST; break;
		case 13: result = ConfigScreenType.PVP_RANKINGS; break;
		case 14: result = ConfigScreenType.PVP_SEASON_START; break;
		case 15: result = ConfigScreenType.PVP_SEASON_DAY_END; break;
		// An unknown number, such as 16 or -1, throws here rather than falling back to NONE or
		// another screen.
		default: source.ThrowEnumException(typeof(ConfigScreenType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The numbers belong to each type alone. Here LEFT, RIGHT and AMBIDEXTROUS are 0, 1 and 2, while
	/// ConfigSkillTargetPlayerType below writes ALLY as 0 and ENEMY as 1.
	/// </summary>
	private static void Write(ConfigPerformanceFoot value, ProtoWriter dest) {
		// Same layout as every other Write in this type: header 1 as a varint, then the mapped
		// number. AMBIDEXTROUS goes out as tag 8 followed by 2.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPerformanceFoot.LEFT: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPerformanceFoot.RIGHT: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPerformanceFoot.AMBIDEXTROUS: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Mirrors the Write above, so a stored 3 or any number outside 0 to 2 throws.
	/// </summary>
	private static ConfigPerformanceFoot Read(ConfigPerformanceFoot value, ProtoReader source) {
		ConfigPerformanceFoot result = default(ConfigPerformanceFoot);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPerformanceFoot.LEFT; break;
		case 1: result = ConfigPerformanceFoot.RIGHT; break;
		case 2: result = ConfigPerformanceFoot.AMBIDEXTROUS; break;
		default: source.ThrowEnumException(typeof(ConfigPerformanceFoot), number); break;
		}
		return result;
	}

	/// <summary>
	/// ConfigPlayerItemType stores PLAYER as 0 and the five coach kinds as 1 to 5 in the listed
	/// order, so LVMAX_COACH is written as 4.
	/// </summary>
	private static void Write(ConfigPlayerItemType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPlayerItemType.PLAYER: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPlayerItemType.EXP_COACH: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPlayerItemType.SKILL_COACH: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigPlayerItemType.LIMIT_COACH: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigPlayerItemType.LVMAX_COACH: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigPlayerItemType.EVOLV_COACH: ProtoWriter.WriteInt32(5, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Reading 5 gives EVOLV_COACH. Because PLAYER is 0, a stored zero decodes as PLAYER and not as
	/// an empty or missing item.
	/// </summary>
	private static ConfigPlayerItemType Read(ConfigPlayerItemType value, ProtoReader source) {
		ConfigPlayerItemType result = default(ConfigPlayerItemType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPlayerItemType.PLAYER; break;
		case 1: result = ConfigPlayerItemType.EXP_COACH; break;
		case 2: result = ConfigPlayerItemType.SKILL_COACH; break;
		case 3: result = ConfigPlayerItemType.LIMIT_COACH; break;
		case 4: result = ConfigPlayerItemType.LVMAX_COACH; break;
		case 5: result = ConfigPlayerItemType.EVOLV_COACH; break;
		default: source.ThrowEnumException(typeof(ConfigPlayerItemType), number); break;
		}
		return result;
	}

	/// <summary>
	/// This type has no None member. Zero is FIXED, so a stored zero reads back as FIXED.
	/// </summary>
	private static void Write(ConfigPlayerParameterValueType value, ProtoWriter dest) {
		// PERCENT is written as 1 and is the only other accepted value.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPlayerParameterValueType.FIXED: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPlayerParameterValueType.PERCENT: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// A two-entry table: 0 gives FIXED, 1 gives PERCENT, and any other number throws.
	/// </summary>
	private static ConfigPlayerParameterValueType Read(ConfigPlayerParameterValueType value, ProtoReader source) {
		ConfigPlayerParameterValueType result = default(ConfigPlayerParameterValueType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPlayerParameterValueType.FIXED; break;
		case 1: result = ConfigPlayerParameterValueType.PERCENT; break;
		default: source.ThrowEnumException(typeof(ConfigPlayerParameterValueType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The stored number is the position in this list. QUEST_STAGE_REWARD is
	/// written as 3 and DIVERGENCE_MATCH as 10, so reading 3 yields QUEST_STAGE_REWARD.
	/// </summary>
	private static void Write(ConfigPresentBoxExpirationType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPresentBoxExpirationType.GACHA: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPresentBoxExpirationType.GACHA_OMAKE: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPresentBoxExpirationType.QUEST_DIVISION_REWARD: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigPresentBoxExpirationType.QUEST_STAGE_REWARD: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigPresentBoxExpirationType.QUEST_AREA_REWARD: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigPresentBoxExpirationType.QUEST_WORLD_REWARD: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigPresentBoxExpirationType.PVP_RANK_REWARD: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigPresentBoxExpirationType.PVP_JOIN_REWARD: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigPresentBoxExpirationType.SPECIAL_MATCH: ProtoWriter.WriteInt32(8, dest); break;
		case ConfigPresentBoxExpirationType.MISSION: ProtoWriter.WriteInt32(9, dest); break;
		case ConfigPresentBoxExpirationType.DIVERGENCE_MATCH: ProtoWriter.WriteInt32(10, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// This must mirror the Write list above: 0 is GACHA and 1 to 10 run from GACHA_OMAKE to DIVERGENCE_MATCH in the same
	/// order.
	/// </summary>
	private static ConfigPresentBoxExpirationType Read(ConfigPresentBoxExpirationType value, ProtoReader source) {
		ConfigPresentBoxExpirationType result = default(ConfigPresentBoxExpirationType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPresentBoxExpirationType.GACHA; break;
		case 1: result = ConfigPresentBoxExpirationType.GACHA_OMAKE; break;
		case 2: result = ConfigPresentBoxExpirationType.QUEST_DIVISION_REWARD; break;
		case 3: result = ConfigPresentBoxExpirationType.QUEST_STAGE_REWARD; break;
		case 4: result = ConfigPresentBoxExpirationType.QUEST_AREA_REWARD; break;
		case 5: result = ConfigPresentBoxExpirationType.QUEST_WORLD_REWARD; break;
		case 6: result = ConfigPresentBoxExpirationType.PVP_RANK_REWARD; break;
		case 7: result = ConfigPresentBoxExpirationType.PVP_JOIN_REWARD; break;
		case 8: result = ConfigPresentBoxExpirationType.SPECIAL_MATCH; break;
		case 9: result = ConfigPresentBoxExpirationType.MISSION; break;
		case 10: result = ConfigPresentBoxExpirationType.DIVERGENCE_MATCH; break;
		// A stored 11 or higher throws. A new expiration type added to the Write switch alone
		// would write data that this method then rejects.
		default: source.ThrowEnumException(typeof(ConfigPresentBoxExpirationType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The first member is 0 here and in the environment and lighting types that follow. A zero on the wire
	/// always decodes to that member for these three types.
	/// </summary>
	private static void Write(ConfigStadium value, ProtoWriter dest) {
		// The numbers at the ends of the stadium names are not the wire numbers. The three
		// stadiums are stored as 0, 1 and 2 in the listed order.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadium.GENERIC_GERMAN_SMALL_176: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadium.GENERIC_SPANISH_SEGUNDAA_MEDIUM_183: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigStadium.GENERIC_BRITISH_LARGE_194: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// A stored 1 reads back as GENERIC_SPANISH_SEGUNDAA_MEDIUM_183, and 3 or above throws.
	/// </summary>
	private static ConfigStadium Read(ConfigStadium value, ProtoReader source) {
		ConfigStadium result = default(ConfigStadium);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadium.GENERIC_GERMAN_SMALL_176; break;
		case 1: result = ConfigStadium.GENERIC_SPANISH_SEGUNDAA_MEDIUM_183; break;
		case 2: result = ConfigStadium.GENERIC_BRITISH_LARGE_194; break;
		default: source.ThrowEnumException(typeof(ConfigStadium), number); break;
		}
		return result;
	}

	/// <summary>
	/// MATCH here is a ConfigStadiumEnvironment member and is written as 0, while
	/// ConfigScreenType.MATCH is written as 5 and TrainingType.MATCH as 2. Members with the same
	/// name in different types share no numbers.
	/// </summary>
	private static void Write(ConfigStadiumEnvironment value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadiumEnvironment.MATCH: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadiumEnvironment.PRACTICE: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// The number alone does not say which enum it belongs to; the overload chosen by the caller
	/// decides whether 0 becomes a stadium environment or something else.
	/// </summary>
	private static ConfigStadiumEnvironment Read(ConfigStadiumEnvironment value, ProtoReader source) {
		ConfigStadiumEnvironment result = default(ConfigStadiumEnvironment);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadiumEnvironment.MATCH; break;
		case 1: result = ConfigStadiumEnvironment.PRACTICE; break;
		default: source.ThrowEnumException(typeof(ConfigStadiumEnvironment), number); break;
		}
		return result;
	}

	/// <summary>
	/// SUNNY, EVENING and NIGHT are stored as 0, 1 and 2 in that order.
	/// </summary>
	private static void Write(ConfigStadiumLighting value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadiumLighting.SUNNY: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadiumLighting.EVENING: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigStadiumLighting.NIGHT: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Mirrors the lighting Write: 2 reads back as NIGHT, and anything outside 0 to 2 throws.
	/// </summary>
	private static ConfigStadiumLighting Read(ConfigStadiumLighting value, ProtoReader source) {
		ConfigStadiumLighting result = default(ConfigStadiumLighting);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadiumLighting.SUNNY; break;
		case 1: result = ConfigStadiumLighting.EVENING; break;
		case 2: result = ConfigStadiumLighting.NIGHT; break;
		default: source.ThrowEnumException(typeof(ConfigStadiumLighting), number); break;
		}
		return result;
	}

	/// <summary>
	/// Only CURRENCY is known, so every other value of this type throws here. Any new member needs a
	/// case in both this method and the Read below.
	/// </summary>
	private static void Write(ConfigShopCostType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigShopCostType.CURRENCY: ProtoWriter.WriteInt32(0, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Only 0 is accepted. Any other stored number throws, which keeps this table in step with the
	/// single case in the Write above.
	/// </summary>
	private static ConfigShopCostType Read(ConfigShopCostType value, ProtoReader source) {
		ConfigShopCostType result = default(ConfigShopCostType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigShopCostType.CURRENCY; break;
		default: source.ThrowEnumException(typeof(ConfigShopCostType), number); break;
		}
		return result;
	}

	/// <summary>
	/// POWER, not TECHNIQUE, takes 0. The numbers follow this list, so sorting the
	/// cases would change what stored data means.
	/// </summary>
	private static void Write(ConfigTactic value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigTactic.POWER: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigTactic.TECHNIQUE: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigTactic.SPEED: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigTactic.BALANCE: ProtoWriter.WriteInt32(3, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Reading 3 gives BALANCE and reading 0 gives POWER, matching the Write order.
	/// </summary>
	private static ConfigTactic Read(ConfigTactic value, ProtoReader source) {
		ConfigTactic result = default(ConfigTactic);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigTactic.POWER; break;
		case 1: result = ConfigTactic.TECHNIQUE; break;
		case 2: result = ConfigTactic.SPEED; break;
		case 3: result = ConfigTactic.BALANCE; break;
		default: source.ThrowEnumException(typeof(ConfigTactic), number); break;
		}
		return result;
	}

	/// <summary>
	/// TrainingType has no Config prefix but is encoded the same way. TRAINING is 0, REST is 1 and
	/// MATCH is 2.
	/// </summary>
	private static void Write(TrainingType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case TrainingType.TRAINING: ProtoWriter.WriteInt32(0, dest); break;
		case TrainingType.REST: ProtoWriter.WriteInt32(1, dest); break;
		case TrainingType.MATCH: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// A stored 3 or any negative number throws rather than picking a training type.
	/// </summary>
	private static TrainingType Read(TrainingType value, ProtoReader source) {
		TrainingType result = default(TrainingType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = TrainingType.TRAINING; break;
		case 1: result = TrainingType.REST; break;
		case 2: result = TrainingType.MATCH; break;
		default: source.ThrowEnumException(typeof(TrainingType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The two parameter-change kinds take 0 and 1 (percent, then absolute), and SPECIAL takes 2.
	/// </summary>
	private static void Write(ConfigSkillEffectType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillEffectType.PARAM_CHANGE_PERCENT: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillEffectType.PARAM_CHANGE_ABSOLUTE: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillEffectType.SPECIAL: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Reading 1 gives PARAM_CHANGE_ABSOLUTE. Reversing the percent and absolute cases in only one
	/// of the two methods would silently swap how stored skill effects apply.
	/// </summary>
	private static ConfigSkillEffectType Read(ConfigSkillEffectType value, ProtoReader source) {
		ConfigSkillEffectType result = default(ConfigSkillEffectType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillEffectType.PARAM_CHANGE_PERCENT; break;
		case 1: result = ConfigSkillEffectType.PARAM_CHANGE_ABSOLUTE; break;
		case 2: result = ConfigSkillEffectType.SPECIAL; break;
		default: source.ThrowEnumException(typeof(ConfigSkillEffectType), number); break;
		}
		return result;
	}

	/// <summary>
	/// Six areas are numbered from SELF at 0 to FIELD at 5, so ADJACENT is written as 4 and
	/// LINE_VERTICAL as 3.
	/// </summary>
	private static void Write(ConfigSkillTargetAreaType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillTargetAreaType.SELF: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillTargetAreaType.SAME_GRID: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillTargetAreaType.LINE_HORIZONTAL: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigSkillTargetAreaType.LINE_VERTICAL: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigSkillTargetAreaType.ADJACENT: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigSkillTargetAreaType.FIELD: ProtoWriter.WriteInt32(5, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// A stored 6 or above throws. Each area's number must match the Write above case by case.
	/// </summary>
	private static ConfigSkillTargetAreaType Read(ConfigSkillTargetAreaType value, ProtoReader source) {
		ConfigSkillTargetAreaType result = default(ConfigSkillTargetAreaType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillTargetAreaType.SELF; break;
		case 1: result = ConfigSkillTargetAreaType.SAME_GRID; break;
		case 2: result = ConfigSkillTargetAreaType.LINE_HORIZONTAL; break;
		case 3: result = ConfigSkillTargetAreaType.LINE_VERTICAL; break;
		case 4: result = ConfigSkillTargetAreaType.ADJACENT; break;
		case 5: result = ConfigSkillTargetAreaType.FIELD; break;
		default: source.ThrowEnumException(typeof(ConfigSkillTargetAreaType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The names are kept exactly as the enum declares them. OFFENSE is 0 and PASS_CUT is 8, and the stored
	/// numbers run from 0 to 8 in this order.
	/// </summary>
	private static void Write(ConfigSkillParameterType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillParameterType.OFFENSE: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillParameterType.DEFENSE: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillParameterType.STAMINA: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigSkillParameterType.SHOOT: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigSkillParameterType.SHOOT_BLOCK: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigSkillParameterType.DRIBBLE: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigSkillParameterType.TACKLE: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigSkillParameterType.PASS: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigSkillParameterType.PASS_CUT: ProtoWriter.WriteInt32(8, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Reading 4 gives SHOOT_BLOCK and 3 gives SHOOT, so keeping these neighbouring entries in the
	/// same order as the Write matters.
	/// </summary>
	private static ConfigSkillParameterType Read(ConfigSkillParameterType value, ProtoReader source) {
		ConfigSkillParameterType result = default(ConfigSkillParameterType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillParameterType.OFFENSE; break;
		case 1: result = ConfigSkillParameterType.DEFENSE; break;
		case 2: result = ConfigSkillParameterType.STAMINA; break;
		case 3: result = ConfigSkillParameterType.SHOOT; break;
		case 4: result = ConfigSkillParameterType.SHOOT_BLOCK; break;
		case 5: result = ConfigSkillParameterType.DRIBBLE; break;
		case 6: result = ConfigSkillParameterType.TACKLE; break;
		case 7: result = ConfigSkillParameterType.PASS; break;
		case 8: result = ConfigSkillParameterType.PASS_CUT; break;
		default: source.ThrowEnumException(typeof(ConfigSkillParameterType), number); break;
		}
		return result;
	}

	/// <summary>
	/// ALLY and ENEMY are numbered from 0 here, unlike ConfigPerformanceFoot above, where LEFT takes
	/// 0.
	/// </summary>
	private static void Write(ConfigSkillTargetPlayerType value, ProtoWriter dest) {
		// ENEMY goes out as tag 8 followed by 1. As in every Write here, an unlisted value throws
		// only after this header has been written.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillTargetPlayerType.ALLY: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillTargetPlayerType.ENEMY: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
}
