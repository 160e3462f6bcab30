public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Serializes one ConfigKadaiManager as a protobuf message, emitting fields 1 to 23 in
	/// ascending number order. A field is left out entirely when it holds its default: null for
	/// strings, 0 for integers, or the first named member for enums. A reader must therefore treat
	/// an absent field as keeping whatever value the target object already has.
	/// </summary>
	private static void Write(FOX3api.ConfigKadaiManager item, global::ProtoBuf.ProtoWriter writer) {
		// The check compares the exact runtime type, not assignability, so a derived instance is
		// rejected with an exception instead of being written with only these base fields. A null
		// item fails on GetType here, before any bytes are written.
		if ((object)((global::System.Object)((global::System.Object)item)).GetType() != (object)typeof(global::FOX3api.ConfigKadaiManager)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigKadaiManager), ((global::System.Object)((global::System.Object)item)).GetType());
		}
		{
			// Strings go out length-delimited, with a header byte of (1 << 3) | 2 = 0x0A for this
			// field. Only null is skipped, so an empty string is still written as 0x0A followed by
			// a zero length byte.
			global::System.String fillBack = item.ability;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::FOX3api.KadaiManagerContractType fillBack = item.contractType;
			// PERMANENT is the omitted default. Any other member gets the header (2 << 3) | 0 =
			// 0x10 and then its number from the explicit table below.
			if (fillBack != global::FOX3api.KadaiManagerContractType.PERMANENT) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				// The do/while(false) only gives the if-chain a break target. Each matching member
				// writes its fixed number and leaves. A value outside the three named members,
				// such as one cast from an arbitrary integer, falls through to ThrowEnumException.
				// Because the stored numbers come from this table rather than from the enum's
				// underlying values, adding a member needs a new branch here and a matching one in
				// Read.
				do {
					global::FOX3api.KadaiManagerContractType value = fillBack; if (value == global::FOX3api.KadaiManagerContractType.PERMANENT) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)0, writer); break; } if (value == global::FOX3api.KadaiManagerContractType.FIXED_PERIOD) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)1, writer); break; } if (value == global::FOX3api.KadaiManagerContractType.DURATION) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)2, writer); break; } global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
					} while (false);
			}
		}
		{
			global::System.Int32 fillBack = item.cost;
			// Zero is omitted, and every other value is written as a varint. A negative cost such
			// as -1 takes ten bytes, because int32 varints are sign-extended to 64 bits.
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::FOX3api.ConfigCostType fillBack = item.costType;
			// COINS is the omitted default. The six named cost types map to 0 through 5, so TICKET
			// is written as header (4 << 3) | 0 = 0x20 followed by 4.
			if (fillBack != global::FOX3api.ConfigCostType.COINS) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				do {
					global::FOX3api.ConfigCostType value = fillBack; if (value == global::FOX3api.ConfigCostType.COINS) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)0, writer); break; } if (value == global::FOX3api.ConfigCostType.SCOUT) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)1, writer); break; } if (value == global::FOX3api.ConfigCostType.FIFA) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)2, writer); break; } if (value == global::FOX3api.ConfigCostType.TRAINING) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)3, writer); break; } if (value == global::FOX3api.ConfigCostType.TICKET) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)4, writer); break; } if (value == global::FOX3api.ConfigCostType.PLAYER) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)5, writer); break; } global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
					} while (false);
			}
		}
		{
			// Fields 5 to 8 follow the same rule as field 1: only null is skipped. Their position
			// in the output is fixed by field number, not by meaning.
			global::System.String fillBack = item.defenseCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.defenseKadaiCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.description;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.dribbleKadaiCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.duration;
			// An explicit duration of 0 is indistinguishable on the wire from a missing field.
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			// The three stage rates are written independently as fields 10, 14 and 12. Nothing
			// here checks their range or how they relate to one another.
			global::System.Int32 fillBack = item.easyStageRate;
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.forwardCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.hardStageRate;
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.level;
			// Level 0 is omitted. Level 5 becomes header (13 << 3) | 0 = 0x68 and then the single
			// byte 0x05.
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.mediumStageRate;
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.midfieldCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			// From field 16 on, the header no longer fits in one byte. (16 << 3) | 2 = 130 is
			// written as the two varint bytes 0x82 0x01.
			global::System.String fillBack = item.name;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.nationalityId;
			// A nationality id of 0 is dropped like any other zero, so 0 must never carry meaning
			// distinct from an absent value.
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.passKadaiCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.physicalKadaiCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::System.Int32 fillBack = item.rarity;
			// Rarity follows the same zero-omission rule, with the header (20 << 3) | 0 = 160
			// written as 0xA0 0x01.
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
		{
			global::System.String fillBack = item.shootKadaiCoeffRef;
			if (fillBack != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(fillBack, writer);
			}
		}
		{
			global::FOX3api.KadaiManagerType fillBack = item.type;
			// PASS is the omitted default. The nine roles map to 0 through 8, so LEGEND is written
			// as header 176, i.e. 0xB0 0x01, followed by 8.
			if (fillBack != global::FOX3api.KadaiManagerType.PASS) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
				do {
					global::FOX3api.KadaiManagerType value = fillBack; if (value == global::FOX3api.KadaiManagerType.PASS) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)0, writer); break; } if (value == global::FOX3api.KadaiManagerType.DRIBBLE) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)1, writer); break; } if (value == global::FOX3api.KadaiManagerType.SHOOT) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)2, writer); break; } if (value == global::FOX3api.KadaiManagerType.DEFENSE) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)3, writer); break; } if (value == global::FOX3api.KadaiManagerType.PHYSICAL) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)4, writer); break; } if (value == global::FOX3api.KadaiManagerType.COMBINATION) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)5, writer); break; } if (value == global::FOX3api.KadaiManagerType.POTENTIAL) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)6, writer); break; } if (value == global::FOX3api.KadaiManagerType.SPECIAL) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)7, writer); break; } if (value == global::FOX3api.KadaiManagerType.LEGEND) { global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)8, writer); break; } global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
					} while (false);
			}
		}
		{
			// This is the last field, and no terminator is written afterwards. Where the message
			// ends is decided by whoever frames the call around this method.
			global::System.Int32 fillBack = item.unlockWithDivision;
			if (fillBack != 0) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(fillBack, writer);
			}
		}
	}

	/// <summary>
	/// Reads field headers until ReadFieldHeader returns 0 or less, then merges each value into
	/// item. If item is null, a new instance is created on the first field, or after the loop if no
	/// field arrives, so the result is never null. A non-null item passed in keeps every field the
	/// stream does not carry. That matters because Write omits defaults.
	/// </summary>
	private static global::FOX3api.ConfigKadaiManager Read(global::FOX3api.ConfigKadaiManager item, global::ProtoBuf.ProtoReader reader) {
		int field;
		// Fields may arrive in any order and may repeat. Each case simply assigns, so the last
		// occurrence of a field wins.
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			default:
				// Unknown field numbers, including anything above 23, still force the object to be
				// created before SkipField discards their payload. A message holding only unknown
				// fields therefore yields an empty instance.
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					// NoteObject registers the new instance with the reader right after
					// construction, before any of its fields are filled in. Every creation path in
					// this method repeats this same pair of calls.
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				reader.SkipField();
				break;
			case 1:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					// A null result leaves the current value untouched. An empty string is not
					// null, so it does overwrite an existing value.
					if (fillBack != null) {
						item.ability = fillBack;
					}
				}
				break;
			case 2:
				// The same do/while(false) pattern as in Write: the inner breaks only leave this
				// loop, and the break after it is what leaves the switch case.
				do {
					if (((global::System.Object)item) == null) {
						global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
						global::ProtoBuf.ProtoReader.NoteObject((global::System.Object)created, reader);
						item = created;
					}
					// The stored number goes through an explicit table rather than a cast. For
					// example, 1 becomes FIXED_PERIOD, while 3 or a negative number throws, so
					// unrecognised values are never kept.
					var value = reader.ReadInt32();
					if (value == 0) {
						item.contractType = global::FOX3api.KadaiManagerContractType.PERMANENT;
						break;
					} else if (value == 1) {
						item.contractType = global::FOX3api.KadaiManagerContractType.FIXED_PERIOD;
						break;
					} else if (value == 2) {
						item.contractType = global::FOX3api.KadaiManagerContractType.DURATION;
						break;
					} else {
						reader.ThrowEnumException(typeof(global::FOX3api.KadaiManagerContractType), value);
						break;
					}
				} while (false);
				// Without this outer break, control would fall into the next case's code.
				break;
			case 3:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// The value is assigned unconditionally. An explicit 0 in the stream does
				// overwrite a non-zero cost in a passed-in item, even though Write itself never
				// emits 0.
				item.cost = reader.ReadInt32();
				break;
			case 4:
				do {
					if (((object)item) == null) {
						global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						item = created;
					}
					// This is the inverse of Write's cost table: 0 to 5 become COINS to PLAYER.
					// For example, 2 becomes FIFA and 6 throws.
					var value = reader.ReadInt32();
					if (value == 0) {
						item.costType = global::FOX3api.ConfigCostType.COINS;
						break;
					} else if (value == 1) {
						item.costType = global::FOX3api.ConfigCostType.SCOUT;
						break;
					} else if (value == 2) {
						item.costType = global::FOX3api.ConfigCostType.FIFA;
						break;
					} else if (value == 3) {
						item.costType = global::FOX3api.ConfigCostType.TRAINING;
						break;
					} else if (value == 4) {
						item.costType = global::FOX3api.ConfigCostType.TICKET;
						break;
					} else if (value == 5) {
						item.costType = global::FOX3api.ConfigCostType.PLAYER;
						break;
					} else {
						reader.ThrowEnumException(typeof(global::FOX3api.ConfigCostType), value);
						break;
					}
				} while (false);
				break;
			case 5:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						// The string cases from here through field 21 all follow the same rule:
						// overwrite only when the read string is non-null.
						item.defenseCoeffRef = fillBack;
					}
				}
				break;
			case 6:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.defenseKadaiCoeffRef = fillBack;
					}
				}
				break;
			case 7:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.description = fillBack;
					}
				}
				break;
			case 8:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.dribbleKadaiCoeffRef = fillBack;
					}
				}
				break;
			case 9:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// Duration is read as a plain int32 with no range check. A negative value that
				// Write emitted as ten bytes comes back as the same negative number.
				item.duration = reader.ReadInt32();
				break;
			case 10:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// The three stage rates are stored separately as they arrive. Nothing validates
				// them against one another after the loop.
				item.easyStageRate = reader.ReadInt32();
				break;
			case 11:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.forwardCoeffRef = fillBack;
					}
				}
				break;
			case 12:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				item.hardStageRate = reader.ReadInt32();
				break;
			case 13:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// Level is taken exactly as stored, so level 5 read from header 0x68 and byte 0x05
				// yields 5.
				item.level = reader.ReadInt32();
				break;
			case 14:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				item.mediumStageRate = reader.ReadInt32();
				break;
			case 15:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.midfieldCoeffRef = fillBack;
					}
				}
				break;
			case 16:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.name = fillBack;
					}
				}
				break;
			case 17:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// Like the other integer fields, this one is simply the last value seen if field
				// 17 appears more than once.
				item.nationalityId = reader.ReadInt32();
				break;
			case 18:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.passKadaiCoeffRef = fillBack;
					}
				}
				break;
			case 19:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.physicalKadaiCoeffRef = fillBack;
					}
				}
				break;
			case 20:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// Rarity is read the same way as the other integer fields, with no bounds applied.
				item.rarity = reader.ReadInt32();
				break;
			case 21:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				{
					System.String fillBack = reader.ReadString();
					if (fillBack != null) {
						item.shootKadaiCoeffRef = fillBack;
					}
				}
				break;
			case 22:
				do {
					if (((global::System.Object)item) == null) {
						global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
						global::ProtoBuf.ProtoReader.NoteObject((global::System.Object)created, reader);
						item = created;
					}
					// Same explicit mapping as Write for the role; for example a stored 3 becomes
					// DEFENSE and a stored 9 throws.
					var value = reader.ReadInt32();
					if (value == 0) {
						item.type = global::FOX3api.KadaiManagerType.PASS;
						break;
					} else if (value == 1) {
						item.type = global::FOX3api.KadaiManagerType.DRIBBLE;
						break;
					} else if (value == 2) {
						item.type = global::FOX3api.KadaiManagerType.SHOOT;
						break;
					} else if (value == 3) {
						item.type = global::FOX3api.KadaiManagerType.DEFENSE;
						break;
					} else if (value == 4) {
						item.type = global::FOX3api.KadaiManagerType.PHYSICAL;
						break;
					} else if (value == 5) {
						item.type = global::FOX3api.KadaiManagerType.COMBINATION;
						break;
					} else if (value == 6) {
						item.type = global::FOX3api.KadaiManagerType.POTENTIAL;
						break;
					} else if (value == 7) {
						item.type = global::FOX3api.KadaiManagerType.SPECIAL;
						break;
					} else if (value == 8) {
						item.type = global::FOX3api.KadaiManagerType.LEGEND;
						break;
					} else {
						reader.ThrowEnumException(typeof(global::FOX3api.KadaiManagerType), value);
						break;
					}
				} while (false);
				break;
			case 23:
				if (((object)item) == null) {
					global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					item = created;
				}
				// This is the last known field number. Any higher number goes to the default case
				// and is skipped.
				item.unlockWithDivision = reader.ReadInt32();
				break;
			}
		}
		// This branch is reached only when the message carried no fields at all and no item was
		// passed in. An object whose every field held its default serializes to exactly that.
		// Creating and registering the object here keeps the result non-null, matching the other
		// creation paths.
		if (((global::System.Object)item) == null) {
			global::FOX3api.ConfigKadaiManager created = new global::FOX3api.ConfigKadaiManager();
			global::ProtoBuf.ProtoReader.NoteObject((global::System.Object)created, reader);
			item = created;
		}
		// When a non-null item was passed in, the same reference comes back with the read fields
		// merged into it.
		return item;
	}
}
