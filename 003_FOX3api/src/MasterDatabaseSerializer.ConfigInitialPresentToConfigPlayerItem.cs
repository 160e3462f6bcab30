/*
 * Converts several configuration records to and from the protobuf wire format by hand, as
 * overloads on a protobuf-net TypeModel. Each Write emits only non-default members under fixed
 * field numbers. Each Read loops over field headers and fills either a passed-in instance or one
 * it creates when the first field arrives. ConfigItem acts as a base type: its Write wraps the
 * concrete subtype's members in a nested, length-prefixed message under numbers 100 to 108, and
 * its Read switches the instance to that subtype before handing the nested message to the
 * subtype's Read. Enum members are translated to explicit wire numbers in both directions.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Runtime.CompilerServices;

#pragma warning disable 1591, 0612, 3021

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Serializes a ConfigInitialPresent as fields 1 to 4. A member equal to its default (0 for the
    /// two integers, null for the two strings) is left out of the stream, so Read leaves the
    /// target's value untouched for it. Example: count 3, itemId 0, presentMessage "a" and
    /// presentTitle null produce only field 1 holding 3 and field 3 holding "a".
    /// </summary>
    private static void Write(ConfigInitialPresent obj, ProtoWriter writer)
    {
        // Only the exact type is accepted, so an instance of a derived class goes to
        // ThrowUnexpectedSubtype rather than being written with just these four members.
        if (obj.GetType() != typeof(ConfigInitialPresent))
        {
            ThrowUnexpectedSubtype(typeof(ConfigInitialPresent), obj.GetType());
        }
        int num;
        // Integers go out as varints through WriteInt32. A negative count still passes the
        // non-zero test and is written, using the long ten-byte varint form.
        if ((num = obj.count) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // itemId follows the same zero-skip rule, so an id of 0 looks the same on the wire as an
        // absent field 2.
        if ((num = obj.itemId) != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        string str;
        // One local is reused for both strings. An empty string is not null, so it is written as a
        // zero-length field, unlike null, which is omitted.
        if ((str = obj.presentMessage) != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        if ((str = obj.presentTitle) != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
    }

    /// <summary>
    /// Rebuilds a ConfigInitialPresent from the current message. obj may be an existing instance to
    /// merge into, or null. A new instance is created at the first field, or after the loop if the
    /// message has no fields, so the result is never null.
    /// </summary>
    private static ConfigInitialPresent Read(ConfigInitialPresent obj, ProtoReader reader)
    {
        // ReadFieldHeader yields a positive field number for each field and 0 when the current
        // message or sub-message ends, which stops the loop.
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        // The instance is built only once something is read, and NoteObject
                        // registers it with the reader before any of its members are filled.
                        if (obj == null)
                        {
                            ConfigInitialPresent configInitialPresent = new ConfigInitialPresent();
                            ProtoReader.NoteObject(configInitialPresent, reader);
                            obj = configInitialPresent;
                        }
                        int num = reader.ReadInt32();
                        obj.count = num;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            ConfigInitialPresent configInitialPresent2 = new ConfigInitialPresent();
                            ProtoReader.NoteObject(configInitialPresent2, reader);
                            obj = configInitialPresent2;
                        }
                        int num = reader.ReadInt32();
                        obj.itemId = num;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            ConfigInitialPresent configInitialPresent3 = new ConfigInitialPresent();
                            ProtoReader.NoteObject(configInitialPresent3, reader);
                            obj = configInitialPresent3;
                        }
                        string text = reader.ReadString();
                        // A null result leaves any existing presentMessage in place rather than
                        // clearing it.
                        if (text != null)
                        {
                            obj.presentMessage = text;
                        }
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            ConfigInitialPresent configInitialPresent4 = new ConfigInitialPresent();
                            ProtoReader.NoteObject(configInitialPresent4, reader);
                            obj = configInitialPresent4;
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.presentTitle = text;
                        }
                        continue;
                    }
            }
            // Any field number other than 1 to 4 lands here. The instance is still created if
            // needed, and then the field's payload is skipped so the loop stays aligned on the
            // next header.
            if (obj == null)
            {
                ConfigInitialPresent configInitialPresent5 = new ConfigInitialPresent();
                ProtoReader.NoteObject(configInitialPresent5, reader);
                obj = configInitialPresent5;
            }
            reader.SkipField();
        }
        // An empty message never enters the loop, so a default instance is created here. A caller
        // that passed a non-null obj gets the same object back unchanged.
        if (obj == null)
        {
            ConfigInitialPresent configInitialPresent6 = new ConfigInitialPresent();
            ProtoReader.NoteObject(configInitialPresent6, reader);
            obj = configInitialPresent6;
        }
        return obj;
    }

    /// <summary>
    /// The field numbers 1 to 7 here are the contract with the Read below: renumbering one side
    /// without the other moves values into the wrong members. Zero is never written, so for example
    /// soccerCoins 0 and a missing field 6 read back identically.
    /// </summary>
    private static void Write(ConfigInitialUser obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(ConfigInitialUser))
        {
            ThrowUnexpectedSubtype(typeof(ConfigInitialUser), obj.GetType());
        }
        int num;
        // Each of the seven members uses the same pattern: assign to the shared local, test
        // against zero, then write a varint header and value.
        if ((num = obj.deckNumber) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.defaultKadaiManagerId) != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.inventorySize) != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.maxChallengeTickets) != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.scout) != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.soccerCoins) != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.training) != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }

    /// <summary>
    /// Mirrors the Write above, mapping field 1 to deckNumber through field 7 to training, each
    /// read with ReadInt32. A passed-in instance is updated in place, and only fields present in
    /// the stream change it. Example: an obj with inventorySize 50 and a stream holding only field
    /// 3 = 80 returns the same object with inventorySize 80 and all other members unchanged.
    /// </summary>
    private static ConfigInitialUser Read(ConfigInitialUser obj, ProtoReader reader)
    {
        // A repeated field number overwrites the earlier value, so the last occurrence in the
        // stream wins.
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser, reader);
                            obj = configInitialUser;
                        }
                        int num = reader.ReadInt32();
                        obj.deckNumber = num;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser2 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser2, reader);
                            obj = configInitialUser2;
                        }
                        int num = reader.ReadInt32();
                        obj.defaultKadaiManagerId = num;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser3 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser3, reader);
                            obj = configInitialUser3;
                        }
                        int num = reader.ReadInt32();
                        obj.inventorySize = num;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser4 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser4, reader);
                            obj = configInitialUser4;
                        }
                        int num = reader.ReadInt32();
                        obj.maxChallengeTickets = num;
                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser5 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser5, reader);
                            obj = configInitialUser5;
                        }
                        int num = reader.ReadInt32();
                        obj.scout = num;
                        continue;
                    }
                case 6:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser6 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser6, reader);
                            obj = configInitialUser6;
                        }
                        int num = reader.ReadInt32();
                        obj.soccerCoins = num;
                        continue;
                    }
                case 7:
                    {
                        if (obj == null)
                        {
                            ConfigInitialUser configInitialUser7 = new ConfigInitialUser();
                            ProtoReader.NoteObject(configInitialUser7, reader);
                            obj = configInitialUser7;
                        }
                        int num = reader.ReadInt32();
                        obj.training = num;
                        continue;
                    }
            }
            // Unknown field numbers are skipped rather than rejected, so streams carrying extra
            // fields still load.
            if (obj == null)
            {
                ConfigInitialUser configInitialUser8 = new ConfigInitialUser();
                ProtoReader.NoteObject(configInitialUser8, reader);
                obj = configInitialUser8;
            }
            reader.SkipField();
        }
        // As in the other Reads, an empty message still yields a fresh instance rather than null.
        if (obj == null)
        {
            ConfigInitialUser configInitialUser9 = new ConfigInitialUser();
            ProtoReader.NoteObject(configInitialUser9, reader);
            obj = configInitialUser9;
        }
        return obj;
    }

    /// <summary>
    /// Writes a ConfigItem that may be an instance of one of nine subtypes. The first matching type
    /// test decides which nested field, 100 to 108, carries the subtype's own members; that
    /// subtype's Write runs inside a length-prefixed sub-message. The base members 1 to 4 then
    /// follow in the outer message. Example: a ConfigPlayerItem with amount 2 becomes field 106
    /// holding the player members, followed by field 1 holding 2.
    /// </summary>
    private static void Write(ConfigItem obj, ProtoWriter writer)
    {
        // The tests stop at the first match. Each nested Write checks for its exact type, so an
        // instance of a class deriving further from one of these types ends up at that Write's
        // ThrowUnexpectedSubtype call.
        if (obj is ConfigClubEmblemItem configClubEmblemItem)
        {
            ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
            // StartSubItem with a null instance opens the nested message. EndSubItem with the
            // returned token closes it and completes its length prefix, so the two must pair
            // around exactly one nested Write.
            SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
            Write(configClubEmblemItem, writer);
            ProtoWriter.EndSubItem(sub, writer);
        }
        else
        {
            ConfigCurrencyItem configCurrencyItem;
            if ((configCurrencyItem = (obj as ConfigCurrencyItem)) != null)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                Write(configCurrencyItem, writer);
                ProtoWriter.EndSubItem(sub, writer);
            }
            else
            {
                ConfigExpireRecoveryItem configExpireRecoveryItem;
                if ((configExpireRecoveryItem = (obj as ConfigExpireRecoveryItem)) != null)
                {
                    ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
                    SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                    Write(configExpireRecoveryItem, writer);
                    ProtoWriter.EndSubItem(sub, writer);
                }
                else
                {
                    ConfigGachaTicketItem configGachaTicketItem;
                    if ((configGachaTicketItem = (obj as ConfigGachaTicketItem)) != null)
                    {
                        ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
                        SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                        Write(configGachaTicketItem, writer);
                        ProtoWriter.EndSubItem(sub, writer);
                    }
                    else
                    {
                        ConfigIncreaseAttributeItem configIncreaseAttributeItem;
                        if ((configIncreaseAttributeItem = (obj as ConfigIncreaseAttributeItem)) != null)
                        {
                            ProtoWriter.WriteFieldHeader(104, WireType.String, writer);
                            SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                            Write(configIncreaseAttributeItem, writer);
                            ProtoWriter.EndSubItem(sub, writer);
                        }
                        else
                        {
                            ConfigLeagueEmblemItem configLeagueEmblemItem;
                            if ((configLeagueEmblemItem = (obj as ConfigLeagueEmblemItem)) != null)
                            {
                                ProtoWriter.WriteFieldHeader(105, WireType.String, writer);
                                SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                                Write(configLeagueEmblemItem, writer);
                                ProtoWriter.EndSubItem(sub, writer);
                            }
                            else
                            {
                                ConfigPlayerItem configPlayerItem;
                                if ((configPlayerItem = (obj as ConfigPlayerItem)) != null)
                                {
                                    ProtoWriter.WriteFieldHeader(106, WireType.String, writer);
                                    SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                                    Write(configPlayerItem, writer);
                                    ProtoWriter.EndSubItem(sub, writer);
                                }
                                else
                                {
                                    ConfigPointItem configPointItem;
                                    if ((configPointItem = (obj as ConfigPointItem)) != null)
                                    {
                                        ProtoWriter.WriteFieldHeader(107, WireType.String, writer);
                                        SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                                        Write(configPointItem, writer);
                                        ProtoWriter.EndSubItem(sub, writer);
                                    }
                                    else
                                    {
                                        ConfigRecoveryItem configRecoveryItem;
                                        if ((configRecoveryItem = (obj as ConfigRecoveryItem)) != null)
                                        {
                                            ProtoWriter.WriteFieldHeader(108, WireType.String, writer);
                                            SubItemToken sub = ProtoWriter.StartSubItem(null, writer);
                                            Write(configRecoveryItem, writer);
                                            ProtoWriter.EndSubItem(sub, writer);
                                        }
                                        else
                                        {
                                            // When none of the nine tests match, only a plain
                                            // ConfigItem passes. Any other derived type goes to
                                            // ThrowUnexpectedSubtype, and a plain ConfigItem gets
                                            // no nested field at all.
                                            if (obj.GetType() != typeof(ConfigItem))
                                            {
                                                ThrowUnexpectedSubtype(typeof(ConfigItem), obj.GetType());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The base members are written for every accepted instance, after any nested subtype
        // field. Null strings are omitted and empty strings are written, as in the other Writes.
        // Read accepts these fields in any order relative to fields 100 to 108.
        int num;
        if ((num = obj.amount) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        string str;
        if ((str = obj.description) != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        if ((str = obj.imageName) != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        if ((str = obj.subdescription) != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
    }

    /// <summary>
    /// Reads a ConfigItem whose concrete type is decided by the stream. Fields 1 to 4 fill the base
    /// members, while a field numbered 100 to 108 selects a subtype, converts the instance to it if
    /// needed, and reads the nested message with that subtype's Read. The returned object can be a
    /// different instance, and a different type, from the obj passed in, so callers must use the
    /// return value.
    /// </summary>
    private static ConfigItem Read(ConfigItem obj, ProtoReader reader)
    {
        // In a subtype case the nested Read consumes the whole sub-message, so this loop resumes
        // with the next outer field.
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                // If no subtype field has been seen yet, a base field creates a plain ConfigItem.
                // A later subtype field then replaces it through Merge, as in case 100.
                case 1:
                    {
                        if (obj == null)
                        {
                            ConfigItem configItem = new ConfigItem();
                            ProtoReader.NoteObject(configItem, reader);
                            obj = configItem;
                        }
                        int num = reader.ReadInt32();
                        obj.amount = num;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            ConfigItem configItem2 = new ConfigItem();
                            ProtoReader.NoteObject(configItem2, reader);
                            obj = configItem2;
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.description = text;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            ConfigItem configItem3 = new ConfigItem();
                            ProtoReader.NoteObject(configItem3, reader);
                            obj = configItem3;
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.imageName = text;
                        }
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            ConfigItem configItem4 = new ConfigItem();
                            ProtoReader.NoteObject(configItem4, reader);
                            obj = configItem4;
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.subdescription = text;
                        }
                        continue;
                    }
                case 100:
                    {
                        // Three situations arise. If obj is null, the cast below passes null and
                        // the nested Read creates the ConfigClubEmblemItem itself. If obj is
                        // already a ConfigClubEmblemItem, it is filled in place. If obj is any
                        // other ConfigItem, a fresh ConfigClubEmblemItem is created here.
                        if (obj != null && !(obj is ConfigClubEmblemItem))
                        {
                            ConfigClubEmblemItem parent = new ConfigClubEmblemItem();
                            ProtoReader.NoteObject(parent, reader);
                            // Merge carries what was already read into the new subtype instance.
                            // So a stream with field 1 amount 5 followed by field 100 still yields
                            // a ConfigClubEmblemItem with amount 5. An obj of a different subtype,
                            // such as a ConfigPointItem from an earlier field 107, is replaced the
                            // same way.
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent);
                        }
                        // After the step above, obj is either null or already a
                        // ConfigClubEmblemItem, so this cast does not fail.
                        ConfigClubEmblemItem obj2 = (ConfigClubEmblemItem)obj;
                        // The nested Read runs between StartSubItem and EndSubItem, so its
                        // ReadFieldHeader loop stops at the end of the sub-message instead of
                        // consuming the outer fields that follow.
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigClubEmblemItem configClubEmblemItem = Read(obj2, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        // Assigning the nested result back matters when obj was null: the instance
                        // created inside the nested Read becomes the one that later base fields
                        // fill.
                        obj = configClubEmblemItem;
                        continue;
                    }
                // Cases 101 to 108 repeat the pattern of case 100 for the other eight subtypes,
                // each under the field number that the Write above uses for it.
                case 101:
                    {
                        if (obj != null && !(obj is ConfigCurrencyItem))
                        {
                            ConfigCurrencyItem parent2 = new ConfigCurrencyItem();
                            ProtoReader.NoteObject(parent2, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent2);
                        }
                        ConfigCurrencyItem obj3 = (ConfigCurrencyItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigCurrencyItem configCurrencyItem = Read(obj3, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configCurrencyItem;
                        continue;
                    }
                case 102:
                    {
                        if (obj != null && !(obj is ConfigExpireRecoveryItem))
                        {
                            ConfigExpireRecoveryItem parent3 = new ConfigExpireRecoveryItem();
                            ProtoReader.NoteObject(parent3, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent3);
                        }
                        ConfigExpireRecoveryItem obj4 = (ConfigExpireRecoveryItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigExpireRecoveryItem configExpireRecoveryItem = Read(obj4, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configExpireRecoveryItem;
                        continue;
                    }
                case 103:
                    {
                        if (obj != null && !(obj is ConfigGachaTicketItem))
                        {
                            ConfigGachaTicketItem parent4 = new ConfigGachaTicketItem();
                            ProtoReader.NoteObject(parent4, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent4);
                        }
                        ConfigGachaTicketItem obj5 = (ConfigGachaTicketItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigGachaTicketItem configGachaTicketItem = Read(obj5, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configGachaTicketItem;
                        continue;
                    }
                case 104:
                    {
                        if (obj != null && !(obj is ConfigIncreaseAttributeItem))
                        {
                            ConfigIncreaseAttributeItem parent5 = new ConfigIncreaseAttributeItem();
                            ProtoReader.NoteObject(parent5, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent5);
                        }
                        ConfigIncreaseAttributeItem obj6 = (ConfigIncreaseAttributeItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigIncreaseAttributeItem configIncreaseAttributeItem = Read(obj6, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configIncreaseAttributeItem;
                        continue;
                    }
                case 105:
                    {
                        if (obj != null && !(obj is ConfigLeagueEmblemItem))
                        {
                            ConfigLeagueEmblemItem parent6 = new ConfigLeagueEmblemItem();
                            ProtoReader.NoteObject(parent6, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent6);
                        }
                        ConfigLeagueEmblemItem obj7 = (ConfigLeagueEmblemItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigLeagueEmblemItem configLeagueEmblemItem = Read(obj7, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configLeagueEmblemItem;
                        continue;
                    }
                case 106:
                    {
                        if (obj != null && !(obj is ConfigPlayerItem))
                        {
                            ConfigPlayerItem parent7 = new ConfigPlayerItem();
                            ProtoReader.NoteObject(parent7, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent7);
                        }
                        ConfigPlayerItem obj8 = (ConfigPlayerItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigPlayerItem configPlayerItem = Read(obj8, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configPlayerItem;
                        continue;
                    }
                case 107:
                    {
                        if (obj != null && !(obj is ConfigPointItem))
                        {
                            ConfigPointItem parent8 = new ConfigPointItem();
                            ProtoReader.NoteObject(parent8, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent8);
                        }
                        ConfigPointItem obj9 = (ConfigPointItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigPointItem configPointItem = Read(obj9, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configPointItem;
                        continue;
                    }
                case 108:
                    {
                        if (obj != null && !(obj is ConfigRecoveryItem))
                        {
                            ConfigRecoveryItem parent9 = new ConfigRecoveryItem();
                            ProtoReader.NoteObject(parent9, reader);
                            obj = (ConfigItem)ProtoReader.Merge(reader, obj, parent9);
                        }
                        ConfigRecoveryItem obj10 = (ConfigRecoveryItem)obj;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        ConfigRecoveryItem configRecoveryItem = Read(obj10, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        obj = configRecoveryItem;
                        continue;
                    }
            }
            // Field numbers outside 1 to 4 and 100 to 108 are skipped. The instance created for
            // them is a plain ConfigItem, which a later subtype field can still convert.
            if (obj == null)
            {
                ConfigItem configItem5 = new ConfigItem();
                ProtoReader.NoteObject(configItem5, reader);
                obj = configItem5;
            }
            reader.SkipField();
        }
        // An empty ConfigItem message yields a plain ConfigItem, never a subtype.
        if (obj == null)
        {
            ConfigItem configItem6 = new ConfigItem();
            ProtoReader.NoteObject(configItem6, reader);
            obj = configItem6;
        }
        return obj;
    }

    /// <summary>
    /// Writes the single member type as field 1. When reached from the ConfigItem Write under field
    /// 104, this output sits inside that sub-message, so field 1 here does not clash with the base
    /// field 1 outside it.
    /// </summary>
    private static void Write(ConfigIncreaseAttributeItem obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(ConfigIncreaseAttributeItem))
        {
            ThrowUnexpectedSubtype(typeof(ConfigIncreaseAttributeItem), obj.GetType());
        }
        ConfigIncreaseAttributeType num;
        // The test compares the enum's underlying value with zero. Whichever member has value zero
        // is never written and reads back as the default that Read starts from, while a non-zero
        // value goes through the switch.
        if ((num = obj.type) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // Maps each enum member to a fixed wire number: EXPAND_DECK is 0 and EXPAND_CARD_INVENTORY is 1. This
            // keeps the stream independent of the enum's declared values. A member outside this
            // switch throws rather than being written.
            switch (num)
            {
                case ConfigIncreaseAttributeType.EXPAND_DECK:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case ConfigIncreaseAttributeType.EXPAND_CARD_INVENTORY:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, num);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads field 1 back into type and skips fields with any other number. The wire number is
    /// translated through a switch that inverts the Write mapping, so the stored value follows the
    /// member names rather than the raw number.
    /// </summary>
    private static ConfigIncreaseAttributeItem Read(ConfigIncreaseAttributeItem obj, ProtoReader reader)
    {
        // The local starts at the enum's zero value and holds the last mapped member across
        // repeated field 1 entries. Only field 1 assigns obj.type, so a message without it leaves
        // an existing type unchanged.
        ConfigIncreaseAttributeType configIncreaseAttributeType = default(ConfigIncreaseAttributeType);
        while (reader.ReadFieldHeader() > 0)
        {
            if (reader.FieldNumber != 1)
            {
                if (obj == null)
                {
                    ConfigIncreaseAttributeItem configIncreaseAttributeItem = new ConfigIncreaseAttributeItem();
                    ProtoReader.NoteObject(configIncreaseAttributeItem, reader);
                    obj = configIncreaseAttributeItem;
                }
                reader.SkipField();
                continue;
            }
            if (obj == null)
            {
                ConfigIncreaseAttributeItem configIncreaseAttributeItem2 = new ConfigIncreaseAttributeItem();
                ProtoReader.NoteObject(configIncreaseAttributeItem2, reader);
                obj = configIncreaseAttributeItem2;
            }
            // Example: wire 1 maps to EXPAND_CARD_INVENTORY and wire 0 to EXPAND_DECK. Any other
            // number, such as 2, goes to ThrowEnumException with the enum type and the raw value.
            int value = reader.ReadInt32();
            switch (value)
            {
                case 0:
                    configIncreaseAttributeType = ConfigIncreaseAttributeType.EXPAND_DECK;
                    break;
                case 1:
                    configIncreaseAttributeType = ConfigIncreaseAttributeType.EXPAND_CARD_INVENTORY;
                    break;
                default:
                    reader.ThrowEnumException(typeof(ConfigIncreaseAttributeType), value);
                    break;
            }
            obj.type = configIncreaseAttributeType;
        }
        // An empty sub-message, which Write produces when type has underlying value zero, still
        // yields a new ConfigIncreaseAttributeItem here.
        if (obj == null)
        {
            ConfigIncreaseAttributeItem configIncreaseAttributeItem3 = new ConfigIncreaseAttributeItem();
            ProtoReader.NoteObject(configIncreaseAttributeItem3, reader);
            obj = configIncreaseAttributeItem3;
        }
        return obj;
    }

    /// <summary>
    /// Same scheme as the attribute item: STAMINA goes to wire 0 and CHALLENGE_TICKETS to wire 1. A type whose
    /// underlying value is zero is skipped entirely.
    /// </summary>
    private static void Write(ConfigRecoveryItem obj, ProtoWriter writer)
    {
        // Exact-type guard as in the other Writes: a class deriving from ConfigRecoveryItem goes
        // to ThrowUnexpectedSubtype before anything is written.
        if (obj.GetType() != typeof(ConfigRecoveryItem))
        {
            ThrowUnexpectedSubtype(typeof(ConfigRecoveryItem), obj.GetType());
        }
        ConfigRecoveryType num;
        if ((num = obj.type) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // An enum value other than STAMINA or CHALLENGE_TICKETS throws here instead of writing an unreadable
            // number.
            switch (num)
            {
                case ConfigRecoveryType.STAMINA:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case ConfigRecoveryType.CHALLENGE_TICKETS:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, num);
                    break;
            }
        }
    }

    /// <summary>
    /// Mirrors the Write mapping: 0 becomes STAMINA and 1 becomes CHALLENGE_TICKETS. Any other number throws.
    /// </summary>
    private static ConfigRecoveryItem Read(ConfigRecoveryItem obj, ProtoReader reader)
    {
        ConfigRecoveryType configRecoveryType = default(ConfigRecoveryType);
        // Only field 1 carries data. Every other field number creates the instance if needed and
        // is skipped, keeping the reader in step with the stream.
        while (reader.ReadFieldHeader() > 0)
        {
            if (reader.FieldNumber != 1)
            {
                if (obj == null)
                {
                    ConfigRecoveryItem configRecoveryItem = new ConfigRecoveryItem();
                    ProtoReader.NoteObject(configRecoveryItem, reader);
                    obj = configRecoveryItem;
                }
                reader.SkipField();
                continue;
            }
            if (obj == null)
            {
                ConfigRecoveryItem configRecoveryItem2 = new ConfigRecoveryItem();
                ProtoReader.NoteObject(configRecoveryItem2, reader);
                obj = configRecoveryItem2;
            }
            // When reached from the ConfigItem Read, this runs inside the field 108 sub-message,
            // so the loop ends where that sub-message ends. The local keeps its value across
            // repeated field 1 entries, so the last one wins.
            int value = reader.ReadInt32();
            switch (value)
            {
                case 0:
                    configRecoveryType = ConfigRecoveryType.STAMINA;
                    break;
                case 1:
                    configRecoveryType = ConfigRecoveryType.CHALLENGE_TICKETS;
                    break;
                default:
                    reader.ThrowEnumException(typeof(ConfigRecoveryType), value);
                    break;
            }
            obj.type = configRecoveryType;
        }
        // When Write skipped a zero-valued type, the sub-message is empty, and this still produces
        // an instance.
        if (obj == null)
        {
            ConfigRecoveryItem configRecoveryItem3 = new ConfigRecoveryItem();
            ProtoReader.NoteObject(configRecoveryItem3, reader);
            obj = configRecoveryItem3;
        }
        return obj;
    }

    /// <summary>
    /// Writes the five integer members as fields 1 to 5, omitting zeros. When reached from the
    /// ConfigItem Write under field 106, these numbers live inside that sub-message and do not
    /// collide with the base fields 1 to 4 outside it. Example: level 10 and rarity 3 with the
    /// other members zero give field 2 = 10 and field 3 = 3.
    /// </summary>
    private static void Write(ConfigPlayerItem obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(ConfigPlayerItem))
        {
            ThrowUnexpectedSubtype(typeof(ConfigPlayerItem), obj.GetType());
        }
        int num;
        // breakLevel 0 and an absent field 1 are indistinguishable on the wire.
        if ((num = obj.breakLevel) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.level) != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.rarity) != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if ((num = obj.skillLevel) != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // Fields are written in ascending number order here, but readers match them by field
        // number rather than by position.
        if ((num = obj.typeId) != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }
}
