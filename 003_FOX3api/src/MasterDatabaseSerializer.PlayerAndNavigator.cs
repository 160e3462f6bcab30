/*
 * Encodes ConfigPlayer rows, and encodes and decodes ConfigNavigatorDetail rows, with
 * protobuf-net's ProtoWriter and ProtoReader inside a sealed TypeModel. Each writer first refuses
 * any subtype, then walks the members in ascending field number. It emits a header and a value
 * only for scalar members that differ from zero, false, null or the enum default, and it writes
 * the id list element by element. The navigator reader loops over field headers until the message
 * ends, creating the row on its first field, dispatching each number to its member and skipping
 * numbers it does not know. Enums are written as their int value and read through the Read
 * overload for each enum type.
 */
using ProtoBuf;

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the ConfigPlayer fields that Read(ConfigPlayer) takes, under the same numbers 1 to 79.
    /// Zero, false and null are not written, as in the other writers.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayer value, global::ProtoBuf.ProtoWriter dest)
    {
        // The check compares the exact runtime type, so an instance of a class derived from
        // ConfigPlayer throws here instead of being written with only the base members.
        if (value.GetType() != typeof(global::FOX3api.ConfigPlayer)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayer), value.GetType());
        // A field number and wire type share one varint header, with the number shifted left by
        // three and the type in the low bits. autogenerateGroup = 5 becomes the bytes 08 05, since
        // (1 << 3) | 0 = 8. A zero is not written at all, so a reader keeps whatever the new
        // object was constructed with.
        if (value.autogenerateGroup != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.autogenerateGroup, dest);
        }
        // Only null is skipped. An empty string still produces a header and a zero length, 12 00
        // for this field since (2 << 3) | 2 = 18 = 0x12, and a reader receives it as an empty
        // string, not null.
        if (value.bgPhotoVersion != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.bgPhotoVersion, dest);
        }
        if (value.birthday != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.birthday, dest);
        }
        if (value.bodyTexture != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.bodyTexture, dest);
        }
        if (value.captainSkillId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.captainSkillId, dest);
        }
        if (value.description != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.description, dest);
        }
        // Int members go through WriteInt32 as plain varints. Values under 128 take one byte,
        // while a negative value costs ten bytes, the standard sign extension of protobuf int32.
        if (value.fifaId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.fifaId, dest);
        }
        if (value.growthType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.growthType, dest);
        }
        if (value.hairColor != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.hairColor, dest);
        }
        if (value.hairModel != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.hairModel, dest);
        }
        if (value.hairTexture != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.hairTexture, dest);
        }
        // Booleans are written only when true, as the byte 1 after the header; false leaves the
        // field out, just as zero does for the ints.
        if (value.hasPicture)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value.hasPicture, dest);
        }
        if (value.headModel != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.headModel, dest);
        }
        if (value.headTexture != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.headTexture, dest);
        }
        if (value.height != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.height, dest);
        }
        // From field 16 on, the header no longer fits in one byte: (16 << 3) | 0 = 128 is written
        // as the varint 80 01, so every field from here to 79 pays a two-byte header.
        if (value.initialRating != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.initialRating, dest);
        }
        if (value.isRateUp)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value.isRateUp, dest);
        }
        if (value.isUnique)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value.isUnique, dest);
        }
        if (value.kadaiSkillId1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.kadaiSkillId1, dest);
        }
        if (value.kadaiSkillId2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.kadaiSkillId2, dest);
        }
        if (value.kadaiSkillId3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.kadaiSkillId3, dest);
        }
        if (value.kadaiSkillId4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.kadaiSkillId4, dest);
        }
        if (value.lastYearGameCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.lastYearGameCount, dest);
        }
        if (value.lastYearGoalCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.lastYearGoalCount, dest);
        }
        if (value.leagueId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.leagueId, dest);
        }
        if (value.limited)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value.limited, dest);
        }
        if (value.limitedText != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.limitedText, dest);
        }
        if (value.name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.name, dest);
        }
        if (value.nameShort != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.nameShort, dest);
        }
        // nationalTeam, like hasPicture, isRateUp, isUnique and limited, is a bool whose false is
        // omitted; all five write 1 when true.
        if (value.nationalTeam)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value.nationalTeam, dest);
        }
        if (value.nationalityId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.nationalityId, dest);
        }
        // Enum members are compared with default(T), the enum value whose underlying number is 0,
        // and are cast to int for the varint. The five primary parameters each come as a triple of
        // the enum value, its Init and its Max, in fields 32 to 46.
        if (value.param1 != default(global::FOX3api.ConfigPlayerPrimaryParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.param1, dest);
        }
        if (value.param1Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param1Init, dest);
        }
        if (value.param1Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param1Max, dest);
        }
        if (value.param2 != default(global::FOX3api.ConfigPlayerPrimaryParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.param2, dest);
        }
        if (value.param2Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param2Init, dest);
        }
        if (value.param2Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param2Max, dest);
        }
        if (value.param3 != default(global::FOX3api.ConfigPlayerPrimaryParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.param3, dest);
        }
        if (value.param3Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param3Init, dest);
        }
        if (value.param3Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param3Max, dest);
        }
        if (value.param4 != default(global::FOX3api.ConfigPlayerPrimaryParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.param4, dest);
        }
        if (value.param4Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param4Init, dest);
        }
        if (value.param4Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param4Max, dest);
        }
        if (value.param5 != default(global::FOX3api.ConfigPlayerPrimaryParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.param5, dest);
        }
        if (value.param5Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param5Init, dest);
        }
        if (value.param5Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.param5Max, dest);
        }
        // performanceFoot and playerItemType follow the same rule, so their zero-valued member
        // never appears in the output and a reader has to treat a missing field as that member.
        if (value.performanceFoot != default(global::FOX3api.ConfigPerformanceFoot))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.performanceFoot, dest);
        }
        if (value.photoType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.photoType, dest);
        }
        if (value.photoVersion != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.photoVersion, dest);
        }
        if (value.playerItemType != default(global::FOX3api.ConfigPlayerItemType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.playerItemType, dest);
        }
        if (value.playerJerseyName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(51, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.playerJerseyName, dest);
        }
        // The five position members take fields 52 to 56 in order, and a zero position is omitted.
        // A player with only position1 set writes one of the five.
        if (value.position1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(52, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.position1, dest);
        }
        if (value.position2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(53, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.position2, dest);
        }
        if (value.position3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(54, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.position3, dest);
        }
        if (value.position4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(55, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.position4, dest);
        }
        if (value.position5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(56, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.position5, dest);
        }
        // Dates here are carried as strings and written verbatim; nothing in this method parses or
        // checks their format.
        if (value.releaseDate != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(57, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.releaseDate, dest);
        }
        if (value.releaseVersionId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(58, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.releaseVersionId, dest);
        }
        if (value.selectionId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(59, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.selectionId, dest);
        }
        if (value.shortsStyle != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(60, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.shortsStyle, dest);
        }
        if (value.skillId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(61, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.skillId, dest);
        }
        // The five sub parameters repeat the primary layout in fields 62 to 76: enum, Init, Max,
        // each skipped when zero.
        if (value.subparam1 != default(global::FOX3api.ConfigPlayerSubParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(62, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.subparam1, dest);
        }
        if (value.subparam1Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(63, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam1Init, dest);
        }
        if (value.subparam1Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(64, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam1Max, dest);
        }
        if (value.subparam2 != default(global::FOX3api.ConfigPlayerSubParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(65, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.subparam2, dest);
        }
        if (value.subparam2Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(66, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam2Init, dest);
        }
        if (value.subparam2Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(67, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam2Max, dest);
        }
        if (value.subparam3 != default(global::FOX3api.ConfigPlayerSubParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(68, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.subparam3, dest);
        }
        if (value.subparam3Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(69, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam3Init, dest);
        }
        if (value.subparam3Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(70, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam3Max, dest);
        }
        if (value.subparam4 != default(global::FOX3api.ConfigPlayerSubParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(71, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.subparam4, dest);
        }
        if (value.subparam4Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(72, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam4Init, dest);
        }
        if (value.subparam4Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(73, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam4Max, dest);
        }
        if (value.subparam5 != default(global::FOX3api.ConfigPlayerSubParameter))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(74, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.subparam5, dest);
        }
        if (value.subparam5Init != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(75, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam5Init, dest);
        }
        if (value.subparam5Max != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(76, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.subparam5Max, dest);
        }
        if (value.teamId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(77, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.teamId, dest);
        }
        if (value.teamJerseyNumber != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(78, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.teamJerseyNumber, dest);
        }
        // weight is the last field, 79. Its header (79 << 3) | 0 = 632 is written as F8 04: the
        // low seven bits 0x78 with the continuation bit set, then 632 >> 7 = 4.
        if (value.weight != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(79, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.weight, dest);
        }
    }

    /// <summary>
    /// Writes a ConfigNavigatorDetail row. Fields are numbered in the alphabetical order of the member
    /// names, as in the other rows; conditionIds goes out as one varint per id under field 4.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNavigatorDetail value, global::ProtoBuf.ProtoWriter dest)
    {
        // This is the same exact-type check as in the player writer, so a derived instance throws
        // before any byte is written.
        if (value.GetType() != typeof(global::FOX3api.ConfigNavigatorDetail)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigNavigatorDetail), value.GetType());
        // As in the player writer, strings are skipped only when null. action, comment,
        // conditionIdCsv, image and season all use wire type String.
        if (value.action != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.action, dest);
        }
        if (value.comment != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.comment, dest);
        }
        // conditionIdCsv and conditionIds are each written from whatever they hold; this method
        // neither builds one from the other nor compares them.
        if (value.conditionIdCsv != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.conditionIdCsv, dest);
        }
        // A null list writes nothing and neither does an empty one, so the two look the same in
        // the output.
        if (value.conditionIds != null)
        {
            // Each id gets its own header, unpacked, and zeros are kept because the check is on
            // the list, not the items. The ids [3, 0] become 20 03 20 00, with (4 << 3) | 0 = 32 =
            // 0x20.
            foreach (int id in value.conditionIds)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            }
        }
        // Enum members are left out when equal to default(T), so for data from this writer, the
        // reader's cases 5 to 8 and 13 run only for non-zero members.
        if (value.dspLocation != default(global::FOX3api.ConfigDspLocationType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.dspLocation, dest);
        }
        if (value.effectTarget != default(global::FOX3api.ConfigNaviEffectTarget))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.effectTarget, dest);
        }
        if (value.effectType != default(global::FOX3api.ConfigNaviEffectType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.effectType, dest);
        }
        if (value.forwardTo != default(global::FOX3api.ConfigForwardToType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.forwardTo, dest);
        }
        if (value.image != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.image, dest);
        }
        // occurrence, priority and probability are plain ints with zero omitted. For a zero, a
        // reader gets no field 10, 11 or 12 and keeps the value the row was built with.
        if (value.occurrence != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.occurrence, dest);
        }
        if (value.priority != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.priority, dest);
        }
        if (value.probability != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.probability, dest);
        }
        // screen is the last enum member here, field 13. A row whose strings are null, whose list
        // is null or empty and whose other members are zero or default writes no bytes at all.
        if (value.screen != default(global::FOX3api.ConfigScreenType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value.screen, dest);
        }
        if (value.season != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.season, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigNavigatorDetail row written by the method above. Unknown fields are skipped;
    /// conditionIds accepts the packed and the repeated form.
    /// </summary>
    private static global::FOX3api.ConfigNavigatorDetail Read(global::FOX3api.ConfigNavigatorDetail value, global::ProtoBuf.ProtoReader source)
    {
        // fieldNumber holds the number of the header just read, and the loop ends when
        // ReadFieldHeader returns 0 at the end of this message.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // The row is created only once a field arrives, so a caller that passes an existing
            // row gets the incoming fields merged onto it. A new row is registered with the reader
            // through NoteObject before any member is set.
            if (value == null) { value = new global::FOX3api.ConfigNavigatorDetail(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            switch (fieldNumber)
            {
                // Each string case assigns only a non-null result, so otherwise the member keeps
                // its prior value. If a number appears twice, the later value overwrites the
                // earlier, as in the int cases.
                case 1:
                    string action = source.ReadString();
                    if (action != null) value.action = action;
                    break;
                case 2:
                    string comment = source.ReadString();
                    if (comment != null) value.comment = comment;
                    break;
                case 3:
                    string conditionIdCsv = source.ReadString();
                    if (conditionIdCsv != null) value.conditionIdCsv = conditionIdCsv;
                    break;
                // The list starts from the row's current conditionIds, so ids read here are
                // appended. That covers what a merged row already held and ids from an earlier run
                // of field 4 in the same message.
                case 4:
                    global::System.Collections.Generic.List<int> ids = value.conditionIds ?? new global::System.Collections.Generic.List<int>();
                    // Wire type String means the packed form, one length-delimited block of
                    // varints. For example, 22 02 03 00 is the header (4 << 3) | 2 = 0x22, the
                    // length 2, then the ids 3 and 0.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        // StartSubItem reads the length prefix and limits the reader to that
                        // block, and HasSubValue then reports whether varints remain inside it,
                        // stopping at the block's end.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) ids.Add(source.ReadInt32());
                        // EndSubItem closes the block with the token from StartSubItem and returns
                        // the reader to the outer message.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    else
                    {
                        // This is the unpacked form, as this class's writer emits it. The first id
                        // is read under the header already consumed, then TryReadFieldHeader takes
                        // each directly following header with the same number. So 20 03 20 00
                        // yields [3, 0] in one pass and stops at the first other field.
                        int idsField = source.FieldNumber;
                        do { ids.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(idsField));
                    }
                    // The list is stored back because ids may be the new list created above when
                    // conditionIds was null.
                    value.conditionIds = ids;
                    break;
                case 5:
                    // Enums are decoded by the Read overload for their type; passing default(T)
                    // picks that overload.
                    value.dspLocation = Read(default(global::FOX3api.ConfigDspLocationType), source);
                    break;
                case 6:
                    value.effectTarget = Read(default(global::FOX3api.ConfigNaviEffectTarget), source);
                    break;
                case 7:
                    value.effectType = Read(default(global::FOX3api.ConfigNaviEffectType), source);
                    break;
                case 8:
                    value.forwardTo = Read(default(global::FOX3api.ConfigForwardToType), source);
                    break;
                case 9:
                    string image = source.ReadString();
                    if (image != null) value.image = image;
                    break;
                case 10:
                    // Int cases assign whatever ReadInt32 returns, zero included, so an explicit
                    // zero in the input does overwrite a merged row's value.
                    value.occurrence = source.ReadInt32();
                    break;
                case 11:
                    value.priority = source.ReadInt32();
                    break;
                case 12:
                    value.probability = source.ReadInt32();
                    break;
                case 13:
                    value.screen = Read(default(global::FOX3api.ConfigScreenType), source);
                    break;
                case 14:
                    string season = source.ReadString();
                    // season is the last known field, 14, and any higher number falls to the
                    // default case.
                    if (season != null) value.season = season;
                    break;
                default:
                    // SkipField consumes the value of an unknown field number so that the next
                    // ReadFieldHeader starts at a header; this lets input with extra fields be
                    // read here.
                    source.SkipField();
                    break;
            }
        }
        // An input with no fields never enters the loop body, so a null value would still be null
        // here. This line makes sure a new, empty row is returned and registered instead.
        if (value == null) { value = new global::FOX3api.ConfigNavigatorDetail(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
}
