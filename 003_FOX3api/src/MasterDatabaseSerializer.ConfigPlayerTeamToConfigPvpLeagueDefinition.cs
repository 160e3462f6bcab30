/*
 * Hand-written protobuf-net routines that turn three configuration types to and from the protobuf
 * wire format: a reader for ConfigPlayerTeam, a writer and reader pair for
 * ConfigPresentBoxExpiration, and a writer for ConfigPvpLeagueDefinition. Each Read loops over
 * field headers taken from the ProtoReader and switches on the field number to fill one member. It
 * creates the target object when it first needs one and registers it with NoteObject. Each Write
 * first rejects subclasses, then emits every member that is not at its zero or null value as a
 * header followed by a payload. No state is kept in the class; all context travels in the reader
 * or writer passed in, so a type's Write and its Read must agree on field numbers and wire types.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class MasterDatabaseSerializer : TypeModel {
	/// <summary>
	/// Fills obj from the reader, or builds a new ConfigPlayerTeam when obj is null, and returns
	/// that object. Fields 1–46 and 48–51 are strings, and field 47 is the only integer. The
	/// numbers follow the members' alphabetical order, from awayCrestTexture at 1 to teamJerseyName
	/// at 51.
	/// </summary>
	private static global::FOX3api.ConfigPlayerTeam Read(global::FOX3api.ConfigPlayerTeam obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader yields the next field number, and the loop stops once it returns 0 or
		// less at the end of the message. Every case must consume its payload by reading or
		// skipping it; otherwise the next header would be read from the middle of a value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The number selects one member. For example, header 32 sets homeCrestTexture and
			// header 47 sets leagueId. If a number appears twice, the later value overwrites the
			// earlier one.
			switch (num)
			{
			case 1:
			{
				// The object is created on the first field rather than up front, so a caller can
				// pass an existing instance to merge into. NoteObject registers the new instance
				// with the reader before any of its members are assigned.
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                // A null result leaves the member's current value untouched, so merging into a
                // passed-in object never clears a string it already holds.
                if (text != null)
                {
                    obj.awayCrestTexture = text;
                }
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNameFont = text;
                }
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNameFontCase = text;
                }
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNameFontColor = text;
                }
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNumberBackFont = text;
                }
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNumberBackFontColor = text;
                }
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNumberFrontFont = text;
                }
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNumberFrontFontColor = text;
                }
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyNumberFrontPlacement = text;
                }
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayJerseyTexture = text;
                }
				break;
			}
			case 11:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayShoeTexture = text;
                }
				break;
			}
			case 12:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayShortsNumberFont = text;
                }
				break;
			}
			case 13:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayShortsNumberFontColor = text;
                }
				break;
			}
			case 14:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayShortsNumberPlacement = text;
                }
				break;
			}
			case 15:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.awayShortsTexture = text;
                }
				break;
			}
			case 16:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieHomeCrestTexture = text;
                }
				break;
			}
			case 17:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieHomeGloveTexture = text;
                }
				break;
			}
			case 18:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieHomeJerseyTexture = text;
                }
				break;
			}
			case 19:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieHomeShoeTexture = text;
                }
				break;
			}
			case 20:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieHomeShortsTexture = text;
                }
				break;
			}
			case 21:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNameFont = text;
                }
				break;
			}
			case 22:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNameFontCase = text;
                }
				break;
			}
			case 23:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNameFontColor = text;
                }
				break;
			}
			case 24:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNumberBackFont = text;
                }
				break;
			}
			case 25:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNumberBackFontColor = text;
                }
				break;
			}
			case 26:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNumberFrontFont = text;
                }
				break;
			}
			case 27:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNumberFrontFontColor = text;
                }
				break;
			}
			case 28:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieJerseyNumberFrontPlacement = text;
                }
				break;
			}
			case 29:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieShortsNumberFont = text;
                }
				break;
			}
			case 30:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieShortsNumberFontColor = text;
                }
				break;
			}
			case 31:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.goalieShortsNumberPlacement = text;
                }
				break;
			}
			case 32:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeCrestTexture = text;
                }
				break;
			}
			case 33:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNameFont = text;
                }
				break;
			}
			case 34:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNameFontCase = text;
                }
				break;
			}
			case 35:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNameFontColor = text;
                }
				break;
			}
			case 36:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNumberBackFont = text;
                }
				break;
			}
			case 37:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNumberBackFontColor = text;
                }
				break;
			}
			case 38:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNumberFrontFont = text;
                }
				break;
			}
			case 39:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNumberFrontFontColor = text;
                }
				break;
			}
			case 40:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyNumberFrontPlacement = text;
                }
				break;
			}
			case 41:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeJerseyTexture = text;
                }
				break;
			}
			case 42:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeShoeTexture = text;
                }
				break;
			}
			case 43:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeShortsNumberFont = text;
                }
				break;
			}
			case 44:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeShortsNumberFontColor = text;
                }
				break;
			}
			case 45:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeShortsNumberPlacement = text;
                }
				break;
			}
			case 46:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.homeShortsTexture = text;
                }
				break;
			}
			case 47:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				// leagueId is a value type, so no null check is needed; the Variant payload is
				// assigned directly.
				int num2 = reader.ReadInt32();
				obj.leagueId = num2;
				break;
			}
			case 48:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.name = text;
                }
				break;
			}
			case 49:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.teamColor1 = text;
                }
				break;
			}
			case 50:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.teamColor2 = text;
                }
				break;
			}
			case 51:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}
				string text = reader.ReadString();
                if (text != null)
                {
                    obj.teamJerseyName = text;
                }
				break;
			}
			// An unrecognised number, such as 52, is skipped using the wire type from its header,
			// so data carrying extra fields can still be read. The object is still created here,
			// so it exists even if only unknown fields arrive.
			default:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
				}

				reader.SkipField();
				break;
			}
			}
		}
		// With an empty message the loop body never runs, so a null obj is only replaced here; the
		// method never returns null.
		if (obj == null)
		{
			ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPlayerTeam(), reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes the five members of ConfigPresentBoxExpiration as fields 1–5, matching the Read
	/// below. obj must not be null, because GetType on a null reference throws a
	/// NullReferenceException.
	/// </summary>
	private static void Write(global::FOX3api.ConfigPresentBoxExpiration obj, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted, since this method knows only the declared members. A
		// derived instance is stopped by ThrowUnexpectedSubtype instead of losing its extra data
		// silently.
		if (((object)obj).GetType() != typeof(global::FOX3api.ConfigPresentBoxExpiration))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPresentBoxExpiration), ((object)obj).GetType());
		}
		// Zero integers are left out entirely. When expirationMin is 0, no field 1 is written, and
		// on reading the member keeps whatever value the new instance starts with.
		int fieldA = obj.expirationMin;
		if (fieldA != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA, writer);
		}
		// A null string produces no field. Reading then skips case 2, so message stays at the
		// instance's starting value.
		string fieldA2 = obj.message;
		if (fieldA2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fieldA2, writer);
		}
		// targetId follows the same zero-omission rule. A negative id is not zero, so it is
		// written, and as a plain int32 varint it takes ten bytes.
		int fieldA3 = obj.targetId;
		if (fieldA3 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA3, writer);
		}
		string fieldA4 = obj.title;
		if (fieldA4 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fieldA4, writer);
		}
		// The comparison is with the enum's zero underlying value. Whichever member has that value
		// is never written, and the reader keeps the instance's starting type for it.
		global::FOX3api.ConfigPresentBoxExpirationType fieldA5 = obj.type;
		if (fieldA5 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			// Wire values are mapped member by member rather than cast from the enum, so the
			// stored number stays fixed even if the enum's own values change. This table must stay
			// in step with the one in Read; for example DIVERGENCE_MATCH is stored as 10
			// in both.
			switch (fieldA5)
			{
			case global::FOX3api.ConfigPresentBoxExpirationType.GACHA:
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.GACHA_OMAKE:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.QUEST_DIVISION_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.QUEST_STAGE_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.QUEST_AREA_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(4, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.QUEST_WORLD_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(5, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.PVP_RANK_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(6, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.PVP_JOIN_REWARD:
				ProtoBuf.ProtoWriter.WriteInt32(7, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.SPECIAL_MATCH:
				ProtoBuf.ProtoWriter.WriteInt32(8, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.MISSION:
				ProtoBuf.ProtoWriter.WriteInt32(9, writer);
				break;
			case global::FOX3api.ConfigPresentBoxExpirationType.DIVERGENCE_MATCH:
				ProtoBuf.ProtoWriter.WriteInt32(10, writer);
				break;
			// Any value outside the eleven listed members, for instance an integer cast to the
			// enum, raises an exception through ThrowEnumException instead of writing an unmapped
			// number.
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, fieldA5);
				break;
			}
		}
	}

	/// <summary>
	/// Rebuilds a ConfigPresentBoxExpiration from fields 1–5. Fields 1 and 3 are integers, 2 and 4
	/// are strings, and 5 is the type enum decoded through the inverse of Write's table.
	/// </summary>
	private static global::FOX3api.ConfigPresentBoxExpiration Read(global::FOX3api.ConfigPresentBoxExpiration obj, ProtoBuf.ProtoReader reader)
	{
		// Holds the decoded enum for field 5. It starts at default only so the variable is
		// definitely assigned; each pass through case 5 either overwrites it or throws.
		global::FOX3api.ConfigPresentBoxExpirationType fieldA3 = default(global::FOX3api.ConfigPresentBoxExpirationType);
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}
				// Reads the Variant payload that Write produced with WriteInt32 and assigns it
				// with no range check.
				int num2 = reader.ReadInt32();
				obj.expirationMin = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}
				string text = reader.ReadString();
				// As in the team reader, a null string does not overwrite the existing message or
				// title.
				if (text != null)
				{
					obj.message = text;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}
				int num2 = reader.ReadInt32();
				obj.targetId = num2;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.title = text;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}
				// num3 is the wire number, not the enum's own value. The switch maps it back by
				// name, so 6 becomes PVP_RANK_REWARD and 10 becomes DIVERGENCE_MATCH, whatever
				// numbers the enum itself uses.
				int num3 = reader.ReadInt32();
				switch (num3)
				{
				case 0:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.GACHA;
					break;
				case 1:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.GACHA_OMAKE;
					break;
				case 2:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.QUEST_DIVISION_REWARD;
					break;
				case 3:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.QUEST_STAGE_REWARD;
					break;
				case 4:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.QUEST_AREA_REWARD;
					break;
				case 5:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.QUEST_WORLD_REWARD;
					break;
				case 6:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.PVP_RANK_REWARD;
					break;
				case 7:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.PVP_JOIN_REWARD;
					break;
				case 8:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.SPECIAL_MATCH;
					break;
				case 9:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.MISSION;
					break;
				case 10:
					fieldA3 = global::FOX3api.ConfigPresentBoxExpirationType.DIVERGENCE_MATCH;
					break;
				// A wire number outside 0–10, such as 11, is rejected with an exception instead of
				// being cast into an unnamed enum value.
				default:
					reader.ThrowEnumException(typeof(global::FOX3api.ConfigPresentBoxExpirationType), num3);
					break;
				}
				// The decoded value is stored only after the switch succeeds, so a rejected number
				// never reaches obj.type.
				global::FOX3api.ConfigPresentBoxExpirationType fieldA4 = fieldA3;
				obj.type = fieldA4;
				break;
			}
			// Unknown field numbers are skipped by wire type, so fields beyond 5 do not stop the
			// read.
			default:
			{
				if (obj == null)
				{
					ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
				}

				reader.SkipField();
				break;
			}
			}
		}
		// Covers an empty message with a null obj: a fresh instance is registered and returned,
		// never null.
		if (obj == null)
		{
			ProtoBuf.ProtoReader.NoteObject(obj = new global::FOX3api.ConfigPresentBoxExpiration(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes ConfigPvpLeagueDefinition as eight fields in number order. Fields 1, 2 and 6 are
	/// length-prefixed strings, and the other five are Variant integers, so a matching reader must
	/// use the same numbers and wire types.
	/// </summary>
	private static void Write(global::FOX3api.ConfigPvpLeagueDefinition obj, ProtoBuf.ProtoWriter writer)
	{
		// The exact-type check rejects derived instances, as in the other Write, and obj must be
		// non-null for GetType to run.
		if (((object)obj).GetType() != typeof(global::FOX3api.ConfigPvpLeagueDefinition))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPvpLeagueDefinition), ((object)obj).GetType());
		}
		// divisonsIdInCsv is written as one opaque string. Nothing here splits or checks the
		// comma-separated contents; they pass through unchanged.
		string fieldA = obj.divisonsIdInCsv;
		if (fieldA != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fieldA, writer);
		}
		// A null leagueName writes no field 2, so a reader sees it as absent rather than as an
		// empty name.
		string fieldA2 = obj.leagueName;
		if (fieldA2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fieldA2, writer);
		}
		// Zero ids are omitted. With matchRewardsTableId equal to 0, no field 3 bytes are written
		// at all.
		int fieldA3 = obj.matchRewardsTableId;
		if (fieldA3 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA3, writer);
		}
		// maxDemoteAllowed follows the same rule: 0 writes nothing, while a negative value such as
		// -1 is written and takes ten bytes as an int32 varint.
		int fieldA4 = obj.maxDemoteAllowed;
		if (fieldA4 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA4, writer);
		}
		int fieldA5 = obj.rankingRewardId;
		if (fieldA5 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA5, writer);
		}
		// seasonsIdInCsv is handled like field 1: written as given when non-null, and skipped when
		// null.
		string fieldA6 = obj.seasonsIdInCsv;
		if (fieldA6 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fieldA6, writer);
		}
		// soccerLeagueId is emitted only when it is non-zero, as field 7 with the Variant wire
		// type.
		int fieldA7 = obj.soccerLeagueId;
		if (fieldA7 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA7, writer);
		}
		// The last field written. Omitted fields leave nothing on the wire, so an object whose
		// members are all zero or null serialises to an empty message.
		int fieldA8 = obj.tournamentRewardsTableId;
		if (fieldA8 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fieldA8, writer);
		}
	}
}
