/*
 * Converts game configuration records between objects and the protocol-buffers wire format, as
 * part of a TypeModel that pairs a Write and a Read method for each record type. Most Write
 * methods first reject any runtime type other than the exact declared one, then emit fields in
 * ascending field-number order, leaving out fields whose value is zero or null. Each Read loops
 * over field headers until the reader reports none left, creates the target object on the first
 * header, registers it with the reader through NoteObject, and skips field numbers it does not
 * know. The ConfigBaseObject2 writer handles inheritance by writing a known subtype's own fields
 * as a nested sub-message under a field number from 100 to 105, followed by the shared id field.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Writes a ConfigQuests as a flat list of fields with no start or end marker of its own, so
	/// framing belongs to the caller, as the ConfigBaseObject2 writer does with StartSubItem and
	/// EndSubItem.
	/// </summary>
	private static void Write(ConfigQuests ___Obj, ProtoWriter ___Writer)
	{
		// An exact type match is required, so an instance of any class derived from ConfigQuests
		// throws here instead of being written with only these fields.
		if (___Obj.GetType() != typeof(ConfigQuests))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigQuests), ___Obj.GetType());
		}
		float num = ___Obj.drawXpEarnedPerOpponentLevel;
		// Zero counts as the default and is not written; since -0f == 0f, negative zero is dropped
		// too, while NaN compares unequal to zero and is written.
		if (num != 0f)
		{
			// Fixed32 puts the float on the wire as exactly four bytes, whatever its value.
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num, ___Writer);
		}
		float num2 = ___Obj.loseXpEarnedPerOpponentLevel;
		if (num2 != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num2, ___Writer);
		}
		int num3 = ___Obj.pointsDraw;
		// Int fields follow the same skip-on-zero rule as the floats.
		if (num3 != 0)
		{
			// Variant encodes the int as a varint: a small positive value such as 5 takes one
			// byte, while a negative value is sign-extended and takes ten.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num3, ___Writer);
		}
		int num4 = ___Obj.pointsLoss;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num4, ___Writer);
		}
		int num5 = ___Obj.pointsWin;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num5, ___Writer);
		}
		float num6 = ___Obj.winXpEarnedPerOpponentLevel;
		if (num6 != 0f)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num6, ___Writer);
		}
	}

	/// <summary>
	/// Fills ___Obj from the reader, or builds a new ConfigQuests when ___Obj is null; fields
	/// absent from the input keep the object's current values, so passing an existing object merges
	/// the input into it.
	/// </summary>
	private static ConfigQuests Read(ConfigQuests ___Obj, ProtoReader ___Reader)
	{
		int num;
		// ReadFieldHeader yields the next field number, and zero or less once the current message
		// has no more fields, which ends the loop.
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created on the first field seen, whichever it is, which is why
				// every case repeats this check.
				if (___Obj == null)
				{
					// NoteObject registers the new instance with the reader right after
					// construction, before any of its fields are read.
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				// If field 1 appears twice, the later value overwrites the earlier one.
				___Obj.drawXpEarnedPerOpponentLevel = ___Reader.ReadSingle();
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Obj.loseXpEarnedPerOpponentLevel = ___Reader.ReadSingle();
				break;
			case 3:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Obj.pointsDraw = ___Reader.ReadInt32();
				break;
			case 4:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Obj.pointsLoss = ___Reader.ReadInt32();
				break;
			case 5:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Obj.pointsWin = ___Reader.ReadInt32();
				break;
			case 6:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Obj.winXpEarnedPerOpponentLevel = ___Reader.ReadSingle();
				break;
			// An unknown field number, such as a field 7, is skipped whole so the loop stays
			// aligned on the next header.
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		// Reached when the input held no fields at all, so an empty message still yields a
		// non-null object.
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigQuests(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes ConfigPvpStatic with the same exact-type check and skip-on-default rules, here with
	/// one string field among the ints and the float.
	/// </summary>
	private static void Write(ConfigPvpStatic ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigPvpStatic))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigPvpStatic), ___Obj.GetType());
		}
		float num = ___Obj.autoMatchCoeff;
		if (num != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num, ___Writer);
		}
		int num2 = ___Obj.levelToUnlockPvp;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num2, ___Writer);
		}
		int num3 = ___Obj.maxLeagueJoinCount;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num3, ___Writer);
		}
		int num4 = ___Obj.maxSeasonsInHistory;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num4, ___Writer);
		}
		string text = ___Obj.pvpOriginDate;
		// A null string is omitted, but an empty string is not null and is written as a
		// zero-length field.
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, ___Writer);
			ProtoWriter.WriteString(text, ___Writer);
		}
		int num5 = ___Obj.pvpSeasonLengthInDays;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num5, ___Writer);
		}
	}

	private static ConfigPvpStatic Read(ConfigPvpStatic ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Obj.autoMatchCoeff = ___Reader.ReadSingle();
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Obj.levelToUnlockPvp = ___Reader.ReadInt32();
				break;
			case 3:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Obj.maxLeagueJoinCount = ___Reader.ReadInt32();
				break;
			case 4:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Obj.maxSeasonsInHistory = ___Reader.ReadInt32();
				break;
			case 5:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				// The ?? keeps the current value if ReadString gives null, so an already set
				// pvpOriginDate is not replaced by null.
				___Obj.pvpOriginDate = ___Reader.ReadString() ?? ___Obj.pvpOriginDate;
				break;
			case 6:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Obj.pvpSeasonLengthInDays = ___Reader.ReadInt32();
				break;
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigPvpStatic(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes ConfigCardLevelsPerRarity as three varint ints; a record whose experience, level and
	/// rarity are all zero produces no bytes.
	/// </summary>
	private static void Write(ConfigCardLevelsPerRarity ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigCardLevelsPerRarity))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigCardLevelsPerRarity), ___Obj.GetType());
		}
		int num = ___Obj.experience;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num, ___Writer);
		}
		int num2 = ___Obj.level;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num2, ___Writer);
		}
		int num3 = ___Obj.rarity;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num3, ___Writer);
		}
	}

	/// <summary>
	/// Because zero is never written, a read cannot tell an explicit zero from a missing field;
	/// both leave the value the constructed object holds.
	/// </summary>
	private static ConfigCardLevelsPerRarity Read(ConfigCardLevelsPerRarity ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigCardLevelsPerRarity(), ___Reader);
				}
				___Obj.experience = ___Reader.ReadInt32();
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigCardLevelsPerRarity(), ___Reader);
				}
				___Obj.level = ___Reader.ReadInt32();
				break;
			case 3:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigCardLevelsPerRarity(), ___Reader);
				}
				___Obj.rarity = ___Reader.ReadInt32();
				break;
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigCardLevelsPerRarity(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigCardLevelsPerRarity(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes ConfigFormationParameters as three four-byte floats, each omitted when it equals
	/// zero.
	/// </summary>
	private static void Write(ConfigFormationParameters ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigFormationParameters))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigFormationParameters), ___Obj.GetType());
		}
		float num = ___Obj.noMatchMult;
		if (num != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num, ___Writer);
		}
		float num2 = ___Obj.primaryPositionMatchMult;
		if (num2 != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num2, ___Writer);
		}
		float num3 = ___Obj.subMult;
		if (num3 != 0f)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num3, ___Writer);
		}
	}

	/// <summary>
	/// ReadSingle here matches the Fixed32 encoding the writer used for these three fields.
	/// </summary>
	private static ConfigFormationParameters Read(ConfigFormationParameters ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigFormationParameters(), ___Reader);
				}
				___Obj.noMatchMult = ___Reader.ReadSingle();
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigFormationParameters(), ___Reader);
				}
				___Obj.primaryPositionMatchMult = ___Reader.ReadSingle();
				break;
			case 3:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigFormationParameters(), ___Reader);
				}
				___Obj.subMult = ___Reader.ReadSingle();
				break;
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigFormationParameters(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigFormationParameters(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes the single int of ConfigChallengeTickets as field 1, or nothing when it is zero.
	/// </summary>
	private static void Write(ConfigChallengeTickets ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigChallengeTickets))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigChallengeTickets), ___Obj.GetType());
		}
		int num = ___Obj.secondsToRecoverOneTicket;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num, ___Writer);
		}
	}

	/// <summary>
	/// With only one known field the switch becomes an if/else, but the lazy creation, skipping and
	/// empty-input handling match the other readers.
	/// </summary>
	private static ConfigChallengeTickets Read(ConfigChallengeTickets ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			// Any field number other than 1 is skipped.
			if (num != 1)
			{
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigChallengeTickets(), ___Reader);
				}
				___Reader.SkipField();
			}
			else
			{
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigChallengeTickets(), ___Reader);
				}
				___Obj.secondsToRecoverOneTicket = ___Reader.ReadInt32();
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigChallengeTickets(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes ConfigStamina's two ints as fields 1 and 2, each left out when zero.
	/// </summary>
	private static void Write(ConfigStamina ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigStamina))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigStamina), ___Obj.GetType());
		}
		int num = ___Obj.numberOfCoinsRequiredToRecoverStamina;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num, ___Writer);
		}
		int num2 = ___Obj.secondsToRecoverOneStamina;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, ___Writer);
			ProtoWriter.WriteInt32(num2, ___Writer);
		}
	}

	private static ConfigStamina Read(ConfigStamina ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigStamina(), ___Reader);
				}
				___Obj.numberOfCoinsRequiredToRecoverStamina = ___Reader.ReadInt32();
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigStamina(), ___Reader);
				}
				___Obj.secondsToRecoverOneStamina = ___Reader.ReadInt32();
				break;
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigStamina(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigStamina(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes ConfigGachaTicketExpiration as two length-delimited string fields.
	/// </summary>
	private static void Write(ConfigGachaTicketExpiration ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigGachaTicketExpiration))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigGachaTicketExpiration), ___Obj.GetType());
		}
		// expireDate is written as the string it holds; no date parsing or format check happens
		// here.
		string text = ___Obj.expireDate;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, ___Writer);
			ProtoWriter.WriteString(text, ___Writer);
		}
		string text2 = ___Obj.ticketName;
		if (text2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, ___Writer);
			ProtoWriter.WriteString(text2, ___Writer);
		}
	}

	private static ConfigGachaTicketExpiration Read(ConfigGachaTicketExpiration ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigGachaTicketExpiration(), ___Reader);
				}
				// Both string cases fall back to the current value when ReadString yields null.
				___Obj.expireDate = ___Reader.ReadString() ?? ___Obj.expireDate;
				break;
			case 2:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigGachaTicketExpiration(), ___Reader);
				}
				___Obj.ticketName = ___Reader.ReadString() ?? ___Obj.ticketName;
				break;
			default:
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigGachaTicketExpiration(), ___Reader);
				}
				___Reader.SkipField();
				break;
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigGachaTicketExpiration(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes only the float declared on ConfigChallengeCoeff; when reached through the
	/// ConfigBaseObject2 writer, the id follows outside this sub-message.
	/// </summary>
	private static void Write(ConfigChallengeCoeff ___Obj, ProtoWriter ___Writer)
	{
		if (___Obj.GetType() != typeof(ConfigChallengeCoeff))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigChallengeCoeff), ___Obj.GetType());
		}
		float num = ___Obj.value;
		if (num != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, ___Writer);
			ProtoWriter.WriteSingle(num, ___Writer);
		}
	}

	private static ConfigChallengeCoeff Read(ConfigChallengeCoeff ___Obj, ProtoReader ___Reader)
	{
		int num;
		while ((num = ___Reader.ReadFieldHeader()) > 0)
		{
			// Any field number other than 1 is skipped.
			if (num != 1)
			{
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigChallengeCoeff(), ___Reader);
				}
				___Reader.SkipField();
			}
			else
			{
				if (___Obj == null)
				{
					ProtoReader.NoteObject(___Obj = new ConfigChallengeCoeff(), ___Reader);
				}
				___Obj.value = ___Reader.ReadSingle();
			}
		}
		if (___Obj == null)
		{
			ProtoReader.NoteObject(___Obj = new ConfigChallengeCoeff(), ___Reader);
		}
		return ___Obj;
	}

	/// <summary>
	/// Writes a ConfigBaseObject2 or one of six listed subtypes: the subtype's own fields go into a
	/// nested sub-item tagged 100 to 105, and the shared id then follows as field 1 of the outer
	/// message.
	/// </summary>
	private static void Write(ConfigBaseObject2 ___Obj, ProtoWriter ___Writer)
	{
		// Checks run in this order and the first match wins, so a class deriving from two listed
		// types would be written under the earlier tag.
		if (___Obj is ConfigAppleItem configAppleItem)
		{
			// WireType.String marks a length-delimited field, the framing protobuf uses for nested
			// messages as well as for text.
			ProtoWriter.WriteFieldHeader(100, WireType.String, ___Writer);
			// The token from StartSubItem must go to the matching EndSubItem so the writer can
			// close the nested message with its length; the calls pair up in order.
			SubItemToken token = ProtoWriter.StartSubItem(null, ___Writer);
			// Calls the subtype overload, which writes only that subtype's fields and applies its
			// own exact-type check.
			Write(configAppleItem, ___Writer);
			ProtoWriter.EndSubItem(token, ___Writer);
		}
		else if (___Obj is ConfigCaptainSkill configCaptainSkill)
		{
			ProtoWriter.WriteFieldHeader(101, WireType.String, ___Writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(null, ___Writer);
			Write(configCaptainSkill, ___Writer);
			ProtoWriter.EndSubItem(token2, ___Writer);
		}
		else if (___Obj is ConfigChallengeCoeff configChallengeCoeff)
		{
			ProtoWriter.WriteFieldHeader(102, WireType.String, ___Writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(null, ___Writer);
			Write(configChallengeCoeff, ___Writer);
			ProtoWriter.EndSubItem(token3, ___Writer);
		}
		else if (___Obj is ConfigGoogleItem configGoogleItem)
		{
			ProtoWriter.WriteFieldHeader(103, WireType.String, ___Writer);
			SubItemToken token4 = ProtoWriter.StartSubItem(null, ___Writer);
			Write(configGoogleItem, ___Writer);
			ProtoWriter.EndSubItem(token4, ___Writer);
		}
		else if (___Obj is ConfigLink configLink)
		{
			ProtoWriter.WriteFieldHeader(104, WireType.String, ___Writer);
			SubItemToken token5 = ProtoWriter.StartSubItem(null, ___Writer);
			Write(configLink, ___Writer);
			ProtoWriter.EndSubItem(token5, ___Writer);
		}
		else if (___Obj is ConfigPersonalSkill configPersonalSkill)
		{
			ProtoWriter.WriteFieldHeader(105, WireType.String, ___Writer);
			SubItemToken token6 = ProtoWriter.StartSubItem(null, ___Writer);
			Write(configPersonalSkill, ___Writer);
			ProtoWriter.EndSubItem(token6, ___Writer);
		}
		else if (___Obj.GetType() != typeof(ConfigBaseObject2))
		{
			// Any derived type not listed above is rejected; a plain ConfigBaseObject2 writes only
			// its id.
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigBaseObject2), ___Obj.GetType());
		}
		string text = ___Obj.id;
		// Written after any sub-item and omitted when id is null.
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, ___Writer);
			ProtoWriter.WriteString(text, ___Writer);
		}
	}
}
