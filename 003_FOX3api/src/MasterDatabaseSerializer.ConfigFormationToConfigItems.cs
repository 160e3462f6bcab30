/*
 * Converts four configuration containers (ConfigFormation, ConfigGame, ConfigHelp, ConfigItems) to
 * and from protobuf wire format with protobuf-net's ProtoWriter and ProtoReader. Each Write emits
 * every non-null member under a fixed field number as a length-delimited sub-message, and writes a
 * list as one header per element. Each Read loops over field headers until the enclosing message
 * ends. It creates the target object on first use, appends list elements to any list already
 * present, merges single sub-messages into existing instances and skips unknown fields. Element
 * bodies go through overloads that take ConfigBaseObject or the concrete type.
 */
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Serializes a ConfigFormation as fields 1 to 5, in ascending field order; value must be
    /// non-null, since GetType is called on it first.
    /// </summary>
    private static void Write(ConfigFormation value, ProtoWriter writer)
    {
        // Only an exact ConfigFormation passes; a subclass instance is handed to
        // ThrowUnexpectedSubtype with both types, because this method only knows the members
        // declared here.
        if (value.GetType() != typeof(ConfigFormation))
        {
            ThrowUnexpectedSubtype(typeof(ConfigFormation), value.GetType());
        }
        // One token variable is reused by every StartSubItem/EndSubItem pair below; each pair is
        // closed before the next opens, so one slot is enough.
        SubItemToken token;
        // A null list writes nothing, and so does an empty one: no header is emitted. On reading,
        // field 1 is then never seen and the member keeps whatever the constructor set.
        List<ConfigFormationDefinition> definitions = value.configFormationDefinition;
        if (definitions != null)
        {
            // Repeated members are written unpacked, one header per element; a list of three
            // definitions yields three separate field-1 entries.
            foreach (ConfigFormationDefinition item in definitions)
            {
                // Field 1 with the length-delimited wire type encodes as tag byte (1 << 3) | 2 =
                // 10.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem opens a length-prefixed region that EndSubItem closes; the element
                // body must be written between them or the length prefix will not match the bytes.
                token = ProtoWriter.StartSubItem(item, writer);
                // The cast picks the ConfigBaseObject overload, so the element body is written by
                // that shared routine rather than a ConfigFormationDefinition-specific one.
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // A single optional sub-message: written at most once under field 2, and skipped entirely
        // when null.
        ConfigFormationParameters parameters = value.configFormationParameters;
        if (parameters != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            token = ProtoWriter.StartSubItem(parameters, writer);
            // Unlike the list elements, parameters go through their own concrete-type Write
            // overload.
            Write(parameters, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<ConfigPlayerPosition> positions = value.configPlayerPosition;
        if (positions != null)
        {
            foreach (ConfigPlayerPosition item in positions)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigPlayerPositionGroup> groups = value.configPlayerPositionGroup;
        if (groups != null)
        {
            foreach (ConfigPlayerPositionGroup item in groups)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigPlayerPositionSubGroup> subGroups = value.configPlayerPositionSubGroup;
        if (subGroups != null)
        {
            foreach (ConfigPlayerPositionSubGroup item in subGroups)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a ConfigFormation message, filling value if one is passed in (merge) or creating one;
    /// the result is never null.
    /// </summary>
    private static ConfigFormation Read(ConfigFormation value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; fields may arrive in any order.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created lazily on the first header, so a caller-supplied instance is
            // kept and filled in place.
            if (value == null)
            {
                value = new ConfigFormation();
                // The new instance is registered with the reader right after construction, before
                // any of its members are read.
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    List<ConfigFormationDefinition> existing = value.configFormationDefinition;
                    // An existing list is appended to, not replaced, so reading into a populated
                    // object adds elements after the ones already there.
                    List<ConfigFormationDefinition> list = existing ?? new List<ConfigFormationDefinition>();
                    // Captured so the loop below keeps consuming only consecutive headers with
                    // this same field number.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Null is passed so each element is a fresh instance; the result of the
                        // ConfigBaseObject reader is cast back to ConfigFormationDefinition, and a
                        // different runtime type would raise InvalidCastException.
                        ConfigFormationDefinition item = (ConfigFormationDefinition)Read((ConfigBaseObject)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // Only a newly created list needs assigning; an existing list was already
                    // mutated in place.
                    if (list != existing)
                    {
                        value.configFormationDefinition = list;
                    }
                    break;
                }
                case 2:
                {
                    // The current parameters object is passed to Read so that a repeated field 2
                    // merges into it instead of discarding earlier values.
                    ConfigFormationParameters existing = value.configFormationParameters;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ConfigFormationParameters parameters = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // The assignment is guarded by a null check, so a null result leaves the
                    // existing member unchanged.
                    if (parameters != null)
                    {
                        value.configFormationParameters = parameters;
                    }
                    break;
                }
                case 3:
                {
                    List<ConfigPlayerPosition> existing = value.configPlayerPosition;
                    List<ConfigPlayerPosition> list = existing ?? new List<ConfigPlayerPosition>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ConfigPlayerPosition item = (ConfigPlayerPosition)Read((ConfigBaseObject)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        value.configPlayerPosition = list;
                    }
                    break;
                }
                case 4:
                {
                    List<ConfigPlayerPositionGroup> existing = value.configPlayerPositionGroup;
                    List<ConfigPlayerPositionGroup> list = existing ?? new List<ConfigPlayerPositionGroup>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ConfigPlayerPositionGroup item = (ConfigPlayerPositionGroup)Read((ConfigBaseObject)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        value.configPlayerPositionGroup = list;
                    }
                    break;
                }
                case 5:
                {
                    List<ConfigPlayerPositionSubGroup> existing = value.configPlayerPositionSubGroup;
                    List<ConfigPlayerPositionSubGroup> list = existing ?? new List<ConfigPlayerPositionSubGroup>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ConfigPlayerPositionSubGroup item = (ConfigPlayerPositionSubGroup)Read((ConfigBaseObject)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        value.configPlayerPositionSubGroup = list;
                    }
                    break;
                }
                default:
                    // Unknown field numbers are skipped whatever their wire type, so data with
                    // extra fields still reads without error.
                    reader.SkipField();
                    break;
            }
        }
        // An empty message, with no headers at all, still produces a registered,
        // default-constructed ConfigFormation rather than null.
        if (value == null)
        {
            value = new ConfigFormation();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Serializes a ConfigGame: field 1 is a repeated list, fields 2 to 8 are single optional
    /// sub-messages, each omitted when null; value must be non-null.
    /// </summary>
    private static void Write(ConfigGame value, ProtoWriter writer)
    {
        // Exact-type guard, as in the ConfigFormation writer; subclasses are passed to
        // ThrowUnexpectedSubtype.
        if (value.GetType() != typeof(ConfigGame))
        {
            ThrowUnexpectedSubtype(typeof(ConfigGame), value.GetType());
        }
        SubItemToken token;
        List<ConfigBackgroundParams> backgrounds = value.configBackgroundParams;
        if (backgrounds != null)
        {
            foreach (ConfigBackgroundParams item in backgrounds)
            {
                // Each background entry gets its own field-1 header (tag byte 10), just as the
                // other lists do.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ConfigChallengeTickets challengeTickets = value.configChallengeTickets;
        if (challengeTickets != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            token = ProtoWriter.StartSubItem(challengeTickets, writer);
            // Challenge tickets use their concrete Write overload, while fields 3 to 7 below cast
            // to ConfigBaseObject; stamina at field 8 is concrete again.
            Write(challengeTickets, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigClientParams clientParams = value.configClientParams;
        if (clientParams != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            token = ProtoWriter.StartSubItem(clientParams, writer);
            // Routed through the ConfigBaseObject overload, matching the reader below, which casts
            // the base-type result back to ConfigClientParams.
            Write((ConfigBaseObject)clientParams, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigFriends friends = value.configFriends;
        if (friends != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            token = ProtoWriter.StartSubItem(friends, writer);
            Write((ConfigBaseObject)friends, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigMatch match = value.configMatch;
        if (match != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            token = ProtoWriter.StartSubItem(match, writer);
            Write((ConfigBaseObject)match, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigQuests quests = value.configQuests;
        if (quests != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            token = ProtoWriter.StartSubItem(quests, writer);
            Write((ConfigBaseObject)quests, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigScreenTopNotice screenTopNotice = value.configScreenTopNotice;
        if (screenTopNotice != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            token = ProtoWriter.StartSubItem(screenTopNotice, writer);
            Write((ConfigBaseObject)screenTopNotice, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ConfigStamina stamina = value.configStamina;
        if (stamina != null)
        {
            // Field 8 encodes as tag byte (8 << 3) | 2 = 66.
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            token = ProtoWriter.StartSubItem(stamina, writer);
            Write(stamina, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a ConfigGame with the same lazy-create, merge and skip rules as the ConfigFormation
    /// reader, over eight known fields.
    /// </summary>
    private static ConfigGame Read(ConfigGame value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new ConfigGame();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    List<ConfigBackgroundParams> existing = value.configBackgroundParams;
                    List<ConfigBackgroundParams> list = existing ?? new List<ConfigBackgroundParams>();
                    // List field 1 uses the consecutive-run loop; all other fields here are single
                    // sub-messages.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ConfigBackgroundParams item = (ConfigBackgroundParams)Read((ConfigBaseObject)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        value.configBackgroundParams = list;
                    }
                    break;
                }
                case 2:
                {
                    ConfigChallengeTickets existing = value.configChallengeTickets;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The existing tickets object is handed in so its already-read members survive
                    // a second field-2 entry.
                    ConfigChallengeTickets challengeTickets = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (challengeTickets != null)
                    {
                        value.configChallengeTickets = challengeTickets;
                    }
                    break;
                }
                case 3:
                {
                    ConfigClientParams existing = value.configClientParams;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The existing value is upcast for the base reader and the result downcast
                    // again; the null check below keeps the old value if nothing is returned.
                    ConfigClientParams clientParams = (ConfigClientParams)Read((ConfigBaseObject)existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (clientParams != null)
                    {
                        value.configClientParams = clientParams;
                    }
                    break;
                }
                case 4:
                {
                    ConfigFriends existing = value.configFriends;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ConfigFriends friends = (ConfigFriends)Read((ConfigBaseObject)existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (friends != null)
                    {
                        value.configFriends = friends;
                    }
                    break;
                }
                case 5:
                {
                    ConfigMatch existing = value.configMatch;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ConfigMatch match = (ConfigMatch)Read((ConfigBaseObject)existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (match != null)
                    {
                        value.configMatch = match;
                    }
                    break;
                }
                case 6:
                {
                    ConfigQuests existing = value.configQuests;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Same merge pattern for field 6: read into the existing quests object, then
                    // assign only a non-null result.
                    ConfigQuests quests = (ConfigQuests)Read((ConfigBaseObject)existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (quests != null)
                    {
                        value.configQuests = quests;
                    }
                    break;
                }
                case 7:
                {
                    ConfigScreenTopNotice existing = value.configScreenTopNotice;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ConfigScreenTopNotice screenTopNotice = (ConfigScreenTopNotice)Read((ConfigBaseObject)existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (screenTopNotice != null)
                    {
                        value.configScreenTopNotice = screenTopNotice;
                    }
                    break;
                }
                case 8:
                {
                    ConfigStamina existing = value.configStamina;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Stamina is read through its concrete overload, mirroring how it is written.
                    ConfigStamina stamina = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (stamina != null)
                    {
                        value.configStamina = stamina;
                    }
                    break;
                }
                default:
                    // Fields outside 1 to 8 are discarded, not stored.
                    reader.SkipField();
                    break;
            }
        }
        // Guarantees a non-null ConfigGame even for a zero-length message.
        if (value == null)
        {
            value = new ConfigGame();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Serializes a ConfigHelp, whose only member is the repeated help-item list under field 1; a
    /// null or empty list produces an empty message.
    /// </summary>
    private static void Write(ConfigHelp value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(ConfigHelp))
        {
            ThrowUnexpectedSubtype(typeof(ConfigHelp), value.GetType());
        }
        List<ConfigHelpItem> helpItems = value.configHelpItem;
        if (helpItems != null)
        {
            foreach (ConfigHelpItem item in helpItems)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Only one sub-item is ever open at a time, so the token can be local to each loop
                // iteration.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a ConfigHelp; with one known field, an if/else stands in for the switch used by the
    /// larger readers.
    /// </summary>
    private static ConfigHelp Read(ConfigHelp value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Lazy creation and registration, so a passed-in instance is reused and a new one is
            // registered with the reader.
            if (value == null)
            {
                value = new ConfigHelp();
                ProtoReader.NoteObject(value, reader);
            }
            if (field == 1)
            {
                List<ConfigHelpItem> existing = value.configHelpItem;
                // Appends to any list already on value, so a second consecutive run of field 1
                // extends the same list.
                List<ConfigHelpItem> list = existing ?? new List<ConfigHelpItem>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each element starts as null and is built by the ConfigBaseObject reader,
                    // then cast to ConfigHelpItem.
                    ConfigHelpItem item = (ConfigHelpItem)Read((ConfigBaseObject)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                if (list != existing)
                {
                    value.configHelpItem = list;
                }
            }
            else
            {
                // Any field other than 1 is skipped, so data carrying extra fields still reads.
                reader.SkipField();
            }
        }
        // With no headers read, value is still null here, so an empty message yields a fresh
        // registered ConfigHelp.
        if (value == null)
        {
            value = new ConfigHelp();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Serializes a ConfigItems as eleven repeated lists under fields 1 to 11, in that order, each
    /// element as its own length-delimited sub-message; null or empty lists emit nothing.
    /// </summary>
    private static void Write(ConfigItems value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(ConfigItems))
        {
            ThrowUnexpectedSubtype(typeof(ConfigItems), value.GetType());
        }
        // Shared token slot for every list below; each StartSubItem is closed before the next
        // element starts.
        SubItemToken token;
        List<ConfigClubEmblemItem> clubEmblemItems = value.configClubEmblemItem;
        if (clubEmblemItems != null)
        {
            foreach (ConfigClubEmblemItem item in clubEmblemItems)
            {
                // Field 1 tag byte is 10; the headers below follow (n << 3) | 2, so field 2 is 18
                // and field 3 is 26.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigCurrencyItem> currencyItems = value.configCurrencyItem;
        if (currencyItems != null)
        {
            foreach (ConfigCurrencyItem item in currencyItems)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigExpireRecoveryItem> expireRecoveryItems = value.configExpireRecoveryItem;
        if (expireRecoveryItems != null)
        {
            foreach (ConfigExpireRecoveryItem item in expireRecoveryItems)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigGachaTicketExpiration> gachaTicketExpirations = value.configGachaTicketExpiration;
        if (gachaTicketExpirations != null)
        {
            foreach (ConfigGachaTicketExpiration item in gachaTicketExpirations)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                // Gacha ticket expirations are the only list here written through their concrete
                // overload; every other element is cast to ConfigBaseObject.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigGachaTicketItem> gachaTicketItems = value.configGachaTicketItem;
        if (gachaTicketItems != null)
        {
            foreach (ConfigGachaTicketItem item in gachaTicketItems)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                // A list of two gacha ticket items writes two field-5 headers (tag byte 42), each
                // followed by its own length-prefixed body.
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigIncreaseAttributeItem> increaseAttributeItems = value.configIncreaseAttributeItem;
        if (increaseAttributeItems != null)
        {
            foreach (ConfigIncreaseAttributeItem item in increaseAttributeItems)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigLeagueEmblemItem> leagueEmblemItems = value.configLeagueEmblemItem;
        if (leagueEmblemItems != null)
        {
            foreach (ConfigLeagueEmblemItem item in leagueEmblemItems)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigPlayerItem> playerItems = value.configPlayerItem;
        if (playerItems != null)
        {
            foreach (ConfigPlayerItem item in playerItems)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigPointItem> pointItems = value.configPointItem;
        if (pointItems != null)
        {
            foreach (ConfigPointItem item in pointItems)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigPresentBoxExpiration> presentBoxExpirations = value.configPresentBoxExpiration;
        if (presentBoxExpirations != null)
        {
            foreach (ConfigPresentBoxExpiration item in presentBoxExpirations)
            {
                // Field 10 encodes as tag byte (10 << 3) | 2 = 82, still a single byte since it is
                // below 128.
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<ConfigRecoveryItem> recoveryItems = value.configRecoveryItem;
        if (recoveryItems != null)
        {
            foreach (ConfigRecoveryItem item in recoveryItems)
            {
                // Field 11, the last list, encodes as tag byte (11 << 3) | 2 = 90.
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write((ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
