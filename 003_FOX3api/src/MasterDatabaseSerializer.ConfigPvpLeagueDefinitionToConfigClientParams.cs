/*
 * Converts several config record types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, one static Write or Read per type. Each Write first rejects any
 * runtime subtype, then emits fields in ascending tag order and leaves out every field that holds
 * its default (0, 0f, false or null). Each Read loops over field headers until the reader reports
 * none left. It creates the target object only when it first needs one and registers it with
 * NoteObject, assigns fields by tag and skips unknown tags. The method always returns a non-null
 * object. Enum fields go through explicit switches that map each member to a fixed wire number and
 * back, and any other value throws.
 */
using System;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Merges into the object passed in when it is not null: tags present in the stream overwrite
	/// those fields, and absent tags keep their current values. When it is null, a new object is
	/// created on the first header or at the end of the message.
	/// </summary>
	private static ConfigPvpLeagueDefinition Read(ConfigPvpLeagueDefinition configPvpLeagueDefinition, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns only the field number from the varint header (field << 3) |
		// wireType, so the byte 0x12 arrives here as 2 and lands in case 2. A result of 0 ends the
		// message and the loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (configPvpLeagueDefinition == null)
				{
					// NoteObject registers the new object with the reader as soon as it exists,
					// before any of its fields are read.
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				string divisonsIdInCsv = reader.ReadString();
				// A null result leaves any value already on the object untouched. It does not
				// clear the field.
				if (divisonsIdInCsv != null)
				{
					configPvpLeagueDefinition.divisonsIdInCsv = divisonsIdInCsv;
				}
				break;
			}
			case 2:
			{
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				string leagueName = reader.ReadString();
				if (leagueName != null)
				{
					configPvpLeagueDefinition.leagueName = leagueName;
				}
				break;
			}
			case 3:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				// A tag that appears twice in the stream is simply assigned twice, so the last
				// occurrence wins.
				configPvpLeagueDefinition.matchRewardsTableId = reader.ReadInt32();
				break;
			case 4:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				configPvpLeagueDefinition.maxDemoteAllowed = reader.ReadInt32();
				break;
			case 5:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				configPvpLeagueDefinition.rankingRewardId = reader.ReadInt32();
				break;
			case 6:
			{
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				string seasonsIdInCsv = reader.ReadString();
				if (seasonsIdInCsv != null)
				{
					configPvpLeagueDefinition.seasonsIdInCsv = seasonsIdInCsv;
				}
				break;
			}
			case 7:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				configPvpLeagueDefinition.soccerLeagueId = reader.ReadInt32();
				break;
			case 8:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				configPvpLeagueDefinition.tournamentRewardsTableId = reader.ReadInt32();
				break;
			// SkipField consumes the payload according to the header's wire type, so the loop
			// stays aligned on the next header instead of misreading the unknown bytes.
			default:
				if (configPvpLeagueDefinition == null)
				{
					ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
				}
				reader.SkipField();
				break;
			}
		}
		// An empty message with no headers still yields a fresh object rather than null.
		if (configPvpLeagueDefinition == null)
		{
			ProtoReader.NoteObject(configPvpLeagueDefinition = new ConfigPvpLeagueDefinition(), reader);
		}
		return configPvpLeagueDefinition;
	}

	/// <summary>
	/// Writes tags 1 to 8 in order. A field equal to its default is omitted, so Read sees nothing
	/// for it and leaves the target's value as it was. For example, kadaiRarity 3 becomes header
	/// 0x10 then 0x03, and kadaiRarity 0 produces no bytes.
	/// </summary>
	private static void Write(ConfigChallengeStory obj, ProtoWriter writer)
	{
		// The exact type must match. A subclass instance throws instead of being written with this
		// field layout and losing its extra data.
		if (!object.ReferenceEquals(obj.GetType(), typeof(ConfigChallengeStory)))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigChallengeStory), obj.GetType());
		}
		ConfigAbilityType configAbilityType = obj.abilityType;
		// The test uses the enum's underlying value, but the wire number comes from the switch
		// below by member name. A member whose underlying value is 0 is never written.
		if (configAbilityType != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			switch (configAbilityType)
			{
			case ConfigAbilityType.ORDER:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case ConfigAbilityType.UNIQUE:
				ProtoWriter.WriteInt32(1, writer);
				break;
			default:
				// The header for tag 1 is already written when this throws, so the writer is left
				// holding an incomplete field.
				ProtoWriter.ThrowEnumException(writer, configAbilityType);
				break;
			}
		}
		// Int fields use WireType.Variant. A negative value is sign-extended and takes ten bytes
		// on the wire.
		int kadaiRarity = obj.kadaiRarity;
		if (kadaiRarity != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(kadaiRarity, writer);
		}
		int managerId = obj.managerId;
		if (managerId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(managerId, writer);
		}
		string matchesGroupsCSV = obj.matchesGroupsCSV;
		// A null string is skipped. An empty string is still written, as header 0x22 followed by
		// length 0.
		if (matchesGroupsCSV != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(matchesGroupsCSV, writer);
		}
		string matchesPositionsCSV = obj.matchesPositionsCSV;
		if (matchesPositionsCSV != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(matchesPositionsCSV, writer);
		}
		int requiredTickets = obj.requiredTickets;
		if (requiredTickets != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requiredTickets, writer);
		}
		string specialPatternCSV = obj.specialPatternCSV;
		if (specialPatternCSV != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(specialPatternCSV, writer);
		}
		int trainingTurns = obj.trainingTurns;
		if (trainingTurns != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(trainingTurns, writer);
		}
	}

	/// <summary>
	/// Reads the tags that the Write above produces, with the same numbers and wire meanings, so a
	/// Write followed by a Read restores every non-default field.
	/// </summary>
	private static ConfigChallengeStory Read(ConfigChallengeStory configChallengeStory, ProtoReader reader)
	{
		// The enum is decoded into this local first and then copied onto the object. Each tag 1
		// occurrence overwrites it.
		ConfigAbilityType abilityType = default(ConfigAbilityType);
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				int num2 = reader.ReadInt32();
				switch (num2)
				{
				case 0:
					abilityType = ConfigAbilityType.ORDER;
					break;
				case 1:
					abilityType = ConfigAbilityType.UNIQUE;
					break;
				default:
					// Wire numbers other than 0 and 1 throw, so an unmapped ability value stops
					// the whole read rather than being stored.
					reader.ThrowEnumException(typeof(ConfigAbilityType), num2);
					break;
				}
				configChallengeStory.abilityType = abilityType;
				break;
			}
			case 2:
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				configChallengeStory.kadaiRarity = reader.ReadInt32();
				break;
			case 3:
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				configChallengeStory.managerId = reader.ReadInt32();
				break;
			case 4:
			{
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				string matchesGroupsCSV = reader.ReadString();
				if (matchesGroupsCSV != null)
				{
					configChallengeStory.matchesGroupsCSV = matchesGroupsCSV;
				}
				break;
			}
			case 5:
			{
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				string matchesPositionsCSV = reader.ReadString();
				if (matchesPositionsCSV != null)
				{
					configChallengeStory.matchesPositionsCSV = matchesPositionsCSV;
				}
				break;
			}
			case 6:
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				configChallengeStory.requiredTickets = reader.ReadInt32();
				break;
			case 7:
			{
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				string specialPatternCSV = reader.ReadString();
				if (specialPatternCSV != null)
				{
					configChallengeStory.specialPatternCSV = specialPatternCSV;
				}
				break;
			}
			case 8:
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				configChallengeStory.trainingTurns = reader.ReadInt32();
				break;
			default:
				if (configChallengeStory == null)
				{
					ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (configChallengeStory == null)
		{
			ProtoReader.NoteObject(configChallengeStory = new ConfigChallengeStory(), reader);
		}
		return configChallengeStory;
	}

	/// <summary>
	/// Float fields use WireType.Fixed32, which is four bytes after the header. For example,
	/// appliedCoeff goes out as 0x0D followed by the four bytes of the single. Because -0f equals
	/// 0f it is also omitted, while NaN is not equal to 0f and is written.
	/// </summary>
	private static void Write(ConfigChallengeSuccessCoeff obj, ProtoWriter writer)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(ConfigChallengeSuccessCoeff)))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigChallengeSuccessCoeff), obj.GetType());
		}
		float appliedCoeff = obj.appliedCoeff;
		if (appliedCoeff != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(appliedCoeff, writer);
		}
		int settingsId = obj.settingsId;
		if (settingsId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(settingsId, writer);
		}
		SuccessType successLevel = obj.successLevel;
		// As with abilityType, the zero test is on the underlying enum value, and the wire number
		// comes from the switch.
		if (successLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// For example, WIN goes out as the header byte (3 << 3) | 0 = 0x18 followed by
			// 0x04.
			switch (successLevel)
			{
			case SuccessType.ACCIDENT:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case SuccessType.NICE:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case SuccessType.GREAT:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case SuccessType.EXCELLENT:
				ProtoWriter.WriteInt32(3, writer);
				break;
			case SuccessType.WIN:
				ProtoWriter.WriteInt32(4, writer);
				break;
			case SuccessType.WIN_BY_SHUTOUT:
				ProtoWriter.WriteInt32(5, writer);
				break;
			case SuccessType.WIN_BY_3_GOAL_DIFF:
				ProtoWriter.WriteInt32(6, writer);
				break;
			case SuccessType.WIN_BY_SHUTOUT_3_GOAL_DIFF:
				ProtoWriter.WriteInt32(7, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, successLevel);
				break;
			}
		}
		int weight = obj.weight;
		if (weight != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(weight, writer);
		}
	}

	/// <summary>
	/// The counterpart of the Write above. Tag 1 is read as a four-byte single, and tags 2 to 4 as
	/// varints.
	/// </summary>
	private static ConfigChallengeSuccessCoeff Read(ConfigChallengeSuccessCoeff configChallengeSuccessCoeff, ProtoReader reader)
	{
		// Holds the decoded enum until it is stored on the object. It is reassigned on every tag
		// 3.
		SuccessType successLevel = default(SuccessType);
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (configChallengeSuccessCoeff == null)
				{
					ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
				}
				// ReadSingle expects the Fixed32 payload that Write emits for this tag.
				configChallengeSuccessCoeff.appliedCoeff = reader.ReadSingle();
				break;
			case 2:
				if (configChallengeSuccessCoeff == null)
				{
					ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
				}
				configChallengeSuccessCoeff.settingsId = reader.ReadInt32();
				break;
			case 3:
			{
				if (configChallengeSuccessCoeff == null)
				{
					ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
				}
				int num2 = reader.ReadInt32();
				// This mapping mirrors the one in Write, where wire 0 to 7 runs ACCIDENT through
				// WIN_BY_SHUTOUT_3_GOAL_DIFF. Values outside 0 to 7 throw.
				switch (num2)
				{
				case 0:
					successLevel = SuccessType.ACCIDENT;
					break;
				case 1:
					successLevel = SuccessType.NICE;
					break;
				case 2:
					successLevel = SuccessType.GREAT;
					break;
				case 3:
					successLevel = SuccessType.EXCELLENT;
					break;
				case 4:
					successLevel = SuccessType.WIN;
					break;
				case 5:
					successLevel = SuccessType.WIN_BY_SHUTOUT;
					break;
				case 6:
					successLevel = SuccessType.WIN_BY_3_GOAL_DIFF;
					break;
				case 7:
					successLevel = SuccessType.WIN_BY_SHUTOUT_3_GOAL_DIFF;
					break;
				default:
					reader.ThrowEnumException(typeof(SuccessType), num2);
					break;
				}
				configChallengeSuccessCoeff.successLevel = successLevel;
				break;
			}
			case 4:
				if (configChallengeSuccessCoeff == null)
				{
					ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
				}
				configChallengeSuccessCoeff.weight = reader.ReadInt32();
				break;
			default:
				if (configChallengeSuccessCoeff == null)
				{
					ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (configChallengeSuccessCoeff == null)
		{
			ProtoReader.NoteObject(configChallengeSuccessCoeff = new ConfigChallengeSuccessCoeff(), reader);
		}
		return configChallengeSuccessCoeff;
	}

	/// <summary>
	/// Emits up to five fields in tag order: cost, name, shortName, stars and xpToActivate. Zero
	/// ints and null strings are omitted.
	/// </summary>
	private static void Write(ConfigKadaiItemRarity obj, ProtoWriter writer)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(ConfigKadaiItemRarity)))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigKadaiItemRarity), obj.GetType());
		}
		int cost = obj.cost;
		if (cost != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cost, writer);
		}
		// Strings use WireType.String, a length prefix followed by UTF-8 bytes. The name field's
		// header is (2 << 3) | 2 = 0x12.
		string name = obj.name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		string shortName = obj.shortName;
		if (shortName != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(shortName, writer);
		}
		int stars = obj.stars;
		if (stars != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(stars, writer);
		}
		int xpToActivate = obj.xpToActivate;
		if (xpToActivate != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(xpToActivate, writer);
		}
	}

	/// <summary>
	/// Reads the five tags written above. Strings that come back null leave the current field
	/// values in place.
	/// </summary>
	private static ConfigKadaiItemRarity Read(ConfigKadaiItemRarity configKadaiItemRarity, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				configKadaiItemRarity.cost = reader.ReadInt32();
				break;
			case 2:
			{
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				string name = reader.ReadString();
				if (name != null)
				{
					configKadaiItemRarity.name = name;
				}
				break;
			}
			case 3:
			{
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				string shortName = reader.ReadString();
				if (shortName != null)
				{
					configKadaiItemRarity.shortName = shortName;
				}
				break;
			}
			case 4:
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				configKadaiItemRarity.stars = reader.ReadInt32();
				break;
			case 5:
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				configKadaiItemRarity.xpToActivate = reader.ReadInt32();
				break;
			default:
				if (configKadaiItemRarity == null)
				{
					ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (configKadaiItemRarity == null)
		{
			ProtoReader.NoteObject(configKadaiItemRarity = new ConfigKadaiItemRarity(), reader);
		}
		return configKadaiItemRarity;
	}

	/// <summary>
	/// All four fields are int varints with tags 1 to 4. A zero minRank or zero table id is
	/// indistinguishable on the wire from a missing one.
	/// </summary>
	private static void Write(ConfigPvpRewardsByRank obj, ProtoWriter writer)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(ConfigPvpRewardsByRank)))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigPvpRewardsByRank), obj.GetType());
		}
		int itemRewardsTableId = obj.itemRewardsTableId;
		if (itemRewardsTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(itemRewardsTableId, writer);
		}
		int leagueId = obj.leagueId;
		if (leagueId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(leagueId, writer);
		}
		int minRank = obj.minRank;
		if (minRank != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(minRank, writer);
		}
		int playerRewardsTableId = obj.playerRewardsTableId;
		if (playerRewardsTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(playerRewardsTableId, writer);
		}
	}

	/// <summary>
	/// Reads the four varint tags written above. A repeated tag overwrites the earlier value, and
	/// other tags are skipped.
	/// </summary>
	private static ConfigPvpRewardsByRank Read(ConfigPvpRewardsByRank configPvpRewardsByRank, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (configPvpRewardsByRank == null)
				{
					ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
				}
				configPvpRewardsByRank.itemRewardsTableId = reader.ReadInt32();
				break;
			case 2:
				if (configPvpRewardsByRank == null)
				{
					ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
				}
				configPvpRewardsByRank.leagueId = reader.ReadInt32();
				break;
			case 3:
				if (configPvpRewardsByRank == null)
				{
					ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
				}
				configPvpRewardsByRank.minRank = reader.ReadInt32();
				break;
			case 4:
				if (configPvpRewardsByRank == null)
				{
					ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
				}
				configPvpRewardsByRank.playerRewardsTableId = reader.ReadInt32();
				break;
			default:
				if (configPvpRewardsByRank == null)
				{
					ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (configPvpRewardsByRank == null)
		{
			ProtoReader.NoteObject(configPvpRewardsByRank = new ConfigPvpRewardsByRank(), reader);
		}
		return configPvpRewardsByRank;
	}

	/// <summary>
	/// Emits tags 1 to 11 in order, mixing Fixed32 floats, varint ints and bools, and
	/// length-delimited strings. Each field is written only when it differs from its default.
	/// </summary>
	private static void Write(ConfigClientParams obj, ProtoWriter writer)
	{
		if (!object.ReferenceEquals(obj.GetType(), typeof(ConfigClientParams)))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigClientParams), obj.GetType());
		}
		float bannerRotateSpeed = obj.bannerRotateSpeed;
		if (bannerRotateSpeed != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(bannerRotateSpeed, writer);
		}
		bool disableFriendInvite = obj.disableFriendInvite;
		// Bools are written only when true, as header 0x10 then 0x01. A false value produces no
		// bytes, the same as an absent field.
		if (disableFriendInvite)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(disableFriendInvite, writer);
		}
		bool disableSerialCode = obj.disableSerialCode;
		if (disableSerialCode)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(disableSerialCode, writer);
		}
		string gachaShareMessagePattern = obj.gachaShareMessagePattern;
		if (gachaShareMessagePattern != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(gachaShareMessagePattern, writer);
		}
		int highRarityKadai = obj.highRarityKadai;
		if (highRarityKadai != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(highRarityKadai, writer);
		}
		int highRarityPlayer = obj.highRarityPlayer;
		if (highRarityPlayer != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(highRarityPlayer, writer);
		}
		string inviteUserMessagePattern = obj.inviteUserMessagePattern;
		if (inviteUserMessagePattern != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(inviteUserMessagePattern, writer);
		}
		float teamRatingCoefficient = obj.teamRatingCoefficient;
		if (teamRatingCoefficient != 0f)
		{
			// Tag 8 with Fixed32 gives header (8 << 3) | 5 = 0x45. A coefficient of 0f is omitted
			// like every other default.
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(teamRatingCoefficient, writer);
		}
		int triggerRateMyAppHPVisitCount = obj.triggerRateMyAppHPVisitCount;
		if (triggerRateMyAppHPVisitCount != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(triggerRateMyAppHPVisitCount, writer);
		}
		string triggerRateMyAppLvlCSV = obj.triggerRateMyAppLvlCSV;
		if (triggerRateMyAppLvlCSV != null)
		{
			// Tag 10 with WireType.String gives header (10 << 3) | 2 = 0x52, still a single byte
			// because it is below 128.
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(triggerRateMyAppLvlCSV, writer);
		}
		int tutorialGachaGroupId = obj.tutorialGachaGroupId;
		if (tutorialGachaGroupId != 0)
		{
			// Tag 11 with Variant gives header 0x58. A group id of 0 is left out, so readers see
			// the field as unset.
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tutorialGachaGroupId, writer);
		}
	}
}
