/*
 * Converts a set of game configuration records to and from the protocol buffer wire format, with
 * one static Read or Write per record type inside the partial MasterDatabaseSerializer type model.
 * Each Write first checks the exact runtime type. It then emits each non-default member as a field
 * header followed by its value, skipping zero numbers, null strings and the zero enum member. Each
 * Read loops over field headers until the reader reports none are left. On the first field it
 * creates the record if the caller passed null and registers it with NoteObject, then assigns
 * known fields and skips unknown ones. Field numbers follow the ordinal sort of member names, and
 * each Read must keep the same numbers and wire types as its Write.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Rebuilds a ConfigExtraJunkPlayers from fields 1 to 5, all varint int32 values, merging into
    /// item when one is passed in. For example, field 3 with value 42 sets playerId to 42 and
    /// leaves the other members as they were. A message with no fields still yields a new instance,
    /// so the result is never null.
    /// </summary>
    private static FOX3api.ConfigExtraJunkPlayers Read(FOX3api.ConfigExtraJunkPlayers item, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, and a result of zero or less ends the
        // loop at the end of the current message. Fields may arrive in any order, and a field that
        // appears twice simply overwrites the earlier value.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The instance is created lazily on the first field seen, whatever its number.
                    // Every case repeats this guard because any field, known or unknown, may be
                    // the first one.
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        // NoteObject registers the freshly created instance with the reader as
                        // soon as it exists, before any member is assigned.
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // level is field 1 because it sorts first among the member names; a zero level
                    // is never sent by a writer that skips zeros, so it arrives only as an absent
                    // field.
                    item.level = source.ReadInt32();
                    break;
                case 2:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.limitBreak = source.ReadInt32();
                    break;
                case 3:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.playerId = source.ReadInt32();
                    break;
                case 4:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.rarity = source.ReadInt32();
                    break;
                case 5:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // skilLevel is field 5, the last known number for this type; anything above 5
                    // falls through to the default branch.
                    item.skilLevel = source.ReadInt32();
                    break;
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigExtraJunkPlayers();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // SkipField consumes the payload according to the header's wire type, so the
                    // next ReadFieldHeader starts at a field boundary. Without it, the loop would
                    // misread the remaining bytes as headers.
                    source.SkipField();
                    break;
            }
        }
        // Reached only when the message had no fields at all and no item was passed in, so callers
        // get an empty instance instead of null.
        if (item == null)
        {
            item = new FOX3api.ConfigExtraJunkPlayers();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes a formation as two optional strings and eleven optional position ids. A position id
    /// of zero is not written, so after a round trip it reads back as whatever the target instance
    /// already holds.
    /// </summary>
    private static void Write(FOX3api.ConfigFormationDefinition obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted, and a subclass instance goes to ThrowUnexpectedSubtype
        // because this method knows only the members of this type. The check runs before any byte
        // is written.
        if (obj.GetType() != typeof(FOX3api.ConfigFormationDefinition))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigFormationDefinition), obj.GetType());
        }
        // Null strings are omitted, but an empty string is not null and is written as a
        // zero-length field, so null and empty stay distinct on the wire.
        string description = obj.description;
        if (description != null)
        {
            // WireType.String marks a length-delimited value. For field 1 the header byte is 0x0A,
            // followed by the UTF-8 byte length and then the bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(description, dest);
        }
        string name = obj.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        // Field numbers follow the ordinal sort of member names. position10Id and position11Id
        // sort before position1Id, so they take 3 and 4, while position1Id through position9Id
        // take 5 through 13.
        int position10Id = obj.position10Id;
        if (position10Id != 0)
        {
            // The Variant wire type encodes the int32 as a varint. An id of 7 takes one byte and
            // 300 takes two, while a negative id takes ten bytes because int32 varints are sign
            // extended.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position10Id, dest);
        }
        int position11Id = obj.position11Id;
        if (position11Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position11Id, dest);
        }
        int position1Id = obj.position1Id;
        if (position1Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position1Id, dest);
        }
        int position2Id = obj.position2Id;
        if (position2Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position2Id, dest);
        }
        int position3Id = obj.position3Id;
        if (position3Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position3Id, dest);
        }
        int position4Id = obj.position4Id;
        if (position4Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position4Id, dest);
        }
        int position5Id = obj.position5Id;
        if (position5Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position5Id, dest);
        }
        int position6Id = obj.position6Id;
        if (position6Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position6Id, dest);
        }
        int position7Id = obj.position7Id;
        if (position7Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position7Id, dest);
        }
        int position8Id = obj.position8Id;
        if (position8Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position8Id, dest);
        }
        int position9Id = obj.position9Id;
        if (position9Id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(position9Id, dest);
        }
    }

    /// <summary>
    /// Reads fields 1 and 2 as strings and fields 3 to 13 as position ids, using the same
    /// name-sorted numbering as the writer. Values are merged into item when one is given.
    /// </summary>
    private static FOX3api.ConfigFormationDefinition Read(FOX3api.ConfigFormationDefinition item, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigFormationDefinition();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        // A null result is not assigned, so description keeps any value item
                        // already had; an empty string is assigned.
                        string description = source.ReadString();
                        if (description != null)
                        {
                            item.description = description;
                        }
                        break;
                    }
                case 2:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigFormationDefinition();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string name = source.ReadString();
                        if (name != null)
                        {
                            item.name = name;
                        }
                        break;
                    }
                // Field 3 maps to position10Id rather than position1Id, matching the writer.
                // Changing either side alone would silently swap the stored ids.
                case 3:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position10Id = source.ReadInt32();
                    break;
                case 4:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position11Id = source.ReadInt32();
                    break;
                case 5:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position1Id = source.ReadInt32();
                    break;
                case 6:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position2Id = source.ReadInt32();
                    break;
                case 7:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position3Id = source.ReadInt32();
                    break;
                case 8:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position4Id = source.ReadInt32();
                    break;
                case 9:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position5Id = source.ReadInt32();
                    break;
                case 10:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position6Id = source.ReadInt32();
                    break;
                case 11:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position7Id = source.ReadInt32();
                    break;
                case 12:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position8Id = source.ReadInt32();
                    break;
                case 13:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.position9Id = source.ReadInt32();
                    break;
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigFormationDefinition();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // Unknown numbers such as 14 are skipped, so data carrying extra fields still
                    // reads into the eleven known positions.
                    source.SkipField();
                    break;
            }
        }
        if (item == null)
        {
            item = new FOX3api.ConfigFormationDefinition();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes up to two length-delimited strings. When both are null the record produces no bytes
    /// at all, and Read turns that back into an empty instance.
    /// </summary>
    private static void Write(FOX3api.ConfigPvpSeason obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(FOX3api.ConfigPvpSeason))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigPvpSeason), obj.GetType());
        }
        string seasonName = obj.seasonName;
        if (seasonName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(seasonName, dest);
        }
        // The value is written as one opaque string, and nothing here parses or checks its
        // content.
        string seasonsIdInCsv = obj.seasonsIdInCsv;
        if (seasonsIdInCsv != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(seasonsIdInCsv, dest);
        }
    }

    /// <summary>
    /// Mirrors the season writer: fields 1 and 2 are read as strings, any other field is skipped,
    /// and a null string leaves the existing member untouched.
    /// </summary>
    private static FOX3api.ConfigPvpSeason Read(FOX3api.ConfigPvpSeason item, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigPvpSeason();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        // seasonName is field 1 because, in ordinal order, its capital N sorts
                        // before the lowercase s of seasonsIdInCsv.
                        string seasonName = source.ReadString();
                        if (seasonName != null)
                        {
                            item.seasonName = seasonName;
                        }
                        break;
                    }
                case 2:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigPvpSeason();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string seasonsIdInCsv = source.ReadString();
                        if (seasonsIdInCsv != null)
                        {
                            item.seasonsIdInCsv = seasonsIdInCsv;
                        }
                        break;
                    }
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigPvpSeason();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (item == null)
        {
            item = new FOX3api.ConfigPvpSeason();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes two varint options, one string and the tutorialKadaiId, so the wire types differ by
    /// field. The Read for this type must pick ReadInt32 or ReadString by the same field numbers.
    /// </summary>
    private static void Write(FOX3api.ConfigTutorialTrainingSteps obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(FOX3api.ConfigTutorialTrainingSteps))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTutorialTrainingSteps), obj.GetType());
        }
        // An option of 0 is not written, so after a round trip 0 cannot be told apart from an
        // option that was never set.
        int bottomTrainingOption = obj.bottomTrainingOption;
        if (bottomTrainingOption != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(bottomTrainingOption, dest);
        }
        int middleTrainingOption = obj.middleTrainingOption;
        if (middleTrainingOption != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(middleTrainingOption, dest);
        }
        // topTrainingOptionCSV is stored as a single string between two int fields. Its field
        // number 3 comes from the name ordering, not from where it sits in the type.
        string topTrainingOptionCSV = obj.topTrainingOptionCSV;
        if (topTrainingOptionCSV != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(topTrainingOptionCSV, dest);
        }
        int tutorialKadaiId = obj.tutorialKadaiId;
        if (tutorialKadaiId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tutorialKadaiId, dest);
        }
    }

    /// <summary>
    /// Fields 1, 2 and 4 are read as int32 and field 3 as a string. Reading a length-delimited
    /// field with ReadInt32 would not match its wire type, so the case numbers must match the
    /// writer exactly.
    /// </summary>
    private static FOX3api.ConfigTutorialTrainingSteps Read(FOX3api.ConfigTutorialTrainingSteps item, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTutorialTrainingSteps();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.bottomTrainingOption = source.ReadInt32();
                    break;
                case 2:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTutorialTrainingSteps();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.middleTrainingOption = source.ReadInt32();
                    break;
                case 3:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTutorialTrainingSteps();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string topTrainingOptionCSV = source.ReadString();
                        if (topTrainingOptionCSV != null)
                        {
                            item.topTrainingOptionCSV = topTrainingOptionCSV;
                        }
                        break;
                    }
                case 4:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTutorialTrainingSteps();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.tutorialKadaiId = source.ReadInt32();
                    break;
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTutorialTrainingSteps();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // Skipping here keeps the loop aligned even when a newer writer adds fields
                    // after number 4.
                    source.SkipField();
                    break;
            }
        }
        if (item == null)
        {
            item = new FOX3api.ConfigTutorialTrainingSteps();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes ConfigTrainingSettings. Zero ints, null strings and TrainingType.TRAINING are all
    /// skipped as defaults.
    /// </summary>
    private static void Write(FOX3api.ConfigTrainingSettings obj, ProtoBuf.ProtoWriter dest)
    {
        // This check runs before any byte is written, so a rejected subtype adds nothing to dest
        // from this call.
        if (obj.GetType() != typeof(FOX3api.ConfigTrainingSettings))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTrainingSettings), obj.GetType());
        }
        string achievementText = obj.achievementText;
        if (achievementText != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(achievementText, dest);
        }
        string boostedAchievementText = obj.boostedAchievementText;
        if (boostedAchievementText != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(boostedAchievementText, dest);
        }
        // expBase and requiredPower are plain varints, and a value of 0 cannot be told apart from
        // an absent field on the wire.
        int expBase = obj.expBase;
        if (expBase != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(expBase, dest);
        }
        int requiredPower = obj.requiredPower;
        if (requiredPower != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(requiredPower, dest);
        }
        // Both probabilities are stored as raw int32 values with no range check here, so any
        // nonzero int, including a negative one, round trips unchanged.
        int reward1Probability = obj.reward1Probability;
        if (reward1Probability != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(reward1Probability, dest);
        }
        int reward2Probability = obj.reward2Probability;
        if (reward2Probability != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(reward2Probability, dest);
        }
        string title = obj.title;
        if (title != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(title, dest);
        }
        FOX3api.TrainingType trainingType = obj.trainingType;
        // TRAINING is the default wire value 0 and is never written. The reader therefore leaves
        // trainingType untouched when the field is absent.
        if (trainingType != FOX3api.TrainingType.TRAINING)
        {
            // The header is written before the mapping switch, so an undefined enum value throws
            // only after the header for field 8 has already been sent to dest.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            // Enum members are mapped to fixed wire numbers instead of casting, so reordering or
            // renumbering the C# enum does not change the data. TRAINING is 0, REST is 1
            // and MATCH is 2.
            switch (trainingType)
            {
                case FOX3api.TrainingType.TRAINING:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case FOX3api.TrainingType.REST:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case FOX3api.TrainingType.MATCH:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    // Reached for a value cast from an int that has no named member, for example
                    // (TrainingType)5. The writer throws instead of emitting an unknown number.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, trainingType);
                    break;
            }
        }
        // weight is field 9 because it sorts after trainingType, which is why the enum sits
        // between title and weight on the wire.
        int weight = obj.weight;
        if (weight != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(weight, dest);
        }
    }

    /// <summary>
    /// Reads the nine fields written by the settings writer. Field 8 is converted back through an
    /// explicit switch, so only wire values 0, 1 and 2 are accepted.
    /// </summary>
    private static FOX3api.ConfigTrainingSettings Read(FOX3api.ConfigTrainingSettings item, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTrainingSettings();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string achievementText = source.ReadString();
                        if (achievementText != null)
                        {
                            item.achievementText = achievementText;
                        }
                        break;
                    }
                case 2:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTrainingSettings();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string boostedAchievementText = source.ReadString();
                        if (boostedAchievementText != null)
                        {
                            item.boostedAchievementText = boostedAchievementText;
                        }
                        break;
                    }
                case 3:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.expBase = source.ReadInt32();
                    break;
                case 4:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.requiredPower = source.ReadInt32();
                    break;
                case 5:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.reward1Probability = source.ReadInt32();
                    break;
                case 6:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.reward2Probability = source.ReadInt32();
                    break;
                case 7:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTrainingSettings();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        string title = source.ReadString();
                        if (title != null)
                        {
                            item.title = title;
                        }
                        break;
                    }
                case 8:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTrainingSettings();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        // Wire value 1 sets REST. A value such as 7 goes to ThrowEnumException
                        // with the enum type and the number, so an unknown enum value ends the
                        // read instead of being stored.
                        int num2 = source.ReadInt32();
                        switch (num2)
                        {
                            case 0:
                                item.trainingType = FOX3api.TrainingType.TRAINING;
                                break;
                            case 1:
                                item.trainingType = FOX3api.TrainingType.REST;
                                break;
                            case 2:
                                item.trainingType = FOX3api.TrainingType.MATCH;
                                break;
                            default:
                                source.ThrowEnumException(typeof(FOX3api.TrainingType), num2);
                                break;
                        }
                        break;
                    }
                case 9:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // weight is read as a plain int32 with no range check, mirroring the writer.
                    item.weight = source.ReadInt32();
                    break;
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTrainingSettings();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    // Skipped fields are consumed and never stored on the instance.
                    source.SkipField();
                    break;
            }
        }
        if (item == null)
        {
            item = new FOX3api.ConfigTrainingSettings();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes divisionId, matchName and numWins as fields 1 to 3. With divisionId 2, a null
    /// matchName and numWins 5, only fields 1 and 3 are emitted, two bytes each.
    /// </summary>
    private static void Write(FOX3api.ConfigTournamentName obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(FOX3api.ConfigTournamentName))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTournamentName), obj.GetType());
        }
        int divisionId = obj.divisionId;
        if (divisionId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(divisionId, dest);
        }
        string matchName = obj.matchName;
        if (matchName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(matchName, dest);
        }
        int numWins = obj.numWins;
        if (numWins != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(numWins, dest);
        }
    }

    /// <summary>
    /// Reverses the tournament writer. For the four bytes 08 02 18 05 it sets divisionId to 2 and
    /// numWins to 5, and leaves matchName as it was.
    /// </summary>
    private static FOX3api.ConfigTournamentName Read(FOX3api.ConfigTournamentName item, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTournamentName();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.divisionId = source.ReadInt32();
                    break;
                case 2:
                    {
                        if (item == null)
                        {
                            item = new FOX3api.ConfigTournamentName();
                            ProtoBuf.ProtoReader.NoteObject(item, source);
                        }
                        // Because a null string is never assigned, matchName keeps a preset value
                        // when field 2 is absent or reads as null.
                        string matchName = source.ReadString();
                        if (matchName != null)
                        {
                            item.matchName = matchName;
                        }
                        break;
                    }
                case 3:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTournamentName();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    item.numWins = source.ReadInt32();
                    break;
                default:
                    if (item == null)
                    {
                        item = new FOX3api.ConfigTournamentName();
                        ProtoBuf.ProtoReader.NoteObject(item, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (item == null)
        {
            item = new FOX3api.ConfigTournamentName();
            ProtoBuf.ProtoReader.NoteObject(item, source);
        }
        return item;
    }

    /// <summary>
    /// Writes a tactic record as two ConfigTactic enums through fixed number mappings, five float
    /// coefficients as 4-byte Fixed32 values, and an int threshold.
    /// </summary>
    private static void Write(FOX3api.ConfigTeamTactic obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(FOX3api.ConfigTeamTactic))
        {
            ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTeamTactic), obj.GetType());
        }
        FOX3api.ConfigTactic advantage = obj.advantage;
        // POWER is wire value 0 and is skipped. TECHNIQUE is 1, SPEED is 2 and BALANCE is 3, and any
        // other value throws.
        if (advantage != FOX3api.ConfigTactic.POWER)
        {
            // As with trainingType, the header goes out before the mapping switch, so an unnamed
            // value throws after the header for field 1 is already written.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (advantage)
            {
                case FOX3api.ConfigTactic.POWER:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case FOX3api.ConfigTactic.TECHNIQUE:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case FOX3api.ConfigTactic.SPEED:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case FOX3api.ConfigTactic.BALANCE:
                    ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, advantage);
                    break;
            }
        }
        // Floats use Fixed32, so each nonzero coefficient costs a one-byte header plus four bytes.
        // For example, 1.5f in field 2 is written as header 0x15 followed by its IEEE 754
        // single-precision bytes.
        float defenseCoefficient = obj.defenseCoefficient;
        // Comparing with 0f treats -0f as zero, so a negative zero is not written, while NaN
        // compares unequal to 0f and is written.
        if (defenseCoefficient != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(defenseCoefficient, dest);
        }
        float dribbleCoefficient = obj.dribbleCoefficient;
        if (dribbleCoefficient != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(dribbleCoefficient, dest);
        }
        float passCoefficient = obj.passCoefficient;
        if (passCoefficient != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(passCoefficient, dest);
        }
        float physicalCoefficient = obj.physicalCoefficient;
        if (physicalCoefficient != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(physicalCoefficient, dest);
        }
        float shootCoefficient = obj.shootCoefficient;
        if (shootCoefficient != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(shootCoefficient, dest);
        }
        // tactic uses the same mapping as advantage, with POWER as zero, but under field 7, and it
        // likewise leaves POWER unwritten.
        FOX3api.ConfigTactic tactic = obj.tactic;
        if (tactic != FOX3api.ConfigTactic.POWER)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            switch (tactic)
            {
                case FOX3api.ConfigTactic.POWER:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case FOX3api.ConfigTactic.TECHNIQUE:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case FOX3api.ConfigTactic.SPEED:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case FOX3api.ConfigTactic.BALANCE:
                    ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, tactic);
                    break;
            }
        }
        // threshold is the last field, number 8, because it sorts after tactic. A negative
        // threshold takes ten varint bytes.
        int threshold = obj.threshold;
        if (threshold != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(threshold, dest);
        }
    }
}
