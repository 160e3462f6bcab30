using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel
{

	/// <summary>
	/// Each Read overload expects the caller to have consumed the field header already and reads
	/// only the varint. Parameter x only picks the overload; its incoming value is overwritten on
	/// every accepted path. Accepted codes here are 0 to 2.
	/// </summary>
	private static ConfigSide Read(ConfigSide x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigSide.Vanguard;
				break;
			case 1:
				x = ConfigSide.Match;
				break;
			case 2:
				x = ConfigSide.Challenge;
				break;
			default:
				// ThrowEnumException in protobuf-net throws, so the return below is only reached
				// with one of the mapped values.
				source.ThrowEnumException(typeof(ConfigSide), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Each Write overload emits field 1 as a varint followed by a fixed code per member. Codes
	/// here are 0 to 6 and must stay identical to the Read overload for the same type.
	/// </summary>
	private static void Write(ChallengeSpecialEffectType x, ProtoWriter dest)
	{
		// The header goes out unconditionally, so code 0 (Erun) is written explicitly rather than
		// left to a default. Any reader therefore always sees field 1 for these values.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			// Wire codes are bound to member names in this switch, not taken from the enum's
			// underlying numbers. Reordering or inserting enum members leaves stored data
			// readable, but changing a code here breaks data already written.
			case ChallengeSpecialEffectType.Erun:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ChallengeSpecialEffectType.Smas:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ChallengeSpecialEffectType.Estep:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ChallengeSpecialEffectType.Buff:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ChallengeSpecialEffectType.Reco:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ChallengeSpecialEffectType.Draw:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ChallengeSpecialEffectType.CostDown:
				ProtoWriter.WriteInt32(6, dest);
				break;
			default:
				// Values outside the named members, such as an int cast to the enum, end up here.
				// When this throws, the field header has already been written to dest.
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Codes 0 to 6 mirror the Write overload above. A code with no case, including one added only
	/// on the writing side, throws instead of yielding a default.
	/// </summary>
	private static ChallengeSpecialEffectType Read(ChallengeSpecialEffectType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ChallengeSpecialEffectType.Erun;
				break;
			case 1:
				x = ChallengeSpecialEffectType.Smas;
				break;
			case 2:
				x = ChallengeSpecialEffectType.Estep;
				break;
			case 3:
				x = ChallengeSpecialEffectType.Buff;
				break;
			case 4:
				x = ChallengeSpecialEffectType.Reco;
				break;
			case 5:
				x = ChallengeSpecialEffectType.Draw;
				break;
			case 6:
				x = ChallengeSpecialEffectType.CostDown;
				break;
			default:
				source.ThrowEnumException(typeof(ChallengeSpecialEffectType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Worked bytes: TargetHp is written as 0x08, which is field 1 shifted left by three with wire
	/// type 0, followed by 0x09. Every code in this file is below 128, so each value takes exactly
	/// one byte after the header.
	/// </summary>
	private static void Write(ChallengeSpecialConditionType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ChallengeSpecialConditionType.Default:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ChallengeSpecialConditionType.Set:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ChallengeSpecialConditionType.Turn:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ChallengeSpecialConditionType.HighTp:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ChallengeSpecialConditionType.SameGage:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ChallengeSpecialConditionType.HpDrain:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ChallengeSpecialConditionType.HpLowCost:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case ChallengeSpecialConditionType.LowHpAtk:
				ProtoWriter.WriteInt32(7, dest);
				break;
			case ChallengeSpecialConditionType.LowDamage:
				ProtoWriter.WriteInt32(8, dest);
				break;
			case ChallengeSpecialConditionType.TargetHp:
				ProtoWriter.WriteInt32(9, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Codes 0 to 9 must stay paired with the Write overload above. Default is just the member for
	/// code 0 and has no special handling on read.
	/// </summary>
	private static ChallengeSpecialConditionType Read(ChallengeSpecialConditionType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ChallengeSpecialConditionType.Default;
				break;
			case 1:
				x = ChallengeSpecialConditionType.Set;
				break;
			case 2:
				x = ChallengeSpecialConditionType.Turn;
				break;
			case 3:
				x = ChallengeSpecialConditionType.HighTp;
				break;
			case 4:
				x = ChallengeSpecialConditionType.SameGage;
				break;
			case 5:
				x = ChallengeSpecialConditionType.HpDrain;
				break;
			case 6:
				x = ChallengeSpecialConditionType.HpLowCost;
				break;
			case 7:
				x = ChallengeSpecialConditionType.LowHpAtk;
				break;
			case 8:
				x = ChallengeSpecialConditionType.LowDamage;
				break;
			case 9:
				x = ChallengeSpecialConditionType.TargetHp;
				break;
			default:
				source.ThrowEnumException(typeof(ChallengeSpecialConditionType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Only Offense (0) and Defense (1) are encoded. Any other value throws on write.
	/// </summary>
	private static void Write(ConfigAbilityType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigAbilityType.Offense:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigAbilityType.Defense:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// Codes other than 0 and 1 throw rather than falling back to Offense.
	/// </summary>
	private static ConfigAbilityType Read(ConfigAbilityType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigAbilityType.Offense;
				break;
			case 1:
				x = ConfigAbilityType.Defense;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigAbilityType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes 0 to 7 follow the member order as listed here, and SuccessType.Deploy is 7. New
	/// members need a new, unused code added to both switches.
	/// </summary>
	private static void Write(SuccessType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case SuccessType.MatchVictory:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case SuccessType.ComebackWin:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case SuccessType.Kill:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case SuccessType.ForceLv2:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case SuccessType.MatchVictoryForceLv2:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case SuccessType.ComebackVicForceLv2:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case SuccessType.Supporter:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case SuccessType.Deploy:
				ProtoWriter.WriteInt32(7, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static SuccessType Read(SuccessType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = SuccessType.MatchVictory;
				break;
			case 1:
				x = SuccessType.ComebackWin;
				break;
			case 2:
				x = SuccessType.Kill;
				break;
			case 3:
				x = SuccessType.ForceLv2;
				break;
			case 4:
				x = SuccessType.MatchVictoryForceLv2;
				break;
			case 5:
				x = SuccessType.ComebackVicForceLv2;
				break;
			case 6:
				x = SuccessType.Supporter;
				break;
			case 7:
				x = SuccessType.Deploy;
				break;
			default:
				source.ThrowEnumException(typeof(SuccessType), value);
				break;
		}
		return x;
	}
	private static void Write(ConfigMatchActivityType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigMatchActivityType.START:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigMatchActivityType.DEPARTURE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigMatchActivityType Read(ConfigMatchActivityType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigMatchActivityType.START;
				break;
			case 1:
				x = ConfigMatchActivityType.DEPARTURE;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigMatchActivityType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Only member A has a code. Every other value of ConfigCurrencyType, whether a future member
	/// or a cast int, throws here.
	/// </summary>
	private static void Write(ConfigCurrencyType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigCurrencyType.A:
				ProtoWriter.WriteInt32(0, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// 0 is the only accepted code, so data holding any other currency code cannot be loaded until
	/// a case is added here.
	/// </summary>
	private static ConfigCurrencyType Read(ConfigCurrencyType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigCurrencyType.A;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigCurrencyType), value);
				break;
		}
		return x;
	}
	private static void Write(ConfigRecoveryType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigRecoveryType.Atmospheric:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigRecoveryType.Ground:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigRecoveryType Read(ConfigRecoveryType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigRecoveryType.Atmospheric;
				break;
			case 1:
				x = ConfigRecoveryType.Ground;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigRecoveryType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// permanence is 0 and evanescence is 1. The lowercase names are used exactly as the enum
	/// declares them.
	/// </summary>
	private static void Write(ConfigIncreaseAttributeType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigIncreaseAttributeType.permanence:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigIncreaseAttributeType.evanescence:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigIncreaseAttributeType Read(ConfigIncreaseAttributeType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigIncreaseAttributeType.permanence;
				break;
			case 1:
				x = ConfigIncreaseAttributeType.evanescence;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigIncreaseAttributeType), value);
				break;
		}
		return x;
	}
	private static void Write(ConfigPoint x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPoint.Start:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPoint.Goal:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPoint.Select:
				ProtoWriter.WriteInt32(2, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigPoint Read(ConfigPoint x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPoint.Start;
				break;
			case 1:
				x = ConfigPoint.Goal;
				break;
			case 2:
				x = ConfigPoint.Select;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPoint), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// none is code 0, so it is also what a zero in the data decodes to. The other six codes run 1
	/// to 6 in the order listed.
	/// </summary>
	private static void Write(ConfigKadaiOperatorType x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiOperatorType.none:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiOperatorType.power:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigKadaiOperatorType.speed:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigKadaiOperatorType.shot:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ConfigKadaiOperatorType.fire:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case ConfigKadaiOperatorType.drive:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case ConfigKadaiOperatorType.armor:
				ProtoWriter.WriteInt32(6, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigKadaiOperatorType Read(ConfigKadaiOperatorType x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiOperatorType.none;
				break;
			case 1:
				x = ConfigKadaiOperatorType.power;
				break;
			case 2:
				x = ConfigKadaiOperatorType.speed;
				break;
			case 3:
				x = ConfigKadaiOperatorType.shot;
				break;
			case 4:
				x = ConfigKadaiOperatorType.fire;
				break;
			case 5:
				x = ConfigKadaiOperatorType.drive;
				break;
			case 6:
				x = ConfigKadaiOperatorType.armor;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiOperatorType), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// not is 0 and plus is 1. No other operator can be stored.
	/// </summary>
	private static void Write(ConfigKadaiArithmeticOperator x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiArithmeticOperator.not:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiArithmeticOperator.plus:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigKadaiArithmeticOperator Read(ConfigKadaiArithmeticOperator x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiArithmeticOperator.not;
				break;
			case 1:
				x = ConfigKadaiArithmeticOperator.plus;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiArithmeticOperator), value);
				break;
		}
		return x;
	}
	private static void Write(ConfigKadaiConditionOperand x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiConditionOperand.single:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiConditionOperand.another:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigKadaiConditionOperand Read(ConfigKadaiConditionOperand x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiConditionOperand.single;
				break;
			case 1:
				x = ConfigKadaiConditionOperand.another;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiConditionOperand), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// These codes are ordinal positions, not turn counts. OneTurn is stored as 2 and TwoTurn as 3,
	/// so the raw code must not be read as a number of turns.
	/// </summary>
	private static void Write(ConfigEffectDuration x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigEffectDuration.Indefinite:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigEffectDuration.Simple:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigEffectDuration.OneTurn:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigEffectDuration.TwoTurn:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	/// <summary>
	/// The mapping 0 Indefinite, 1 Simple, 2 OneTurn, 3 TwoTurn must match the Write overload
	/// above.
	/// </summary>
	private static ConfigEffectDuration Read(ConfigEffectDuration x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigEffectDuration.Indefinite;
				break;
			case 1:
				x = ConfigEffectDuration.Simple;
				break;
			case 2:
				x = ConfigEffectDuration.OneTurn;
				break;
			case 3:
				x = ConfigEffectDuration.TwoTurn;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigEffectDuration), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Positions are coded ST 0, GK 1, DF 2, WG 3. This follows the order in the switch, not any
	/// alphabetical or field order.
	/// </summary>
	private static void Write(ConfigKadaiPosition x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigKadaiPosition.ST:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigKadaiPosition.GK:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigKadaiPosition.DF:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigKadaiPosition.WG:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigKadaiPosition Read(ConfigKadaiPosition x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigKadaiPosition.ST;
				break;
			case 1:
				x = ConfigKadaiPosition.GK;
				break;
			case 2:
				x = ConfigKadaiPosition.DF;
				break;
			case 3:
				x = ConfigKadaiPosition.WG;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigKadaiPosition), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// SS is 0, S 1, I 2, K 3. The codes are independent of the letters and must match the Read
	/// overload below.
	/// </summary>
	private static void Write(ConfigPlayerParameterDistance x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPlayerParameterDistance.SS:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPlayerParameterDistance.S:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPlayerParameterDistance.I:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigPlayerParameterDistance.K:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigPlayerParameterDistance Read(ConfigPlayerParameterDistance x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPlayerParameterDistance.SS;
				break;
			case 1:
				x = ConfigPlayerParameterDistance.S;
				break;
			case 2:
				x = ConfigPlayerParameterDistance.I;
				break;
			case 3:
				x = ConfigPlayerParameterDistance.K;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPlayerParameterDistance), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// Codes 0 to 4 follow the order SP, AU, UN, SH, DI.
	/// </summary>
	private static void Write(ConfigPlayerSubParameter x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigPlayerSubParameter.SP:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigPlayerSubParameter.AU:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ConfigPlayerSubParameter.UN:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case ConfigPlayerSubParameter.SH:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case ConfigPlayerSubParameter.DI:
				ProtoWriter.WriteInt32(4, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
	private static ConfigPlayerSubParameter Read(ConfigPlayerSubParameter x, ProtoReader source)
	{
		int value = source.ReadInt32();
		switch (value)
		{
			case 0:
				x = ConfigPlayerSubParameter.SP;
				break;
			case 1:
				x = ConfigPlayerSubParameter.AU;
				break;
			case 2:
				x = ConfigPlayerSubParameter.UN;
				break;
			case 3:
				x = ConfigPlayerSubParameter.SH;
				break;
			case 4:
				x = ConfigPlayerSubParameter.DI;
				break;
			default:
				source.ThrowEnumException(typeof(ConfigPlayerSubParameter), value);
				break;
		}
		return x;
	}
	/// <summary>
	/// enemy is written as 0 and self as 1. Reading must use the same pairing for stored targets to
	/// keep their meaning.
	/// </summary>
	private static void Write(ConfigTargetTeam x, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (x)
		{
			case ConfigTargetTeam.enemy:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ConfigTargetTeam.self:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, x);
				break;
		}
	}
}
