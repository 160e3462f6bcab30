/*
 * Converts several configuration records to and from protobuf-net's wire format, with one
 * hand-written Read or Write method per record type. Each Read loops over field headers until the
 * reader reports none left. It creates the instance only when it first needs one and registers it
 * with NoteObject, and it skips field numbers it does not know. Each Write rejects subclasses,
 * leaves out fields that are zero or null, and writes enums as fixed integer codes. The
 * ThrowEnumException helper lets the enum decoders in Read report an unknown code from inside a
 * single conditional expression.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills an existing ConfigMatch or a new one from the reader. Field numbers 1 to 9 each map to
	/// one member, so reading the same number twice keeps the last value. The passed-in instance
	/// may be null.
	/// </summary>
	private static ConfigMatch Read(ConfigMatch instance, ProtoReader reader) {
		int fieldNumber;
		// ReadFieldHeader returns zero or less once the current message has no more fields, which
		// ends the loop.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					// The object is built lazily and handed to NoteObject before any member is
					// set, so the reader can track it as soon as it exists.
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.baseScoutPointsEarnedWhenDraw = reader.ReadInt32();
					break;
				case 2:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.baseScoutPointsEarnedWhenLose = reader.ReadInt32();
					break;
				case 3:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.baseScoutPointsEarnedWhenWin = reader.ReadInt32();
					break;
				case 4:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.battleHistorySize = reader.ReadInt32();
					break;
				case 5:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					// Fields 5, 6 and 9 are read as single-precision floats; the other fields of
					// this record are 32-bit integers.
					instance.drawXpEarnedPerOpponentLevel = reader.ReadSingle();
					break;
				case 6:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.loseXpEarnedPerOpponentLevel = reader.ReadSingle();
					break;
				case 7:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.previewScoreDiff = reader.ReadInt32();
					break;
				case 8:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.scoutPointsEarnedPerGoalDiffFactor = reader.ReadInt32();
					break;
				case 9:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.winXpEarnedPerOpponentLevel = reader.ReadSingle();
					break;
				// Unknown field numbers are consumed with SkipField so that the next header read
				// starts at the right byte. Even then an instance is created, so any input that
				// has fields still yields an object.
				default:
					if (instance == null) {
						instance = new ConfigMatch();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		// An empty message runs the loop zero times, and this block still produces a
		// default-constructed object, so Read never returns null.
		if (instance == null) {
			instance = new ConfigMatch();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	private static void Write(ConfigMatchExperience instance, ProtoWriter writer) {
		// Only the exact declared type is accepted, because this writer emits just the five fields
		// it knows about and a derived type's extra state would be lost. Anything else goes to
		// ThrowUnexpectedSubtype.
		if (instance.GetType() != typeof(ConfigMatchExperience)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigMatchExperience), instance.GetType());
		}
		// Zero integers and null strings are not written. A reader then leaves those members at
		// their defaults, so for example draw = 0 comes back as 0 without taking any bytes.
		if (instance.draw != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.draw, writer);
		}
		if (instance.level != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.level, writer);
		}
		if (instance.loss != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.loss, writer);
		}
		if (instance.matchType != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(instance.matchType, writer);
		}
		if (instance.win != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.win, writer);
		}
	}

	/// <summary>
	/// Mirrors the Write above field for field: 1 draw, 2 level, 3 loss, 4 matchType, 5 win.
	/// </summary>
	private static ConfigMatchExperience Read(ConfigMatchExperience instance, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.draw = reader.ReadInt32();
					break;
				case 2:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.level = reader.ReadInt32();
					break;
				case 3:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.loss = reader.ReadInt32();
					break;
				case 4:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					// The string is assigned only when ReadString gives a non-null result;
					// otherwise any matchType already on a passed-in instance stays as it was.
					string matchType = reader.ReadString();
					if (matchType != null) {
						instance.matchType = matchType;
					}
					break;
				case 5:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.win = reader.ReadInt32();
					break;
				default:
					if (instance == null) {
						instance = new ConfigMatchExperience();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null) {
			instance = new ConfigMatchExperience();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes up to three capacity limits as field numbers 1 to 3, leaving out any limit that is
	/// zero.
	/// </summary>
	private static void Write(ConfigMaxUser instance, ProtoWriter writer) {
		if (instance.GetType() != typeof(ConfigMaxUser)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigMaxUser), instance.GetType());
		}
		if (instance.maxDeckNumber != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.maxDeckNumber, writer);
		}
		if (instance.maxInventorySize != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.maxInventorySize, writer);
		}
		if (instance.maxPresentBoxSize != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(instance.maxPresentBoxSize, writer);
		}
	}

	/// <summary>
	/// Reads the three limits written above; the unknown-field and empty-message handling work as
	/// in the other Read methods.
	/// </summary>
	private static ConfigMaxUser Read(ConfigMaxUser instance, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (instance == null) {
						instance = new ConfigMaxUser();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.maxDeckNumber = reader.ReadInt32();
					break;
				case 2:
					if (instance == null) {
						instance = new ConfigMaxUser();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.maxInventorySize = reader.ReadInt32();
					break;
				case 3:
					if (instance == null) {
						instance = new ConfigMaxUser();
						ProtoReader.NoteObject(instance, reader);
					}
					instance.maxPresentBoxSize = reader.ReadInt32();
					break;
				default:
					if (instance == null) {
						instance = new ConfigMaxUser();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null) {
			instance = new ConfigMaxUser();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes the condition kind (1), name (2), operator (3), a single string value (4) and a list
	/// of 64-bit values (5). Fields 1 and 3 are enums that are turned into explicit integer codes.
	/// </summary>
	private static void Write(ConfigNaviCondition instance, ProtoWriter writer) {
		if (instance.GetType() != typeof(ConfigNaviCondition)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigNaviCondition), instance.GetType());
		}
		// A condition equal to zero in its underlying enum value is not written at all, so a
		// reader leaves the member at its default.
		if (instance.condition != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The codes are fixed per member, LVL = 0 through STATIC_VALUE_COMPARE = 23, so they
			// stay stable even if the enum's own numbers change. The header is already written
			// when this runs, so a value missing from the list reaches ThrowEnumException after
			// the header is out.
			switch (instance.condition) {
				default:
					ProtoWriter.ThrowEnumException(writer, instance.condition);
					break;
				case ConfigNaviConditionType.LVL:
					ProtoWriter.WriteInt32(0, writer);
					break;
				case ConfigNaviConditionType.CLUB_GRADE:
					ProtoWriter.WriteInt32(1, writer);
					break;
				case ConfigNaviConditionType.PVP_RANK:
					ProtoWriter.WriteInt32(2, writer);
					break;
				case ConfigNaviConditionType.NUM_REG_MATCH_TICKET:
					ProtoWriter.WriteInt32(3, writer);
					break;
				case ConfigNaviConditionType.CLUB_STAMINA:
					ProtoWriter.WriteInt32(4, writer);
					break;
				case ConfigNaviConditionType.NUM_DAY_JOIN:
					ProtoWriter.WriteInt32(5, writer);
					break;
				case ConfigNaviConditionType.NUM_UNCHECKED_PRESENT:
					ProtoWriter.WriteInt32(6, writer);
					break;
				case ConfigNaviConditionType.DIV_STAT:
					ProtoWriter.WriteInt32(7, writer);
					break;
				case ConfigNaviConditionType.COACH_CONTACTOR:
					ProtoWriter.WriteInt32(8, writer);
					break;
				case ConfigNaviConditionType.NUM_PLAYER:
					ProtoWriter.WriteInt32(9, writer);
					break;
				case ConfigNaviConditionType.NUM_PLAYER_CAPACITY:
					ProtoWriter.WriteInt32(10, writer);
					break;
				case ConfigNaviConditionType.POTENTIAL_RATING:
					ProtoWriter.WriteInt32(11, writer);
					break;
				case ConfigNaviConditionType.CLAIM_ITEM_EXPIRATION:
					ProtoWriter.WriteInt32(12, writer);
					break;
				case ConfigNaviConditionType.USE_ITEM_EXPIRATION:
					ProtoWriter.WriteInt32(13, writer);
					break;
				case ConfigNaviConditionType.CLUB_STAMINA_PERCENT:
					ProtoWriter.WriteInt32(14, writer);
					break;
				case ConfigNaviConditionType.DAY_OF_WEEK:
					ProtoWriter.WriteInt32(15, writer);
					break;
				case ConfigNaviConditionType.MINUTES_OF_DAY:
					ProtoWriter.WriteInt32(16, writer);
					break;
				case ConfigNaviConditionType.IS_NEW_EVENT:
					ProtoWriter.WriteInt32(17, writer);
					break;
				case ConfigNaviConditionType.DATE:
					ProtoWriter.WriteInt32(18, writer);
					break;
				case ConfigNaviConditionType.MATCH_TRANSITION_SECTION:
					ProtoWriter.WriteInt32(19, writer);
					break;
				case ConfigNaviConditionType.TURN_SECTION:
					ProtoWriter.WriteInt32(20, writer);
					break;
				case ConfigNaviConditionType.PVP_STAT:
					ProtoWriter.WriteInt32(21, writer);
					break;
				case ConfigNaviConditionType.PVP_QUALIFICATION:
					ProtoWriter.WriteInt32(22, writer);
					break;
				case ConfigNaviConditionType.STATIC_VALUE_COMPARE:
					ProtoWriter.WriteInt32(23, writer);
					break;
			}
		}
		if (instance.name != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(instance.name, writer);
		}
		// Operators use their own code table, LESS_THAN = 0 through ODD = 9, and share the same
		// zero-skip rule as condition.
		if (instance.operatorType != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			switch (instance.operatorType) {
				default:
					ProtoWriter.ThrowEnumException(writer, instance.operatorType);
					break;
				case ConfigNaviOperatorType.LESS_THAN:
					ProtoWriter.WriteInt32(0, writer);
					break;
				case ConfigNaviOperatorType.GREATER_THAN:
					ProtoWriter.WriteInt32(1, writer);
					break;
				case ConfigNaviOperatorType.LESS_EQUAL:
					ProtoWriter.WriteInt32(2, writer);
					break;
				case ConfigNaviOperatorType.GREATER_EQUAL:
					ProtoWriter.WriteInt32(3, writer);
					break;
				case ConfigNaviOperatorType.NOT_EQUAL:
					ProtoWriter.WriteInt32(4, writer);
					break;
				case ConfigNaviOperatorType.EQUAL:
					ProtoWriter.WriteInt32(5, writer);
					break;
				case ConfigNaviOperatorType.BETWEEN:
					ProtoWriter.WriteInt32(6, writer);
					break;
				case ConfigNaviOperatorType.IN:
					ProtoWriter.WriteInt32(7, writer);
					break;
				case ConfigNaviOperatorType.EVEN:
					ProtoWriter.WriteInt32(8, writer);
					break;
				case ConfigNaviOperatorType.ODD:
					ProtoWriter.WriteInt32(9, writer);
					break;
			}
		}
		if (instance.value != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(instance.value, writer);
		}
		// A null list writes nothing and ends the method, since values is the last field.
		if (instance.values == null) {
			return;
		}
		var values = instance.values;
		// Each element gets its own header and varint, so the list is written unpacked. For
		// example, [5, 9] becomes two field-5 entries.
		for (int i = 0; i < values.Count; i++) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(values[i], writer);
		}
	}

	/// <summary>
	/// Reverses the Write above and also accepts field 5 in packed form, so both layouts of the
	/// list decode to the same result.
	/// </summary>
	private static ConfigNaviCondition Read(ConfigNaviCondition instance, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					// fieldNumber is reused here to hold the enum code; this is harmless because
					// the loop condition reassigns it from the next header.
					fieldNumber = reader.ReadInt32();
					// Each nested test checks one code in turn. For example, a wire value of 7
					// fails the tests for 0 to 6 and yields DIV_STAT, while 24 falls through to
					// ThrowEnumException.
					instance.condition = (fieldNumber != 0) ? ((fieldNumber != 1) ? ((fieldNumber != 2) ? ((fieldNumber != 3) ? ((fieldNumber != 4) ? ((fieldNumber != 5) ? ((fieldNumber != 6) ? ((fieldNumber != 7) ? ((fieldNumber != 8) ? ((fieldNumber != 9) ? ((fieldNumber != 10) ? ((fieldNumber != 11) ? ((fieldNumber != 12) ? ((fieldNumber != 13) ? ((fieldNumber != 14) ? ((fieldNumber != 15) ? ((fieldNumber != 16) ? ((fieldNumber != 17) ? ((fieldNumber != 18) ? ((fieldNumber != 19) ? ((fieldNumber != 20) ? ((fieldNumber != 21) ? ((fieldNumber != 22) ? ((fieldNumber != 23) ? ThrowEnumException<ConfigNaviConditionType>(reader, fieldNumber) : ConfigNaviConditionType.STATIC_VALUE_COMPARE) : ConfigNaviConditionType.PVP_QUALIFICATION) : ConfigNaviConditionType.PVP_STAT) : ConfigNaviConditionType.TURN_SECTION) : ConfigNaviConditionType.MATCH_TRANSITION_SECTION) : ConfigNaviConditionType.DATE) : ConfigNaviConditionType.IS_NEW_EVENT) : ConfigNaviConditionType.MINUTES_OF_DAY) : ConfigNaviConditionType.DAY_OF_WEEK) : ConfigNaviConditionType.CLUB_STAMINA_PERCENT) : ConfigNaviConditionType.USE_ITEM_EXPIRATION) : ConfigNaviConditionType.CLAIM_ITEM_EXPIRATION) : ConfigNaviConditionType.POTENTIAL_RATING) : ConfigNaviConditionType.NUM_PLAYER_CAPACITY) : ConfigNaviConditionType.NUM_PLAYER) : ConfigNaviConditionType.COACH_CONTACTOR) : ConfigNaviConditionType.DIV_STAT) : ConfigNaviConditionType.NUM_UNCHECKED_PRESENT) : ConfigNaviConditionType.NUM_DAY_JOIN) : ConfigNaviConditionType.CLUB_STAMINA) : ConfigNaviConditionType.NUM_REG_MATCH_TICKET) : ConfigNaviConditionType.PVP_RANK) : ConfigNaviConditionType.CLUB_GRADE) : ConfigNaviConditionType.LVL;
					break;
				case 2:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					string name = reader.ReadString();
					if (name != null) {
						instance.name = name;
					}
					break;
				case 3:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					fieldNumber = reader.ReadInt32();
					// Decodes the operator with the same table as Write: a wire value of 6 gives
					// BETWEEN, and anything outside 0 to 9 reaches ThrowEnumException.
					instance.operatorType = (fieldNumber != 0) ? ((fieldNumber != 1) ? ((fieldNumber != 2) ? ((fieldNumber != 3) ? ((fieldNumber != 4) ? ((fieldNumber != 5) ? ((fieldNumber != 6) ? ((fieldNumber != 7) ? ((fieldNumber != 8) ? ((fieldNumber != 9) ? ThrowEnumException<ConfigNaviOperatorType>(reader, fieldNumber) : ConfigNaviOperatorType.ODD) : ConfigNaviOperatorType.EVEN) : ConfigNaviOperatorType.IN) : ConfigNaviOperatorType.BETWEEN) : ConfigNaviOperatorType.EQUAL) : ConfigNaviOperatorType.NOT_EQUAL) : ConfigNaviOperatorType.GREATER_EQUAL) : ConfigNaviOperatorType.LESS_EQUAL) : ConfigNaviOperatorType.GREATER_THAN) : ConfigNaviOperatorType.LESS_THAN;
					break;
				case 4:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					string value = reader.ReadString();
					if (value != null) {
						instance.value = value;
					}
					break;
				case 5:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					// An existing list is reused and appended to, not replaced, so values from
					// several field-5 entries, or from an instance passed in, build up in order.
					System.Collections.Generic.List<long> values = instance.values ?? new System.Collections.Generic.List<long>();
					// A length-delimited wire type marks the packed form. StartSubItem limits
					// reading to that block, and HasSubValue returns false once its bytes are used
					// up, so a block holding three varints adds three items.
					if (reader.WireType == WireType.String) {
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
							values.Add(reader.ReadInt64());
						}
						ProtoReader.EndSubItem(token, reader);
					} else {
						// In the unpacked form the first value's header is already consumed.
						// TryReadFieldHeader then takes any directly following headers with the
						// same number, so [5, 9] written by Write is read in this one pass.
						int valuesField = reader.FieldNumber;
						do {
							values.Add(reader.ReadInt64());
						} while (reader.TryReadFieldHeader(valuesField));
					}
					// The list is attached only if it was newly created; a reused list is already
					// the instance's own.
					if (instance.values == null) {
						instance.values = values;
					}
					break;
				default:
					if (instance == null) {
						instance = new ConfigNaviCondition();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		// As in the other Read methods, an empty message still yields a default-constructed object
		// rather than null.
		if (instance == null) {
			instance = new ConfigNaviCondition();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Returns T so that a call can stand as the final branch of the typed conditional expressions
	/// in Read. It passes the target enum type and the bad code to the reader's own
	/// ThrowEnumException.
	/// </summary>
	private static T ThrowEnumException<T>(ProtoReader reader, int value) {
		reader.ThrowEnumException(typeof(T), value);
		// default(T) is there only so the method has a value of type T to return after the reader
		// call.
		return default(T);
	}
}
