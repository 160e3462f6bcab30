/*
 * Converts a family of configuration objects to and from the protobuf wire format with
 * protobuf-net's ProtoReader and ProtoWriter. The ConfigBaseLocalization reader handles field 1 as
 * a repeated list of localized fields. Tags 100 to 120 each switch the object being built to one
 * derived config type and hand the nested sub-message to that type's own Read. ConfigCardTable and
 * ConfigDefaultUserNames each have a Write and Read pair that use matching field numbers. The
 * writers emit every list element as a separate length-delimited sub-message, and the readers
 * append incoming elements to any lists already present.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Returns either a ConfigBaseLocalization or one of its subtypes, so the caller may get back a
	/// different instance from the obj it passed in. obj may be null. An instance is created only
	/// once a field arrives, or at the end if the message had no fields.
	/// </summary>
	private static ConfigBaseLocalization Read(ConfigBaseLocalization obj, ProtoReader reader)
	{
		int tag;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Fields are handled in the order they appear in the stream.
		while ((tag = reader.ReadFieldHeader()) > 0)
		{
			switch (tag)
			{
			case 1:
			{
				if (obj == null)
				{
					// NoteObject registers the new instance with the reader before its fields are
					// filled in.
					ProtoReader.NoteObject(obj = new ConfigBaseLocalization(), reader);
				}
				// The original list reference is kept so that a new list is assigned back only
				// when one had to be created. An existing list is appended to, never replaced, so
				// repeated data merges with what was already there.
				List<ConfigLocalizedField> fields = obj.configLocalizedField;
				List<ConfigLocalizedField> existing = fields;
				if (fields == null)
				{
					fields = new List<ConfigLocalizedField>();
				}
				// A repeated field arrives as consecutive headers with the same number.
				// TryReadFieldHeader consumes the next header only when it matches, so three
				// back-to-back field-1 entries are read in one pass. A later, non-adjacent field-1
				// entry re-enters this case and appends to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Elements go through the ConfigBaseObject reader and are then cast. If that
					// reader produces an object that is not a ConfigLocalizedField, the cast
					// throws InvalidCastException.
					ConfigLocalizedField field = (ConfigLocalizedField)Read((ConfigBaseObject)null, reader);
					ProtoReader.EndSubItem(token, reader);
					fields.Add(field);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (existing != fields)
				{
					obj.configLocalizedField = fields;
				}
				continue;
			}
			case 100:
			{
				// When obj already exists but is not a ConfigBaseReward, a fresh ConfigBaseReward
				// is registered, and Merge carries the already-read base data, such as localized
				// fields, into it. When obj is null, nothing is created here and the subtype
				// reader creates the instance. An existing ConfigBaseReward is reused as-is.
				if (obj != null && !(obj is ConfigBaseReward))
				{
					ConfigBaseReward created = new ConfigBaseReward();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigBaseReward current = (ConfigBaseReward)obj;
				// The subtype's fields are nested in their own length-delimited sub-message. Each
				// StartSubItem token must be passed to EndSubItem so the reader returns to the
				// outer message's position.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigBaseReward configBaseReward = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				// From here on, obj refers to the subtype instance, so later base fields and the
				// final return use it.
				obj = configBaseReward;
				continue;
			}
			case 101:
			{
				// Same upgrade-and-merge pattern as tag 100, here targeting ConfigCardTable.
				if (obj != null && !(obj is ConfigCardTable))
				{
					ConfigCardTable created = new ConfigCardTable();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigCardTable current = (ConfigCardTable)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigCardTable configCardTable = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configCardTable;
				continue;
			}
			case 102:
			{
				// Tag 102 targets ConfigDefaultUserNames, whose reader is defined below.
				if (obj != null && !(obj is ConfigDefaultUserNames))
				{
					ConfigDefaultUserNames created = new ConfigDefaultUserNames();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigDefaultUserNames current = (ConfigDefaultUserNames)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigDefaultUserNames configDefaultUserNames = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configDefaultUserNames;
				continue;
			}
			case 103:
			{
				if (obj != null && !(obj is ConfigFormation))
				{
					ConfigFormation created = new ConfigFormation();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigFormation current = (ConfigFormation)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigFormation configFormation = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configFormation;
				continue;
			}
			case 104:
			{
				if (obj != null && !(obj is ConfigGame))
				{
					ConfigGame created = new ConfigGame();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigGame current = (ConfigGame)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigGame configGame = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configGame;
				continue;
			}
			case 105:
			{
				if (obj != null && !(obj is ConfigHelp))
				{
					ConfigHelp created = new ConfigHelp();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigHelp current = (ConfigHelp)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigHelp configHelp = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configHelp;
				continue;
			}
			case 106:
			{
				if (obj != null && !(obj is ConfigItems))
				{
					ConfigItems created = new ConfigItems();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigItems current = (ConfigItems)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigItems configItems = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configItems;
				continue;
			}
			case 107:
			{
				if (obj != null && !(obj is ConfigKadaiSystem))
				{
					ConfigKadaiSystem created = new ConfigKadaiSystem();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigKadaiSystem current = (ConfigKadaiSystem)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigKadaiSystem configKadaiSystem = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configKadaiSystem;
				continue;
			}
			case 108:
			{
				if (obj != null && !(obj is ConfigLinks))
				{
					ConfigLinks created = new ConfigLinks();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigLinks current = (ConfigLinks)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigLinks configLinks = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configLinks;
				continue;
			}
			case 109:
			{
				if (obj != null && !(obj is ConfigMatchExperiences))
				{
					ConfigMatchExperiences created = new ConfigMatchExperiences();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigMatchExperiences current = (ConfigMatchExperiences)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigMatchExperiences configMatchExperiences = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configMatchExperiences;
				continue;
			}
			case 110:
			{
				if (obj != null && !(obj is ConfigNavigators))
				{
					ConfigNavigators created = new ConfigNavigators();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigNavigators current = (ConfigNavigators)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigNavigators configNavigators = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configNavigators;
				continue;
			}
			case 111:
			{
				if (obj != null && !(obj is ConfigPlayers))
				{
					ConfigPlayers created = new ConfigPlayers();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigPlayers current = (ConfigPlayers)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigPlayers configPlayers = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configPlayers;
				continue;
			}
			case 112:
			{
				if (obj != null && !(obj is ConfigScenarioFlow))
				{
					ConfigScenarioFlow created = new ConfigScenarioFlow();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigScenarioFlow current = (ConfigScenarioFlow)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigScenarioFlow configScenarioFlow = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configScenarioFlow;
				continue;
			}
			case 113:
			{
				if (obj != null && !(obj is ConfigShops))
				{
					ConfigShops created = new ConfigShops();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigShops current = (ConfigShops)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigShops configShops = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configShops;
				continue;
			}
			case 114:
			{
				if (obj != null && !(obj is ConfigSkill))
				{
					ConfigSkill created = new ConfigSkill();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigSkill current = (ConfigSkill)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigSkill configSkill = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configSkill;
				continue;
			}
			case 115:
			{
				if (obj != null && !(obj is ConfigSound))
				{
					ConfigSound created = new ConfigSound();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigSound current = (ConfigSound)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigSound configSound = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configSound;
				continue;
			}
			case 116:
			{
				if (obj != null && !(obj is ConfigStore))
				{
					ConfigStore created = new ConfigStore();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigStore current = (ConfigStore)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigStore configStore = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configStore;
				continue;
			}
			case 117:
			{
				if (obj != null && !(obj is ConfigTeamStrategy))
				{
					ConfigTeamStrategy created = new ConfigTeamStrategy();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigTeamStrategy current = (ConfigTeamStrategy)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigTeamStrategy configTeamStrategy = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configTeamStrategy;
				continue;
			}
			case 118:
			{
				if (obj != null && !(obj is ConfigTraining))
				{
					ConfigTraining created = new ConfigTraining();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigTraining current = (ConfigTraining)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigTraining configTraining = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configTraining;
				continue;
			}
			case 119:
			{
				if (obj != null && !(obj is ConfigTransfer))
				{
					ConfigTransfer created = new ConfigTransfer();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigTransfer current = (ConfigTransfer)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigTransfer configTransfer = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configTransfer;
				continue;
			}
			case 120:
			{
				// Tag 120 is the highest subtype tag handled. Any higher tag falls through to the
				// skip below.
				if (obj != null && !(obj is ConfigUser))
				{
					ConfigUser created = new ConfigUser();
					ProtoReader.NoteObject(created, reader);
					obj = (ConfigBaseLocalization)ProtoReader.Merge(reader, obj, created);
				}
				ConfigUser current = (ConfigUser)obj;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ConfigUser configUser = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				obj = configUser;
				continue;
			}
			}
			// For an unrecognised tag, an instance is still created before skipping, so a message
			// made only of unknown fields still yields an object.
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new ConfigBaseLocalization(), reader);
			}
			// SkipField discards the payload according to its wire type, so unknown data does not
			// desynchronise the reader.
			reader.SkipField();
		}
		// An empty message, or an empty sub-message with a null obj, produces a plain
		// ConfigBaseLocalization rather than null.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new ConfigBaseLocalization(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Serialises only the ConfigCardTable's own three list fields. The exact-type check makes any
	/// subclass instance throw through ThrowUnexpectedSubtype rather than be written without its
	/// extra data.
	/// </summary>
	private static void Write(ConfigCardTable obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(ConfigCardTable))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigCardTable), obj.GetType());
		}
		// A null list writes nothing. An empty list also writes nothing, so after a round trip a
		// reader cannot tell the two apart.
		if (obj.configCardLevelsPerRarity != null)
		{
			List<ConfigCardLevelsPerRarity> configCardLevelsPerRarity = obj.configCardLevelsPerRarity;
			foreach (ConfigCardLevelsPerRarity item in configCardLevelsPerRarity)
			{
				// Each element gets its own field header, in the unpacked repeated form. For
				// example, two entries produce two field-1 records, each length-delimited
				// (WireType.String).
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				// Overload resolution picks the Write(ConfigCardLevelsPerRarity) method for this
				// element type. The Read at case 1 mirrors it with the typed reader.
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if (obj.configGrowthType != null)
		{
			List<ConfigGrowthType> configGrowthType = obj.configGrowthType;
			foreach (ConfigGrowthType growthType in configGrowthType)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken growthToken = ProtoWriter.StartSubItem(growthType, writer);
				// The cast selects the ConfigBaseObject writer rather than a type-specific one.
				// The reader at case 2 matches this by reading through the ConfigBaseObject reader
				// and casting back.
				Write((ConfigBaseObject)growthType, writer);
				ProtoWriter.EndSubItem(growthToken, writer);
			}
		}
		if (obj.configRarity != null)
		{
			List<ConfigRarity> configRarity = obj.configRarity;
			foreach (ConfigRarity rarity in configRarity)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken rarityToken = ProtoWriter.StartSubItem(rarity, writer);
				// Field 3 follows the same base-writer path as field 2. The write order 1, 2, 3
				// does not matter to the reader, which dispatches on each tag.
				Write((ConfigBaseObject)rarity, writer);
				ProtoWriter.EndSubItem(rarityToken, writer);
			}
		}
	}

	/// <summary>
	/// Fills ConfigCardTable from fields 1 to 3. obj may be null, in which case an instance is
	/// created as soon as any field arrives. When obj is not null, its lists are extended rather
	/// than replaced.
	/// </summary>
	private static ConfigCardTable Read(ConfigCardTable obj, ProtoReader reader)
	{
		int tag;
		while ((tag = reader.ReadFieldHeader()) > 0)
		{
			switch (tag)
			{
			case 1:
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new ConfigCardTable(), reader);
				}
				List<ConfigCardLevelsPerRarity> levels = obj.configCardLevelsPerRarity;
				List<ConfigCardLevelsPerRarity> existing = levels;
				if (levels == null)
				{
					levels = new List<ConfigCardLevelsPerRarity>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Field 1 elements use the typed ConfigCardLevelsPerRarity reader, unlike
					// fields 2 and 3, which go through the ConfigBaseObject reader.
					ConfigCardLevelsPerRarity item = Read((ConfigCardLevelsPerRarity)null, reader);
					ProtoReader.EndSubItem(token, reader);
					levels.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// When the list already existed, elements were added to it in place, so no
				// assignment is needed.
				if (existing != levels)
				{
					obj.configCardLevelsPerRarity = levels;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new ConfigCardTable(), reader);
				}
				List<ConfigGrowthType> growthTypes = obj.configGrowthType;
				List<ConfigGrowthType> existing = growthTypes;
				if (growthTypes == null)
				{
					growthTypes = new List<ConfigGrowthType>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The cast throws InvalidCastException if the base reader yields an object
					// that is not a ConfigGrowthType.
					ConfigGrowthType item = (ConfigGrowthType)Read((ConfigBaseObject)null, reader);
					ProtoReader.EndSubItem(token, reader);
					growthTypes.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (existing != growthTypes)
				{
					obj.configGrowthType = growthTypes;
				}
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new ConfigCardTable(), reader);
				}
				List<ConfigRarity> rarities = obj.configRarity;
				List<ConfigRarity> existing = rarities;
				if (rarities == null)
				{
					rarities = new List<ConfigRarity>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The same cast rule applies here for ConfigRarity elements.
					ConfigRarity item = (ConfigRarity)Read((ConfigBaseObject)null, reader);
					ProtoReader.EndSubItem(token, reader);
					rarities.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (existing != rarities)
				{
					obj.configRarity = rarities;
				}
				continue;
			}
			}
			// Unknown tags still force an instance to exist before the field is skipped.
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new ConfigCardTable(), reader);
			}
			reader.SkipField();
		}
		// With no fields at all, a new ConfigCardTable is returned. Its lists keep whatever values
		// its constructor gives them.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new ConfigCardTable(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the single repeated field 1 of ConfigDefaultUserNames after the same exact-type check
	/// as the ConfigCardTable writer. A null or empty list produces no output.
	/// </summary>
	private static void Write(ConfigDefaultUserNames obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(ConfigDefaultUserNames))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigDefaultUserNames), obj.GetType());
		}
		if (obj.configDefaultUserName != null)
		{
			List<ConfigDefaultUserName> configDefaultUserName = obj.configDefaultUserName;
			foreach (ConfigDefaultUserName userName in configDefaultUserName)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(userName, writer);
				// Elements are written through the ConfigBaseObject writer, matching the cast-back
				// in the reader below.
				Write((ConfigBaseObject)userName, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads repeated field 1 into configDefaultUserName, appending to an existing list when obj
	/// and its list are already present.
	/// </summary>
	private static ConfigDefaultUserNames Read(ConfigDefaultUserNames obj, ProtoReader reader)
	{
		int tag;
		while ((tag = reader.ReadFieldHeader()) > 0)
		{
			switch (tag)
			{
			case 1:
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new ConfigDefaultUserNames(), reader);
				}
				List<ConfigDefaultUserName> userNames = obj.configDefaultUserName;
				List<ConfigDefaultUserName> existing = userNames;
				if (userNames == null)
				{
					userNames = new List<ConfigDefaultUserName>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The ConfigBaseObject reader's result is cast, which throws if the element is
					// a different ConfigBaseObject subtype.
					ConfigDefaultUserName item = (ConfigDefaultUserName)Read((ConfigBaseObject)null, reader);
					ProtoReader.EndSubItem(token, reader);
					userNames.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A newly created list is assigned back to the object only here. An existing list
				// was already extended in place.
				if (existing != userNames)
				{
					obj.configDefaultUserName = userNames;
				}
				continue;
			}
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new ConfigDefaultUserNames(), reader);
			}
			// Any tag other than 1 is skipped, after making sure an instance exists.
			reader.SkipField();
		}
		// An empty sub-message still returns a new ConfigDefaultUserNames instead of null.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new ConfigDefaultUserNames(), reader);
		}
		return obj;
	}
}
