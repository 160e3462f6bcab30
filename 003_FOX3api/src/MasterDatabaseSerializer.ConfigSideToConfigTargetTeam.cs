/*
 * Maps a series of game configuration enums to and from fixed integer codes in protobuf-net, with
 * one Write or Read overload per enum type in the partial MasterDatabaseSerializer class. Each
 * Write emits a header for field 1 with the varint wire type, then writes the code that its switch
 * assigns to the member. Each Read consumes only the integer, so the caller must already have read
 * the field header, and then maps the code back to a member. Any member or code that a switch does
 * not list goes to ThrowEnumException. Only the numbers are stored, so the codes in a Write must
 * stay identical to those in its paired Read.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel
{

	/// <summary>
	/// Decodes 0 as BOTH, 1 as DEFENSE and 2 as OFFENSE. The incoming x only picks this overload
	/// among the Read methods that share the name, and every known code overwrites it.
	/// </summary>
	private static ConfigSide Read(ConfigSide x, ProtoReader source)
	{
		// ReadInt32 reads the value of the field whose header the caller has already consumed, and
		// no header is read here. A stored varint of 2, for example, yields OFFENSE.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigSide.BOTH;
				break;
			case 1:
				x = ConfigSide.DEFENSE;
				break;
			case 2:
				x = ConfigSide.OFFENSE;
				break;
			default:
				// Negative numbers and anything above 2 end up here. If this call returned, x
				// would leave the method still holding the value the caller passed in.
				source.ThrowEnumException(typeof(ConfigSide), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes run 0 to 6 in the order the cases are listed, so EXTEND_TURN is stored as 6.
	/// </summary>
	private static void Write(ChallengeSpecialEffectType x, ProtoWriter dest)
	{
		// The header goes out unconditionally, so code 0 (XP_TRAIN_AND_MATCH) is written explicitly rather than
		// left to a default. Any reader therefore always sees field 1 for these values.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ChallengeSpecialEffectType.STAMINA_CONSUMPTION:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ChallengeSpecialEffectType.ACCIDENT_RATE_HALF:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ChallengeSpecialEffectType.GUARANTEED_EXCELLENT:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ChallengeSpecialEffectType.EXTEND_TURN:
				ProtoWriter.WriteInt32(6, dest);
				break;
			default:
				// The field 1 header has already been written to dest by the time an unlisted
				// member reaches this point.
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Inverse of the Write above, so a stored 5 becomes FULL_STAMINA_RECOVERY. Codes outside 0 to
	/// 6, including negatives, go to the default.
	/// </summary>
	private static ChallengeSpecialEffectType Read(ChallengeSpecialEffectType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH;
				break;
			case 1:
				x = ChallengeSpecialEffectType.STAMINA_CONSUMPTION;
				break;
			case 2:
				x = ChallengeSpecialEffectType.ACCIDENT_RATE_HALF;
				break;
			case 3:
				x = ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO;
				break;
			case 4:
				x = ChallengeSpecialEffectType.GUARANTEED_EXCELLENT;
				break;
			case 5:
				x = ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY;
				break;
			case 6:
				x = ChallengeSpecialEffectType.EXTEND_TURN;
				break;
			default:
				source.ThrowEnumException(typeof(ChallengeSpecialEffectType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Worked bytes: WIN_MATCHES_BY_3_DIFF is written as 0x08, which is field 1 shifted left by three with wire
	/// type 0, followed by 0x09. Every code in this file is below 128, so each value takes exactly
	/// one byte after the header.
	/// </summary>
	private static void Write(ChallengeSpecialConditionType x, ProtoWriter dest)
	{
		// Same header as every other Write in this file: field number 1 with the varint wire type,
		// written before the switch picks the value.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ChallengeSpecialConditionType.TRAINING:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ChallengeSpecialConditionType.TRAINING_SUCCESSES:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ChallengeSpecialConditionType.EXCELLENTS:
				ProtoWriter.WriteInt32(2, dest);
				break;
			// The CONSEC_ members take codes 3 to 6, between the plain counters at 0 to 2 and the
			// WIN_ members at 7 to 9.
			case ChallengeSpecialConditionType.CONSEC_TRAININGS:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ChallengeSpecialConditionType.CONSEC_NO_ACCIDENTS:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ChallengeSpecialConditionType.CONSEC_TRAINING_SUCCESSES:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ChallengeSpecialConditionType.CONSEC_EXCELLENTS:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case ChallengeSpecialConditionType.WIN_MATCHES:
				ProtoWriter.WriteInt32(7, dest);
				break;
			case ChallengeSpecialConditionType.WIN_MATCHES_BY_SHUTOUT:
				ProtoWriter.WriteInt32(8, dest);
				break;
			case ChallengeSpecialConditionType.WIN_MATCHES_BY_3_DIFF:
				ProtoWriter.WriteInt32(9, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Codes 0 to 9 must stay paired with the Write overload above. TRAINING is just the member for
	/// code 0 and has no special handling on read.
	/// </summary>
	private static ChallengeSpecialConditionType Read(ChallengeSpecialConditionType x, ProtoReader source)
	{
		// No field header is read here. The value that follows the header the caller consumed is
		// read directly, so a stored 7 yields WIN_MATCHES.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ChallengeSpecialConditionType.TRAINING;
				break;
			case 1:
				x = ChallengeSpecialConditionType.TRAINING_SUCCESSES;
				break;
			case 2:
				x = ChallengeSpecialConditionType.EXCELLENTS;
				break;
			case 3:
				x = ChallengeSpecialConditionType.CONSEC_TRAININGS;
				break;
			case 4:
				x = ChallengeSpecialConditionType.CONSEC_NO_ACCIDENTS;
				break;
			case 5:
				x = ChallengeSpecialConditionType.CONSEC_TRAINING_SUCCESSES;
				break;
			case 6:
				x = ChallengeSpecialConditionType.CONSEC_EXCELLENTS;
				break;
			case 7:
				x = ChallengeSpecialConditionType.WIN_MATCHES;
				break;
			case 8:
				x = ChallengeSpecialConditionType.WIN_MATCHES_BY_SHUTOUT;
				break;
			case 9:
				x = ChallengeSpecialConditionType.WIN_MATCHES_BY_3_DIFF;
				break;
			default:
				// Any code of 10 or more reaches this point, as does any negative code.
				source.ThrowEnumException(typeof(ChallengeSpecialConditionType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Only ORDER (0) and UNIQUE (1) are encoded. Any other value throws on write.
	/// </summary>
	private static void Write(ConfigAbilityType x, ProtoWriter dest)
	{
		// Only the value after this header differs between ORDER and UNIQUE: 0 for ORDER and 1 for
		// UNIQUE.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigAbilityType.ORDER:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigAbilityType.UNIQUE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Codes other than 0 and 1 throw rather than falling back to ORDER.
	/// </summary>
	private static ConfigAbilityType Read(ConfigAbilityType x, ProtoReader source)
	{
		// A stored 1 decodes to UNIQUE. A stored 2 falls to the default, even though it is a small
		// positive number.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigAbilityType.ORDER;
				break;
			case 1:
				x = ConfigAbilityType.UNIQUE;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigAbilityType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes 0 to 7 follow the member order as listed here, and SuccessType.WIN_BY_SHUTOUT_3_GOAL_DIFF is 7. New
	/// members need a new, unused code added to both switches.
	/// </summary>
	private static void Write(SuccessType x, ProtoWriter dest)
	{
		// The header is written before the switch checks the member, as in the other Write
		// overloads.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case SuccessType.ACCIDENT:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case SuccessType.NICE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case SuccessType.GREAT:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case SuccessType.EXCELLENT:
				ProtoWriter.WriteInt32(3, dest);
				break;
			// WIN and its variants take 4 to 7, after ACCIDENT through EXCELLENT at 0 to 3.
			// Inserting a member into that run would shift meanings only if its codes were
			// renumbered.
			case SuccessType.WIN:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case SuccessType.WIN_BY_SHUTOUT:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case SuccessType.WIN_BY_3_GOAL_DIFF:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case SuccessType.WIN_BY_SHUTOUT_3_GOAL_DIFF:
				ProtoWriter.WriteInt32(7, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Decodes 0 to 7 in the same order as the Write above, so a stored 3 yields EXCELLENT and a
	/// stored 7 yields WIN_BY_SHUTOUT_3_GOAL_DIFF.
	/// </summary>
	private static SuccessType Read(SuccessType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = SuccessType.ACCIDENT;
				break;
			case 1:
				x = SuccessType.NICE;
				break;
			case 2:
				x = SuccessType.GREAT;
				break;
			case 3:
				x = SuccessType.EXCELLENT;
				break;
			case 4:
				x = SuccessType.WIN;
				break;
			case 5:
				x = SuccessType.WIN_BY_SHUTOUT;
				break;
			case 6:
				x = SuccessType.WIN_BY_3_GOAL_DIFF;
				break;
			case 7:
				x = SuccessType.WIN_BY_SHUTOUT_3_GOAL_DIFF;
				break;
			default:
				// A code of 8 or more, or any negative code, reaches this point.
				source.ThrowEnumException(typeof(SuccessType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// STATS is written as 0 and LAST_SCORE as 1. Any other member reaches the default after the
	/// header has already been written.
	/// </summary>
	private static void Write(ConfigMatchActivityType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigMatchActivityType.STATS:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigMatchActivityType.LAST_SCORE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Mirrors the Write above: a stored 1 decodes to LAST_SCORE, and any code other than 0 or 1
	/// goes to the default.
	/// </summary>
	private static ConfigMatchActivityType Read(ConfigMatchActivityType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigMatchActivityType.STATS;
				break;
			case 1:
				x = ConfigMatchActivityType.LAST_SCORE;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigMatchActivityType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// The switch lists only COINS, so 0 is the only value this overload ever writes after the
	/// header.
	/// </summary>
	private static void Write(ConfigCurrencyType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigCurrencyType.COINS:
				ProtoWriter.WriteInt32(0, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Every code except 0 goes to the default, so data holding a 1 cannot be read into this type.
	/// </summary>
	private static ConfigCurrencyType Read(ConfigCurrencyType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigCurrencyType.COINS;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigCurrencyType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// STAMINA is written as 0 and CHALLENGE_TICKETS as 1. Both codes fit in the single byte that
	/// follows the header.
	/// </summary>
	private static void Write(ConfigRecoveryType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigRecoveryType.STAMINA:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigRecoveryType.CHALLENGE_TICKETS:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Same pairing as the Write above: a stored 0 gives STAMINA and a stored 1 gives
	/// CHALLENGE_TICKETS.
	/// </summary>
	private static ConfigRecoveryType Read(ConfigRecoveryType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigRecoveryType.STAMINA;
				break;
			case 1:
				x = ConfigRecoveryType.CHALLENGE_TICKETS;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigRecoveryType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// EXPAND_DECK is 0 and EXPAND_CARD_INVENTORY is 1.
	/// </summary>
	private static void Write(ConfigIncreaseAttributeType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigIncreaseAttributeType.EXPAND_DECK:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigIncreaseAttributeType.EXPAND_CARD_INVENTORY:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// A stored 1 decodes to EXPAND_CARD_INVENTORY. Codes other than 0 and 1 go to the default.
	/// </summary>
	private static ConfigIncreaseAttributeType Read(ConfigIncreaseAttributeType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigIncreaseAttributeType.EXPAND_DECK;
				break;
			case 1:
				x = ConfigIncreaseAttributeType.EXPAND_CARD_INVENTORY;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigIncreaseAttributeType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes follow the case order: SCOUT is 0, TRAINING is 1, and the third listed member is 2.
	/// </summary>
	private static void Write(ConfigPoint x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPoint.SCOUT:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPoint.TRAINING:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPoint.FIFA:
				ProtoWriter.WriteInt32(2, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Inverse of the Write above. A stored 3 or any negative code goes to the default.
	/// </summary>
	private static ConfigPoint Read(ConfigPoint x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPoint.SCOUT;
				break;
			case 1:
				x = ConfigPoint.TRAINING;
				break;
			case 2:
				x = ConfigPoint.FIFA;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPoint), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// LESS_THAN is code 0, so it is also what a zero in the data decodes to. The other six codes run 1
	/// to 6 in the order listed.
	/// </summary>
	private static void Write(ConfigKadaiOperatorType x, ProtoWriter dest)
	{
		// The codes are not grouped by meaning: NOT_EQUAL is 4 and EQUAL is 5, while the strict
		// and non-strict comparisons are split across 0 to 3.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiOperatorType.LESS_THAN:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiOperatorType.GREATER_THAN:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigKadaiOperatorType.LESS_EQUAL:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigKadaiOperatorType.GREATER_EQUAL:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ConfigKadaiOperatorType.NOT_EQUAL:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ConfigKadaiOperatorType.EQUAL:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ConfigKadaiOperatorType.INCLUDED_IN:
				ProtoWriter.WriteInt32(6, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Decodes 0 to 6 with the same pairing as the Write above, so a stored 6 yields INCLUDED_IN.
	/// </summary>
	private static ConfigKadaiOperatorType Read(ConfigKadaiOperatorType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiOperatorType.LESS_THAN;
				break;
			case 1:
				x = ConfigKadaiOperatorType.GREATER_THAN;
				break;
			case 2:
				x = ConfigKadaiOperatorType.LESS_EQUAL;
				break;
			case 3:
				x = ConfigKadaiOperatorType.GREATER_EQUAL;
				break;
			case 4:
				x = ConfigKadaiOperatorType.NOT_EQUAL;
				break;
			case 5:
				x = ConfigKadaiOperatorType.EQUAL;
				break;
			case 6:
				x = ConfigKadaiOperatorType.INCLUDED_IN;
				break;
			default:
				// Codes of 7 or more, and negative codes, reach this point.
				source.ThrowEnumException(typeof(ConfigKadaiOperatorType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// not is 0 and SUBTRACT is 1. No other operator can be stored.
	/// </summary>
	private static void Write(ConfigKadaiArithmeticOperator x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			// This first case is the one stored as 0.
			case ConfigKadaiArithmeticOperator.ADD:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiArithmeticOperator.SUBTRACT:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Code 0 decodes to ADD and code 1 to SUBTRACT, the same pairing the Write above uses.
	/// </summary>
	private static ConfigKadaiArithmeticOperator Read(ConfigKadaiArithmeticOperator x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiArithmeticOperator.ADD;
				break;
			case 1:
				x = ConfigKadaiArithmeticOperator.SUBTRACT;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiArithmeticOperator), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Uses the same 0 and 1 numbering as the ConfigTargetTeam overload at the end of the file, but
	/// it is a separate enum type with its own overload.
	/// </summary>
	private static void Write(ConfigKadaiConditionOperand x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiConditionOperand.SELF:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiConditionOperand.OPPONENT:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// A stored 0 yields SELF and a stored 1 yields OPPONENT. Any other code goes to the default.
	/// </summary>
	private static ConfigKadaiConditionOperand Read(ConfigKadaiConditionOperand x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiConditionOperand.SELF;
				break;
			case 1:
				x = ConfigKadaiConditionOperand.OPPONENT;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiConditionOperand), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// These codes are ordinal positions: ATTACK_PHASE is stored as 2 and DEFENSE_PHASE as 3.
	/// </summary>
	private static void Write(ConfigEffectDuration x, ProtoWriter dest)
	{
		// Like every other Write here, the header goes out before the member is checked, so the
		// four durations share field 1.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigEffectDuration.WHOLE_MATCH:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigEffectDuration.ONE_PHASE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigEffectDuration.ATTACK_PHASE:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigEffectDuration.DEFENSE_PHASE:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// The mapping 0 WHOLE_MATCH, 1 ONE_PHASE, 2 ATTACK_PHASE, 3 DEFENSE_PHASE must match the Write overload
	/// above.
	/// </summary>
	private static ConfigEffectDuration Read(ConfigEffectDuration x, ProtoReader source)
	{
		// A stored 2 becomes ATTACK_PHASE. Codes outside 0 to 3 go to the default.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigEffectDuration.WHOLE_MATCH;
				break;
			case 1:
				x = ConfigEffectDuration.ONE_PHASE;
				break;
			case 2:
				x = ConfigEffectDuration.ATTACK_PHASE;
				break;
			case 3:
				x = ConfigEffectDuration.DEFENSE_PHASE;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigEffectDuration), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Positions are coded FW 0, MF 1, DF 2, GK 3. This follows the order in the switch, not any
	/// alphabetical or field order.
	/// </summary>
	private static void Write(ConfigKadaiPosition x, ProtoWriter dest)
	{
		// The position code is written under the same field 1 varint header as every other enum in
		// this file.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiPosition.FW:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiPosition.MF:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigKadaiPosition.DF:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigKadaiPosition.GK:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigKadaiPosition Read(ConfigKadaiPosition x, ProtoReader source)
	{
		// Mirrors the Write above, so a stored 3 decodes to GK.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiPosition.FW;
				break;
			case 1:
				x = ConfigKadaiPosition.MF;
				break;
			case 2:
				x = ConfigKadaiPosition.DF;
				break;
			case 3:
				x = ConfigKadaiPosition.GK;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiPosition), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// SHORT is 0, MEDIUM 1, LONG 2, ALL 3. The codes must match the Read
	/// overload below.
	/// </summary>
	private static void Write(ConfigPlayerParameterDistance x, ProtoWriter dest)
	{
		// A member outside the four distances still gets this header before the default case runs.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPlayerParameterDistance.SHORT:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPlayerParameterDistance.MEDIUM:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPlayerParameterDistance.LONG:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigPlayerParameterDistance.ALL:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigPlayerParameterDistance Read(ConfigPlayerParameterDistance x, ProtoReader source)
	{
		// A stored 2 yields LONG and a stored 3 yields ALL. Codes of 4 or more go to the default.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPlayerParameterDistance.SHORT;
				break;
			case 1:
				x = ConfigPlayerParameterDistance.MEDIUM;
				break;
			case 2:
				x = ConfigPlayerParameterDistance.LONG;
				break;
			case 3:
				x = ConfigPlayerParameterDistance.ALL;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPlayerParameterDistance), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes 0 to 4 follow the order STAMINA, MENTAL, SPEED, LEFT_FOOT, RIGHT_FOOT.
	/// </summary>
	private static void Write(ConfigPlayerSubParameter x, ProtoWriter dest)
	{
		// The header comes first, and the switch below then writes one of the codes 0 to 4.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPlayerSubParameter.STAMINA:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPlayerSubParameter.MENTAL:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPlayerSubParameter.SPEED:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigPlayerSubParameter.LEFT_FOOT:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ConfigPlayerSubParameter.RIGHT_FOOT:
				ProtoWriter.WriteInt32(4, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigPlayerSubParameter Read(ConfigPlayerSubParameter x, ProtoReader source)
	{
		// A stored 4 decodes to RIGHT_FOOT. Any code of 5 or more, or any negative code, goes to
		// the default.
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPlayerSubParameter.STAMINA;
				break;
			case 1:
				x = ConfigPlayerSubParameter.MENTAL;
				break;
			case 2:
				x = ConfigPlayerSubParameter.SPEED;
				break;
			case 3:
				x = ConfigPlayerSubParameter.LEFT_FOOT;
				break;
			case 4:
				x = ConfigPlayerSubParameter.RIGHT_FOOT;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPlayerSubParameter), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// SELF is written as 0 and OPPONENT as 1. Reading must use the same pairing for stored targets to
	/// keep their meaning.
	/// </summary>
	private static void Write(ConfigTargetTeam x, ProtoWriter dest)
	{
		// The header for field 1 is written here, before the switch decides whether the member is
		// SELF or OPPONENT.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigTargetTeam.SELF:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigTargetTeam.OPPONENT:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				// Any member other than SELF or OPPONENT reaches this point after the field 1
				// header has been written.
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
}
