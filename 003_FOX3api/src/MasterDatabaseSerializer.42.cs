using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel {
	/// <summary>
	/// Every Write overload emits field 1 as a varint and then the list position of the value. The
	/// list position, not the enum's own value, is what gets stored, so the Read overload for the
	/// same type must keep the same pairs.
	/// </summary>
	private static void Write(ConfigScreenType value, ProtoWriter dest) {
		// Only Write emits the field header. The Read overloads start at the varint itself, so
		// their caller must already have read the header.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigScreenType.None: ProtoWriter.WriteInt32(0, dest); break;
		// The numbers follow the order of this list, not the order of the names: TK03S0401 is 1
		// and TK03S0101 is 2. Renumbering or inserting a case would make stored data decode to a
		// different screen.
		case ConfigScreenType.TK03S0401: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigScreenType.TK03S0101: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigScreenType.TK03S0201: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigScreenType.TK03S0301: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigScreenType.TK03S0501: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigScreenType.TK03S0601: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigScreenType.TK04P0101: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigScreenType.TK04S0101: ProtoWriter.WriteInt32(8, dest); break;
		case ConfigScreenType.TK04S0201: ProtoWriter.WriteInt32(9, dest); break;
		case ConfigScreenType.TK04S0301: ProtoWriter.WriteInt32(10, dest); break;
		case ConfigScreenType.TK04S0401: ProtoWriter.WriteInt32(11, dest); break;
		case ConfigScreenType.TK04S0501: ProtoWriter.WriteInt32(12, dest); break;
		case ConfigScreenType.TK04S0601: ProtoWriter.WriteInt32(13, dest); break;
		case ConfigScreenType.TK04S0801: ProtoWriter.WriteInt32(14, dest); break;
		case ConfigScreenType.TK04S0901: ProtoWriter.WriteInt32(15, dest); break;
		// Any value not listed here, including an integer cast to the enum, goes to
		// ThrowEnumException instead of being written.
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// The value argument is never read. The result comes only from the number on the wire, mapped
	/// back through the same list the Write overload uses.
	/// </summary>
	private static ConfigScreenType Read(ConfigScreenType value, ProtoReader source) {
		ConfigScreenType result = default(ConfigScreenType);
		// Each value is read as a varint. Only 0 to 15 are known for this type.
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigScreenType.None; break;
		case 1: result = ConfigScreenType.TK03S0401; break;
		case 2: result = ConfigScreenType.TK03S0101; break;
		case 3: result = ConfigScreenType.TK03S0201; break;
		case 4: result = ConfigScreenType.TK03S0301; break;
		case 5: result = ConfigScreenType.TK03S0501; break;
		case 6: result = ConfigScreenType.TK03S0601; break;
		case 7: result = ConfigScreenType.TK04P0101; break;
		case 8: result = ConfigScreenType.TK04S0101; break;
		case 9: result = ConfigScreenType.TK04S0201; break;
		case 10: result = ConfigScreenType.TK04S0301; break;
		case 11: result = ConfigScreenType.TK04S0401; break;
		case 12: result = ConfigScreenType.TK04S0501; break;
		case 13: result = ConfigScreenType.TK04S0601; break;
		case 14: result = ConfigScreenType.TK04S0801; break;
		case 15: result = ConfigScreenType.TK04S0901; break;
		// Negative numbers and numbers above 15 match no case and go to ThrowEnumException, so
		// they are never mapped to a nearby member.
		default: source.ThrowEnumException(typeof(ConfigScreenType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The numbers belong to each type alone. Here None, My and Player are 0, 1 and 2, while
	/// ConfigSkillTargetPlayerType below writes My as 0 and Player as 1.
	/// </summary>
	private static void Write(ConfigPerformanceFoot value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPerformanceFoot.None: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPerformanceFoot.My: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPerformanceFoot.Player: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigPerformanceFoot Read(ConfigPerformanceFoot value, ProtoReader source) {
		ConfigPerformanceFoot result = default(ConfigPerformanceFoot);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPerformanceFoot.None; break;
		case 1: result = ConfigPerformanceFoot.My; break;
		case 2: result = ConfigPerformanceFoot.Player; break;
		default: source.ThrowEnumException(typeof(ConfigPerformanceFoot), number); break;
		}
		return result;
	}

	/// <summary>
	/// Each value here costs two bytes on the wire: one for the field 1 varint header and one for
	/// the number. Every number in these lists is below 128, so the varint fits in a single byte.
	/// </summary>
	private static void Write(ConfigPlayerItemType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPlayerItemType.None: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPlayerItemType.AllGoalTime: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPlayerItemType.AllGoalSize: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigPlayerItemType.AllObjectAvoidance: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigPlayerItemType.AllBounceBack: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigPlayerItemType.AllClingingBall: ProtoWriter.WriteInt32(5, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigPlayerItemType Read(ConfigPlayerItemType value, ProtoReader source) {
		ConfigPlayerItemType result = default(ConfigPlayerItemType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPlayerItemType.None; break;
		case 1: result = ConfigPlayerItemType.AllGoalTime; break;
		case 2: result = ConfigPlayerItemType.AllGoalSize; break;
		case 3: result = ConfigPlayerItemType.AllObjectAvoidance; break;
		case 4: result = ConfigPlayerItemType.AllBounceBack; break;
		case 5: result = ConfigPlayerItemType.AllClingingBall; break;
		default: source.ThrowEnumException(typeof(ConfigPlayerItemType), number); break;
		}
		return result;
	}

	/// <summary>
	/// This type has no None member. Zero is Value, so a stored zero reads back as Value.
	/// </summary>
	private static void Write(ConfigPlayerParameterValueType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPlayerParameterValueType.Value: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPlayerParameterValueType.FirstSpeed: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigPlayerParameterValueType Read(ConfigPlayerParameterValueType value, ProtoReader source) {
		ConfigPlayerParameterValueType result = default(ConfigPlayerParameterValueType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPlayerParameterValueType.Value; break;
		case 1: result = ConfigPlayerParameterValueType.FirstSpeed; break;
		default: source.ThrowEnumException(typeof(ConfigPlayerParameterValueType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The stored number is the position in this list, not the number in the member name. D7 is
	/// written as 3 and D180 as 10, so reading 3 yields D7.
	/// </summary>
	private static void Write(ConfigPresentBoxExpirationType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigPresentBoxExpirationType.None: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigPresentBoxExpirationType.D1: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigPresentBoxExpirationType.D3: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigPresentBoxExpirationType.D7: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigPresentBoxExpirationType.D14: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigPresentBoxExpirationType.D21: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigPresentBoxExpirationType.D30: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigPresentBoxExpirationType.D45: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigPresentBoxExpirationType.D60: ProtoWriter.WriteInt32(8, dest); break;
		case ConfigPresentBoxExpirationType.D90: ProtoWriter.WriteInt32(9, dest); break;
		case ConfigPresentBoxExpirationType.D180: ProtoWriter.WriteInt32(10, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// This must mirror the Write list above: 0 is None and 1 to 10 run from D1 to D180 in the same
	/// order.
	/// </summary>
	private static ConfigPresentBoxExpirationType Read(ConfigPresentBoxExpirationType value, ProtoReader source) {
		ConfigPresentBoxExpirationType result = default(ConfigPresentBoxExpirationType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigPresentBoxExpirationType.None; break;
		case 1: result = ConfigPresentBoxExpirationType.D1; break;
		case 2: result = ConfigPresentBoxExpirationType.D3; break;
		case 3: result = ConfigPresentBoxExpirationType.D7; break;
		case 4: result = ConfigPresentBoxExpirationType.D14; break;
		case 5: result = ConfigPresentBoxExpirationType.D21; break;
		case 6: result = ConfigPresentBoxExpirationType.D30; break;
		case 7: result = ConfigPresentBoxExpirationType.D45; break;
		case 8: result = ConfigPresentBoxExpirationType.D60; break;
		case 9: result = ConfigPresentBoxExpirationType.D90; break;
		case 10: result = ConfigPresentBoxExpirationType.D180; break;
		default: source.ThrowEnumException(typeof(ConfigPresentBoxExpirationType), number); break;
		}
		return result;
	}

	/// <summary>
	/// Normal is 0 here and in the environment and lighting types that follow. A zero on the wire
	/// always decodes to Normal for these three types.
	/// </summary>
	private static void Write(ConfigStadium value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadium.Normal: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadium.Wide: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigStadium.Narrow: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigStadium Read(ConfigStadium value, ProtoReader source) {
		ConfigStadium result = default(ConfigStadium);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadium.Normal; break;
		case 1: result = ConfigStadium.Wide; break;
		case 2: result = ConfigStadium.Narrow; break;
		default: source.ThrowEnumException(typeof(ConfigStadium), number); break;
		}
		return result;
	}

	private static void Write(ConfigStadiumEnvironment value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadiumEnvironment.Normal: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadiumEnvironment.ExtremeCold: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigStadiumEnvironment Read(ConfigStadiumEnvironment value, ProtoReader source) {
		ConfigStadiumEnvironment result = default(ConfigStadiumEnvironment);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadiumEnvironment.Normal; break;
		case 1: result = ConfigStadiumEnvironment.ExtremeCold; break;
		default: source.ThrowEnumException(typeof(ConfigStadiumEnvironment), number); break;
		}
		return result;
	}

	private static void Write(ConfigStadiumLighting value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigStadiumLighting.Normal: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigStadiumLighting.Dark: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigStadiumLighting.VeryDark: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigStadiumLighting Read(ConfigStadiumLighting value, ProtoReader source) {
		ConfigStadiumLighting result = default(ConfigStadiumLighting);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigStadiumLighting.Normal; break;
		case 1: result = ConfigStadiumLighting.Dark; break;
		case 2: result = ConfigStadiumLighting.VeryDark; break;
		default: source.ThrowEnumException(typeof(ConfigStadiumLighting), number); break;
		}
		return result;
	}

	/// <summary>
	/// Only Charge is known, so every other value of this type throws here. Any new member needs a
	/// case in both this method and the Read below.
	/// </summary>
	private static void Write(ConfigShopCostType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigShopCostType.Charge: ProtoWriter.WriteInt32(0, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	/// <summary>
	/// Any number other than 0 reaches ThrowEnumException.
	/// </summary>
	private static ConfigShopCostType Read(ConfigShopCostType value, ProtoReader source) {
		ConfigShopCostType result = default(ConfigShopCostType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigShopCostType.Charge; break;
		default: source.ThrowEnumException(typeof(ConfigShopCostType), number); break;
		}
		return result;
	}

	/// <summary>
	/// AttackingSituation, not Standard, takes 0. The numbers follow this list, so sorting the
	/// cases would change what stored data means.
	/// </summary>
	private static void Write(ConfigTactic value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigTactic.AttackingSituation: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigTactic.Standard: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigTactic.DefensiveBattle: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigTactic.SinglePoint: ProtoWriter.WriteInt32(3, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigTactic Read(ConfigTactic value, ProtoReader source) {
		ConfigTactic result = default(ConfigTactic);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigTactic.AttackingSituation; break;
		case 1: result = ConfigTactic.Standard; break;
		case 2: result = ConfigTactic.DefensiveBattle; break;
		case 3: result = ConfigTactic.SinglePoint; break;
		default: source.ThrowEnumException(typeof(ConfigTactic), number); break;
		}
		return result;
	}

	/// <summary>
	/// This type has no Config prefix but uses the same field 1 varint layout as the rest.
	/// </summary>
	private static void Write(TrainingType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case TrainingType.Category: ProtoWriter.WriteInt32(0, dest); break;
		case TrainingType.SpecialTrainingCourse: ProtoWriter.WriteInt32(1, dest); break;
		case TrainingType.BasicTraining: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static TrainingType Read(TrainingType value, ProtoReader source) {
		TrainingType result = default(TrainingType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = TrainingType.Category; break;
		case 1: result = TrainingType.SpecialTrainingCourse; break;
		case 2: result = TrainingType.BasicTraining; break;
		default: source.ThrowEnumException(typeof(TrainingType), number); break;
		}
		return result;
	}

	private static void Write(ConfigSkillEffectType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillEffectType.AbilityUp: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillEffectType.SizeUp: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillEffectType.FootPositioning: ProtoWriter.WriteInt32(2, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigSkillEffectType Read(ConfigSkillEffectType value, ProtoReader source) {
		ConfigSkillEffectType result = default(ConfigSkillEffectType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillEffectType.AbilityUp; break;
		case 1: result = ConfigSkillEffectType.SizeUp; break;
		case 2: result = ConfigSkillEffectType.FootPositioning; break;
		default: source.ThrowEnumException(typeof(ConfigSkillEffectType), number); break;
		}
		return result;
	}

	/// <summary>
	/// Any is last at 5. A new area added to this list before it would shift Any's number and break
	/// data already written.
	/// </summary>
	private static void Write(ConfigSkillTargetAreaType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillTargetAreaType.Center: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillTargetAreaType.CenterFW: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillTargetAreaType.CenterDF: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigSkillTargetAreaType.Side: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigSkillTargetAreaType.GoalArea: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigSkillTargetAreaType.Any: ProtoWriter.WriteInt32(5, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigSkillTargetAreaType Read(ConfigSkillTargetAreaType value, ProtoReader source) {
		ConfigSkillTargetAreaType result = default(ConfigSkillTargetAreaType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillTargetAreaType.Center; break;
		case 1: result = ConfigSkillTargetAreaType.CenterFW; break;
		case 2: result = ConfigSkillTargetAreaType.CenterDF; break;
		case 3: result = ConfigSkillTargetAreaType.Side; break;
		case 4: result = ConfigSkillTargetAreaType.GoalArea; break;
		case 5: result = ConfigSkillTargetAreaType.Any; break;
		default: source.ThrowEnumException(typeof(ConfigSkillTargetAreaType), number); break;
		}
		return result;
	}

	/// <summary>
	/// The names are kept exactly as the enum declares them. Ncc is 0 and Df is 8, and the stored
	/// numbers run from 0 to 8 in this order.
	/// </summary>
	private static void Write(ConfigSkillParameterType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillParameterType.Ncc: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillParameterType.Concentration: ProtoWriter.WriteInt32(1, dest); break;
		case ConfigSkillParameterType.Positivity: ProtoWriter.WriteInt32(2, dest); break;
		case ConfigSkillParameterType.Positioning: ProtoWriter.WriteInt32(3, dest); break;
		case ConfigSkillParameterType.Tornado: ProtoWriter.WriteInt32(4, dest); break;
		case ConfigSkillParameterType.Prospecting: ProtoWriter.WriteInt32(5, dest); break;
		case ConfigSkillParameterType.ScoringRate: ProtoWriter.WriteInt32(6, dest); break;
		case ConfigSkillParameterType.First: ProtoWriter.WriteInt32(7, dest); break;
		case ConfigSkillParameterType.Df: ProtoWriter.WriteInt32(8, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}

	private static ConfigSkillParameterType Read(ConfigSkillParameterType value, ProtoReader source) {
		ConfigSkillParameterType result = default(ConfigSkillParameterType);
		int number = source.ReadInt32();
		switch (number) {
		case 0: result = ConfigSkillParameterType.Ncc; break;
		case 1: result = ConfigSkillParameterType.Concentration; break;
		case 2: result = ConfigSkillParameterType.Positivity; break;
		case 3: result = ConfigSkillParameterType.Positioning; break;
		case 4: result = ConfigSkillParameterType.Tornado; break;
		case 5: result = ConfigSkillParameterType.Prospecting; break;
		case 6: result = ConfigSkillParameterType.ScoringRate; break;
		case 7: result = ConfigSkillParameterType.First; break;
		case 8: result = ConfigSkillParameterType.Df; break;
		default: source.ThrowEnumException(typeof(ConfigSkillParameterType), number); break;
		}
		return result;
	}

	/// <summary>
	/// My and Player are numbered from 0 here, unlike ConfigPerformanceFoot above, where None takes
	/// 0.
	/// </summary>
	private static void Write(ConfigSkillTargetPlayerType value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (value) {
		case ConfigSkillTargetPlayerType.My: ProtoWriter.WriteInt32(0, dest); break;
		case ConfigSkillTargetPlayerType.Player: ProtoWriter.WriteInt32(1, dest); break;
		default: ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
}
