/*
 * Converts four challenge and player-reward config types to and from the protobuf wire format
 * inside a protobuf-net TypeModel, with one Read method per type and a matching Write method for
 * three of them. Each Write checks that the object is exactly the declared type, then writes its
 * fields in ascending field-number order and omits any value that is zero or null. Each Read loops
 * over field headers until ReadFieldHeader returns 0. It creates the target object on the first
 * header and registers it with ProtoReader.NoteObject, or creates it after the loop if the message
 * is empty, so the caller always gets a non-null object back. Enum fields go through explicit
 * switches between wire numbers and enum members, so a writer's switch and the matching reader's
 * switch must agree.
 */
using System;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Fills the object passed in, or a new one when it is null, from the current message. Fields 1
	/// to 6 map to appliedCoeff, description, duration, effectTitle, effectType and shortTitle. Any
	/// field that is absent keeps whatever value the object already had.
	/// </summary>
	private static ConfigChallengeSpecialEffect Read(ConfigChallengeSpecialEffect value, ProtoReader source)
	{
		// Holds the last decoded effect type between iterations; it is only copied to the object
		// when field 5 is actually read.
		ChallengeSpecialEffectType effectType = ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH;
		// ReadFieldHeader returns 0 at the end of the message, so fields may arrive in any order
		// and repeats overwrite earlier values.
		while (source.ReadFieldHeader() > 0)
		{
			int field = source.FieldNumber;
			switch (field)
			{
			// Unknown field numbers are skipped rather than rejected, but the object is still
			// created first, so a message that holds only unknown fields still yields a registered
			// instance.
			default:
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					// Registration has to follow creation directly, so the reader's reference
					// tracking knows this instance before any more of the stream is consumed.
					ProtoReader.NoteObject(value, source);
				}
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				// ReadSingle decodes a 32-bit float, so field 1 is expected in fixed-width form
				// rather than as a varint.
				float appliedCoeff = source.ReadSingle();
				value.appliedCoeff = appliedCoeff;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				string description = source.ReadString();
				// Only a non-null string replaces the current description; otherwise the object's
				// existing value stays.
				if (description != null)
				{
					value.description = description;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				int duration = source.ReadInt32();
				value.duration = duration;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				string effectTitle = source.ReadString();
				if (effectTitle != null)
				{
					value.effectTitle = effectTitle;
				}
				break;
			}
			case 5:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				// The wire number is mapped member by member, not cast, so the enum's own numeric
				// values do not need to match. For example, 4 becomes GUARANTEED_EXCELLENT and 6
				// becomes EXTEND_TURN.
				int effectValue = source.ReadInt32();
				switch (effectValue)
				{
				default:
					// Any number outside 0 to 6 is reported through ThrowEnumException with the
					// enum type and the raw value.
					source.ThrowEnumException(typeof(ChallengeSpecialEffectType), effectValue);
					break;
				case 0:
					effectType = ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH;
					break;
				case 1:
					effectType = ChallengeSpecialEffectType.STAMINA_CONSUMPTION;
					break;
				case 2:
					effectType = ChallengeSpecialEffectType.ACCIDENT_RATE_HALF;
					break;
				case 3:
					effectType = ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO;
					break;
				case 4:
					effectType = ChallengeSpecialEffectType.GUARANTEED_EXCELLENT;
					break;
				case 5:
					effectType = ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY;
					break;
				case 6:
					effectType = ChallengeSpecialEffectType.EXTEND_TURN;
					break;
				}
				// The object's field is set from the local; a later field 5 in the same message
				// overwrites it.
				value.effectType = effectType;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialEffect();
					ProtoReader.NoteObject(value, source);
				}
				string shortTitle = source.ReadString();
				if (shortTitle != null)
				{
					value.shortTitle = shortTitle;
				}
				break;
			}
			}
		}
		// Reached with a null value only when the message had no fields at all and no object was
		// passed in; an empty instance is created and registered just as in the loop.
		if (value == null)
		{
			value = new ConfigChallengeSpecialEffect();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes fields 1 to 5 of a ConfigChallengeSpecialTurns object. A zero number, a zero-valued
	/// enum or a null description produces no bytes, so the reader leaves that field as it was.
	/// </summary>
	private static void Write(ConfigChallengeSpecialTurns value, ProtoWriter dest)
	{
		// Only the exact type is accepted; a derived instance is reported through
		// ThrowUnexpectedSubtype, because this writer knows only the base fields.
		if (value.GetType() != typeof(ConfigChallengeSpecialTurns))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigChallengeSpecialTurns), value.GetType());
		}
		int appearanceProbability = value.appearanceProbability;
		// A zero value is left out entirely. A negative value is still written, and as an Int32
		// varint it takes ten bytes on the wire.
		if (appearanceProbability != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(appearanceProbability, dest);
		}
		int conditionCount = value.conditionCount;
		if (conditionCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(conditionCount, dest);
		}
		ChallengeSpecialConditionType conditionType = value.conditionType;
		// This compares the enum's underlying value with zero. The wire numbers come from the
		// switch below, not from the enum's own values, so the writer's switch and the reader's
		// switch must stay in step. TRAINING is written as 0, and 0 reads back as TRAINING.
		if (conditionType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			switch (conditionType)
			{
			default:
				// An enum value that none of the cases below lists is reported through
				// ThrowEnumException instead of being written as a raw number.
				ProtoWriter.ThrowEnumException(dest, conditionType);
				break;
			case ChallengeSpecialConditionType.TRAINING:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case ChallengeSpecialConditionType.TRAINING_SUCCESSES:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case ChallengeSpecialConditionType.EXCELLENTS:
				ProtoWriter.WriteInt32(2, dest);
				break;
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
			}
		}
		string description = value.description;
		// A null description writes no field, while an empty string is written as field 4 with
		// length 0.
		if (description != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(description, dest);
		}
		int effectId = value.effectId;
		// effectId is written as a plain integer; nothing here checks it against any effect table.
		if (effectId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(effectId, dest);
		}
	}

	/// <summary>
	/// Reads the format written by the method above: fields 1 to 5 in any order, unknown fields
	/// skipped, and the object created on the first header.
	/// </summary>
	private static ConfigChallengeSpecialTurns Read(ConfigChallengeSpecialTurns value, ProtoReader source)
	{
		// Starts at TRAINING, the member that wire number 0 maps to, and is copied to the object
		// only when field 3 appears.
		ChallengeSpecialConditionType conditionType = ChallengeSpecialConditionType.TRAINING;
		while (source.ReadFieldHeader() > 0)
		{
			int field = source.FieldNumber;
			switch (field)
			{
			default:
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				int appearanceProbability = source.ReadInt32();
				value.appearanceProbability = appearanceProbability;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				int conditionCount = source.ReadInt32();
				value.conditionCount = conditionCount;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				int conditionValue = source.ReadInt32();
				// This switch is the reverse of the writer's switch; a number the writer never
				// emits, such as 10, is reported through ThrowEnumException.
				switch (conditionValue)
				{
				default:
					source.ThrowEnumException(typeof(ChallengeSpecialConditionType), conditionValue);
					break;
				case 0:
					conditionType = ChallengeSpecialConditionType.TRAINING;
					break;
				case 1:
					conditionType = ChallengeSpecialConditionType.TRAINING_SUCCESSES;
					break;
				case 2:
					conditionType = ChallengeSpecialConditionType.EXCELLENTS;
					break;
				case 3:
					conditionType = ChallengeSpecialConditionType.CONSEC_TRAININGS;
					break;
				case 4:
					conditionType = ChallengeSpecialConditionType.CONSEC_NO_ACCIDENTS;
					break;
				case 5:
					conditionType = ChallengeSpecialConditionType.CONSEC_TRAINING_SUCCESSES;
					break;
				case 6:
					conditionType = ChallengeSpecialConditionType.CONSEC_EXCELLENTS;
					break;
				case 7:
					conditionType = ChallengeSpecialConditionType.WIN_MATCHES;
					break;
				case 8:
					conditionType = ChallengeSpecialConditionType.WIN_MATCHES_BY_SHUTOUT;
					break;
				case 9:
					conditionType = ChallengeSpecialConditionType.WIN_MATCHES_BY_3_DIFF;
					break;
				}
				// Because the writer omits TRAINING, a freshly created object never reaches this
				// line for that value and keeps its constructed default.
				value.conditionType = conditionType;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				// ReadString decodes a length-prefixed UTF-8 field; a non-null result replaces the
				// description.
				string description = source.ReadString();
				if (description != null)
				{
					value.description = description;
				}
				break;
			}
			case 5:
			{
				if (value == null)
				{
					value = new ConfigChallengeSpecialTurns();
					ProtoReader.NoteObject(value, source);
				}
				int effectId = source.ReadInt32();
				value.effectId = effectId;
				break;
			}
			}
		}
		// Returns a new registered empty instance when the message had no headers and the caller
		// passed null.
		if (value == null)
		{
			value = new ConfigChallengeSpecialTurns();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes the three drop-table id and probability pairs as fields 1 to 6, then maxCards as 7
	/// and minCards as 8. For example, dropTable1Id 12, dropTable1Probability 0 and maxCards 3 emit
	/// only fields 1 and 7.
	/// </summary>
	private static void Write(ConfigPlayerRewards value, ProtoWriter dest)
	{
		// As in the other writers, a subclass instance is rejected before any byte is written.
		if (value.GetType() != typeof(ConfigPlayerRewards))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigPlayerRewards), value.GetType());
		}
		int dropTable1Id = value.dropTable1Id;
		if (dropTable1Id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable1Id, dest);
		}
		int dropTable1Probability = value.dropTable1Probability;
		if (dropTable1Probability != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable1Probability, dest);
		}
		int dropTable2Id = value.dropTable2Id;
		if (dropTable2Id != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable2Id, dest);
		}
		int dropTable2Probability = value.dropTable2Probability;
		if (dropTable2Probability != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable2Probability, dest);
		}
		int dropTable3Id = value.dropTable3Id;
		if (dropTable3Id != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable3Id, dest);
		}
		int dropTable3Probability = value.dropTable3Probability;
		if (dropTable3Probability != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dropTable3Probability, dest);
		}
		int maxCards = value.maxCards;
		if (maxCards != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(maxCards, dest);
		}
		int minCards = value.minCards;
		if (minCards != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(minCards, dest);
		}
	}

	/// <summary>
	/// Mirrors the writer's field numbers. In the earlier example, reading back fields 1 and 7 sets
	/// dropTable1Id to 12 and maxCards to 3 and leaves the other six fields untouched.
	/// </summary>
	private static ConfigPlayerRewards Read(ConfigPlayerRewards value, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			int field = source.FieldNumber;
			switch (field)
			{
			default:
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				// SkipField consumes the unknown field according to its wire type, so the loop
				// stays aligned on the next header.
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable1Id = source.ReadInt32();
				value.dropTable1Id = dropTable1Id;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable1Probability = source.ReadInt32();
				value.dropTable1Probability = dropTable1Probability;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable2Id = source.ReadInt32();
				value.dropTable2Id = dropTable2Id;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable2Probability = source.ReadInt32();
				value.dropTable2Probability = dropTable2Probability;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable3Id = source.ReadInt32();
				value.dropTable3Id = dropTable3Id;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int dropTable3Probability = source.ReadInt32();
				value.dropTable3Probability = dropTable3Probability;
				break;
			}
			case 7:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				// maxCards and minCards are stored as read; nothing here checks that minCards is
				// less than or equal to maxCards.
				int maxCards = source.ReadInt32();
				value.maxCards = maxCards;
				break;
			}
			case 8:
			{
				if (value == null)
				{
					value = new ConfigPlayerRewards();
					ProtoReader.NoteObject(value, source);
				}
				int minCards = source.ReadInt32();
				value.minCards = minCards;
				break;
			}
			}
		}
		if (value == null)
		{
			value = new ConfigPlayerRewards();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes level, limitBreak, playerId, rarity, skillLevel and weight as fields 1 to 6 and omits
	/// each one that is zero.
	/// </summary>
	private static void Write(ConfigPlayerTableReward value, ProtoWriter dest)
	{
		// Rejects any runtime type other than ConfigPlayerTableReward itself.
		if (value.GetType() != typeof(ConfigPlayerTableReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigPlayerTableReward), value.GetType());
		}
		int level = value.level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(level, dest);
		}
		int limitBreak = value.limitBreak;
		if (limitBreak != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitBreak, dest);
		}
		int playerId = value.playerId;
		if (playerId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(playerId, dest);
		}
		int rarity = value.rarity;
		if (rarity != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rarity, dest);
		}
		int skillLevel = value.skillLevel;
		if (skillLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(skillLevel, dest);
		}
		int weight = value.weight;
		// A weight of 0 writes nothing, so on reading it cannot be told apart from a missing
		// weight.
		if (weight != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(weight, dest);
		}
	}

	/// <summary>
	/// Reads fields 1 to 6 back into the same members. For example, a message with only field 3 set
	/// to 42 and field 6 set to 5 produces playerId 42 and weight 5, with the other four members
	/// untouched.
	/// </summary>
	private static ConfigPlayerTableReward Read(ConfigPlayerTableReward value, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			int field = source.FieldNumber;
			switch (field)
			{
			default:
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int level = source.ReadInt32();
				value.level = level;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int limitBreak = source.ReadInt32();
				value.limitBreak = limitBreak;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int playerId = source.ReadInt32();
				value.playerId = playerId;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int rarity = source.ReadInt32();
				value.rarity = rarity;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int skillLevel = source.ReadInt32();
				value.skillLevel = skillLevel;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					value = new ConfigPlayerTableReward();
					ProtoReader.NoteObject(value, source);
				}
				int weight = source.ReadInt32();
				value.weight = weight;
				break;
			}
			}
		}
		// Ensures a non-null, registered result even for an empty message.
		if (value == null)
		{
			value = new ConfigPlayerTableReward();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}
}
