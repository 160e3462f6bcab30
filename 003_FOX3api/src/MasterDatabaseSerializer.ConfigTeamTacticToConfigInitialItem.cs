/*
 * Reads six configuration message types in protocol-buffer form and writes five of them, as static
 * helpers on a protobuf-net TypeModel. Each Write first rejects any runtime type other than the
 * exact declared type. It then emits fields in ascending field-number order, leaving out any field
 * that holds 0, false, null or the enum member sent as wire number 0. Each Read loops over field
 * headers until the reader reports none left, creating and registering its target only when first
 * needed, storing known fields and skipping unknown ones. Enum fields travel as small fixed
 * integers, so Read and Write must map each member to the same number.
 */
using System;
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Fills a ConfigTeamTactic from the reader. Field 1 is advantage and field 7 is tactic, both
    /// ConfigTactic enums; fields 2 to 6 are the defense, dribble, pass, physical and shoot floats;
    /// field 8 is threshold. When a non-null instance is passed in, fields found in the stream
    /// overwrite it and absent fields keep their current values. When null is passed, a new
    /// instance is created on the first header or at the end.
    /// </summary>
    private static ConfigTeamTactic Read(ConfigTeamTactic value, ProtoReader source)
    {
        // One local serves both enum fields, 1 and 7. Each branch assigns it from the wire number
        // before storing it, so a valid number never carries over from the other field.
        ConfigTactic tactic = default(ConfigTactic);
        int field;
        // ReadFieldHeader returns the next field number and 0 when the message has no more fields,
        // which ends the loop. Fields may arrive in any order, and a field number that appears
        // twice ends up with the later value because each arm simply assigns.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The nested inequality tests act as a switch on the field number: each failed test
            // moves one level deeper, so field 8 passes seven tests before it reaches its arm.
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if (field != 8)
                                        {
                                            // Any field number other than 1 to 8 lands here. The
                                            // object is still created so the result is non-null,
                                            // and SkipField consumes the payload according to its
                                            // wire type so the next ReadFieldHeader starts at a
                                            // real header.
                                            if (value == null)
                                            {
                                                // The instance is registered with the reader right
                                                // after construction, before any field is stored
                                                // into it. Every arm repeats this null check because
                                                // any field may be the first one in the stream.
                                                ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                                            }
                                            source.SkipField();
                                        }
                                        else
                                        {
                                            if (value == null)
                                            {
                                                ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                                            }
                                            // Threshold is a plain 32-bit integer. A missing field
                                            // 8 leaves whatever the instance already holds, since
                                            // Write-side code of this kind omits zeros.
                                            int threshold = source.ReadInt32();
                                            value.threshold = threshold;
                                        }
                                    }
                                    else
                                    {
                                        if (value == null)
                                        {
                                            ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                                        }
                                        // The wire number maps to ConfigTactic as 0 POWER, 1
                                        // TECHNIQUE, 2 SPEED, 3 BALANCE. For example, a field 7
                                        // carrying 2 falls through the tests for 0 and 1, matches
                                        // 2, and stores SPEED.
                                        int tacticNumber = source.ReadInt32();
                                        if (tacticNumber != 0)
                                        {
                                            if (tacticNumber != 1)
                                            {
                                                if (tacticNumber != 2)
                                                {
                                                    if (tacticNumber != 3)
                                                    {
                                                        // Any other number, such as 4 or -1, is reported
                                                        // through ThrowEnumException against ConfigTactic
                                                        // instead of being stored as a raw cast.
                                                        source.ThrowEnumException(typeof(ConfigTactic), tacticNumber);
                                                    }
                                                    else
                                                    {
                                                        tactic = ConfigTactic.BALANCE;
                                                    }
                                                }
                                                else
                                                {
                                                    tactic = ConfigTactic.SPEED;
                                                }
                                            }
                                            else
                                            {
                                                tactic = ConfigTactic.TECHNIQUE;
                                            }
                                        }
                                        else
                                        {
                                            tactic = ConfigTactic.POWER;
                                        }
                                        // The enum is stored only after the mapping chain, so a
                                        // valid number always reaches the field as the matching
                                        // named member.
                                        value.tactic = tactic;
                                    }
                                }
                                else
                                {
                                    if (value == null)
                                    {
                                        ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                                    }
                                    // ReadSingle reads a 32-bit float. The five coefficient
                                    // fields, 2 to 6, all use it, and each stores into the field
                                    // that matches its number.
                                    float shootCoefficient = source.ReadSingle();
                                    value.shootCoefficient = shootCoefficient;
                                }
                            }
                            else
                            {
                                if (value == null)
                                {
                                    ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                                }
                                float physicalCoefficient = source.ReadSingle();
                                value.physicalCoefficient = physicalCoefficient;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                            }
                            float passCoefficient = source.ReadSingle();
                            value.passCoefficient = passCoefficient;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                        }
                        float dribbleCoefficient = source.ReadSingle();
                        value.dribbleCoefficient = dribbleCoefficient;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                    }
                    float defenseCoefficient = source.ReadSingle();
                    value.defenseCoefficient = defenseCoefficient;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
                }
                // Field 1 uses the same 0 to 3 mapping as field 7 and reports bad numbers against
                // the same enum type. Any change to the ConfigTactic numbering must be made in
                // both chains.
                int advantageNumber = source.ReadInt32();
                if (advantageNumber != 0)
                {
                    if (advantageNumber != 1)
                    {
                        if (advantageNumber != 2)
                        {
                            if (advantageNumber != 3)
                            {
                                source.ThrowEnumException(typeof(ConfigTactic), advantageNumber);
                            }
                            else
                            {
                                tactic = ConfigTactic.BALANCE;
                            }
                        }
                        else
                        {
                            tactic = ConfigTactic.SPEED;
                        }
                    }
                    else
                    {
                        tactic = ConfigTactic.TECHNIQUE;
                    }
                }
                else
                {
                    tactic = ConfigTactic.POWER;
                }
                // Field 1 stores into advantage, not into tactic, even though it reuses the tactic
                // local.
                value.advantage = tactic;
            }
        }
        // A message with no fields at all, such as a zero-length payload, never enters the loop.
        // This creates and registers a default instance so the caller still gets a non-null
        // result.
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigTeamTactic(), source);
        }
        return value;
    }

    /// <summary>
    /// Writes ConfigTeamItemPlayers as seventeen optional fields. Field 1 is breakLevel, fields 2
    /// to 5 are the four isUniqueKadaiMastered flags, then come membershipId, playerLevel, rarity,
    /// rebirths and skillLevel as fields 6 to 10, the six standardKadaiId values as fields 11 to
    /// 16, and teamId as field 17. Every field uses the varint wire type.
    /// </summary>
    private static void Write(ConfigTeamItemPlayers value, ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance would carry members this method
        // never writes, so ThrowUnexpectedSubtype reports it instead of silently dropping data.
        if (value.GetType() != typeof(ConfigTeamItemPlayers))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigTeamItemPlayers), value.GetType());
        }
        // Zero is not written at all. A breakLevel of 3 is written as tag byte 0x08 (field 1
        // shifted left three bits, wire type 0) followed by the varint 0x03.
        int breakLevel = value.breakLevel;
        if (breakLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(breakLevel, dest);
        }
        // Each flag is written only when true, as the varint 1. A false flag produces no bytes,
        // and Read then leaves that flag as it finds it on the instance.
        bool isUniqueKadaiMastered1 = value.isUniqueKadaiMastered1;
        if (isUniqueKadaiMastered1)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isUniqueKadaiMastered1, dest);
        }
        bool isUniqueKadaiMastered2 = value.isUniqueKadaiMastered2;
        if (isUniqueKadaiMastered2)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isUniqueKadaiMastered2, dest);
        }
        bool isUniqueKadaiMastered3 = value.isUniqueKadaiMastered3;
        if (isUniqueKadaiMastered3)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isUniqueKadaiMastered3, dest);
        }
        bool isUniqueKadaiMastered4 = value.isUniqueKadaiMastered4;
        if (isUniqueKadaiMastered4)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isUniqueKadaiMastered4, dest);
        }
        // A negative membershipId is still written, because only 0 is skipped. Protocol buffers
        // encode a negative int32 varint as ten bytes, so negative values cost far more than small
        // positive ones.
        int membershipId = value.membershipId;
        if (membershipId != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(membershipId, dest);
        }
        int playerLevel = value.playerLevel;
        if (playerLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(playerLevel, dest);
        }
        int rarity = value.rarity;
        if (rarity != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(rarity, dest);
        }
        // Rebirths, like every other integer here, is compared against 0 alone. Any nonzero value,
        // positive or negative, produces a header and a varint.
        int rebirths = value.rebirths;
        if (rebirths != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(rebirths, dest);
        }
        int skillLevel = value.skillLevel;
        if (skillLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(skillLevel, dest);
        }
        // The six standardKadaiId values take consecutive field numbers 11 to 16 in index order.
        // Read must use the same numbers, or the values would be restored into the wrong slots.
        int standardKadaiId1 = value.standardKadaiId1;
        if (standardKadaiId1 != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId1, dest);
        }
        int standardKadaiId2 = value.standardKadaiId2;
        if (standardKadaiId2 != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId2, dest);
        }
        int standardKadaiId3 = value.standardKadaiId3;
        if (standardKadaiId3 != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId3, dest);
        }
        int standardKadaiId4 = value.standardKadaiId4;
        if (standardKadaiId4 != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId4, dest);
        }
        int standardKadaiId5 = value.standardKadaiId5;
        if (standardKadaiId5 != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId5, dest);
        }
        int standardKadaiId6 = value.standardKadaiId6;
        if (standardKadaiId6 != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
            ProtoWriter.WriteInt32(standardKadaiId6, dest);
        }
        // Field numbers above 15 need a two-byte tag. For teamId, field 17 with wire type 0 gives
        // 136, written as the varint bytes 0x88 0x01.
        int teamId = value.teamId;
        if (teamId != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
            ProtoWriter.WriteInt32(teamId, dest);
        }
    }

    /// <summary>
    /// Restores ConfigTeamItemPlayers from the reader using the same field numbers that Write
    /// emits, 1 to 17. It merges into a non-null instance that is passed in, creating and
    /// registering one only when the argument is null.
    /// </summary>
    private static ConfigTeamItemPlayers Read(ConfigTeamItemPlayers value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The chain of seventeen nested tests works as a switch. Field 17 passes sixteen
            // failed tests before reaching its arm, and any number above 17 or below 1 goes to the
            // skip arm.
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if (field != 8)
                                        {
                                            if (field != 9)
                                            {
                                                if (field != 10)
                                                {
                                                    if (field != 11)
                                                    {
                                                        if (field != 12)
                                                        {
                                                            if (field != 13)
                                                            {
                                                                if (field != 14)
                                                                {
                                                                    if (field != 15)
                                                                    {
                                                                        if (field != 16)
                                                                        {
                                                                            if (field != 17)
                                                                            {
                                                                                // An unknown field is skipped by wire type so
                                                                                // decoding can continue. Data written with more
                                                                                // fields than this code knows about still loads, and
                                                                                // the extra fields are dropped.
                                                                                if (value == null)
                                                                                {
                                                                                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                                }
                                                                                source.SkipField();
                                                                            }
                                                                            else
                                                                            {
                                                                                if (value == null)
                                                                                {
                                                                                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                                }
                                                                                // Field 17 restores teamId, matching the two-byte
                                                                                // tag that Write produces for it.
                                                                                int teamId = source.ReadInt32();
                                                                                value.teamId = teamId;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (value == null)
                                                                            {
                                                                                ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                            }
                                                                            // Fields 11 to 16 map back to standardKadaiId1 to
                                                                            // standardKadaiId6 in the same order Write uses.
                                                                            int standardKadaiId6 = source.ReadInt32();
                                                                            value.standardKadaiId6 = standardKadaiId6;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (value == null)
                                                                        {
                                                                            ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                        }
                                                                        int standardKadaiId5 = source.ReadInt32();
                                                                        value.standardKadaiId5 = standardKadaiId5;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (value == null)
                                                                    {
                                                                        ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                    }
                                                                    int standardKadaiId4 = source.ReadInt32();
                                                                    value.standardKadaiId4 = standardKadaiId4;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (value == null)
                                                                {
                                                                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                                }
                                                                int standardKadaiId3 = source.ReadInt32();
                                                                value.standardKadaiId3 = standardKadaiId3;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (value == null)
                                                            {
                                                                ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                            }
                                                            int standardKadaiId2 = source.ReadInt32();
                                                            value.standardKadaiId2 = standardKadaiId2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (value == null)
                                                        {
                                                            ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                        }
                                                        int standardKadaiId1 = source.ReadInt32();
                                                        value.standardKadaiId1 = standardKadaiId1;
                                                    }
                                                }
                                                else
                                                {
                                                    if (value == null)
                                                    {
                                                        ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                    }
                                                    int skillLevel = source.ReadInt32();
                                                    value.skillLevel = skillLevel;
                                                }
                                            }
                                            else
                                            {
                                                if (value == null)
                                                {
                                                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                                }
                                                // Rebirths is field 9, between rarity at 8 and
                                                // skillLevel at 10, which matches the Write order.
                                                int rebirths = source.ReadInt32();
                                                value.rebirths = rebirths;
                                            }
                                        }
                                        else
                                        {
                                            if (value == null)
                                            {
                                                ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                            }
                                            int rarity = source.ReadInt32();
                                            value.rarity = rarity;
                                        }
                                    }
                                    else
                                    {
                                        if (value == null)
                                        {
                                            ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                        }
                                        int playerLevel = source.ReadInt32();
                                        value.playerLevel = playerLevel;
                                    }
                                }
                                else
                                {
                                    if (value == null)
                                    {
                                        ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                    }
                                    // Field 6 restores membershipId. A ten-byte negative varint
                                    // from Write reads back to the same negative int32.
                                    int membershipId = source.ReadInt32();
                                    value.membershipId = membershipId;
                                }
                            }
                            else
                            {
                                if (value == null)
                                {
                                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                                }
                                // Fields 2 to 5 are the four mastered flags. A flag absent from
                                // the stream keeps its current value on the instance, since Write
                                // never sends false.
                                bool isUniqueKadaiMastered4 = source.ReadBoolean();
                                value.isUniqueKadaiMastered4 = isUniqueKadaiMastered4;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                            }
                            bool isUniqueKadaiMastered3 = source.ReadBoolean();
                            value.isUniqueKadaiMastered3 = isUniqueKadaiMastered3;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                        }
                        bool isUniqueKadaiMastered2 = source.ReadBoolean();
                        value.isUniqueKadaiMastered2 = isUniqueKadaiMastered2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                    }
                    bool isUniqueKadaiMastered1 = source.ReadBoolean();
                    value.isUniqueKadaiMastered1 = isUniqueKadaiMastered1;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
                }
                // Field 1 restores breakLevel; for example, the bytes 0x08 0x03 give breakLevel 3.
                int breakLevel = source.ReadInt32();
                value.breakLevel = breakLevel;
            }
        }
        // When the stream holds no fields, this still returns a new registered instance, so a
        // zero-length message yields an object with no fields set from the stream.
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigTeamItemPlayers(), source);
        }
        return value;
    }

    /// <summary>
    /// Writes ConfigPvpStadium. The three enum fields are written as explicit wire numbers rather
    /// than their underlying values. GENERIC_GERMAN_SMALL_176, MATCH and
    /// SUNNY are each 0, the omitted default.
    /// </summary>
    private static void Write(ConfigPvpStadium value, ProtoWriter dest)
    {
        // As with the other writers, only the exact ConfigPvpStadium type is accepted.
        if (value.GetType() != typeof(ConfigPvpStadium))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigPvpStadium), value.GetType());
        }
        // divisionId and leagueId are plain integers in fields 1 and 2, each omitted when 0.
        int divisionId = value.divisionId;
        if (divisionId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(divisionId, dest);
        }
        int leagueId = value.leagueId;
        if (leagueId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(leagueId, dest);
        }
        // The stadium goes out as field 3. The header is written before the mapping chain, so the
        // chain must either write a number or raise an error to keep the output well formed.
        ConfigStadium stadium = value.stadium;
        if (stadium != ConfigStadium.GENERIC_GERMAN_SMALL_176)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ConfigStadium configStadium = stadium;
            if (configStadium != ConfigStadium.GENERIC_GERMAN_SMALL_176)
            {
                if (configStadium != ConfigStadium.GENERIC_SPANISH_SEGUNDAA_MEDIUM_183)
                {
                    // GENERIC_SPANISH_SEGUNDAA_MEDIUM_183 is 1 and GENERIC_BRITISH_LARGE_194 is 2. These numbers must equal
                    // the ones Read maps back.
                    if (configStadium == ConfigStadium.GENERIC_BRITISH_LARGE_194)
                    {
                        ProtoWriter.WriteInt32(2, dest);
                    }
                    else
                    {
                        // Any stadium value outside the three named members, such as an integer
                        // cast to the enum, is reported through ThrowEnumException instead of
                        // being written.
                        ProtoWriter.ThrowEnumException(dest, configStadium);
                    }
                }
                else
                {
                    ProtoWriter.WriteInt32(1, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(0, dest);
            }
        }
        // The environment goes out as field 4, with PRACTICE sent as 1.
        ConfigStadiumEnvironment stadiumEnvironment = value.stadiumEnvironment;
        if (stadiumEnvironment != ConfigStadiumEnvironment.MATCH)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ConfigStadiumEnvironment configStadiumEnvironment = stadiumEnvironment;
            if (configStadiumEnvironment != ConfigStadiumEnvironment.MATCH)
            {
                if (configStadiumEnvironment == ConfigStadiumEnvironment.PRACTICE)
                {
                    ProtoWriter.WriteInt32(1, dest);
                }
                else
                {
                    // Values other than MATCH and PRACTICE are reported instead of written.
                    ProtoWriter.ThrowEnumException(dest, configStadiumEnvironment);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(0, dest);
            }
        }
        // The lighting goes out as field 5, with EVENING sent as 1 and NIGHT as 2. For example,
        // NIGHT writes tag byte 0x28 and then 0x02.
        ConfigStadiumLighting stadiumLighting = value.stadiumLighting;
        if (stadiumLighting != ConfigStadiumLighting.SUNNY)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ConfigStadiumLighting configStadiumLighting = stadiumLighting;
            if (configStadiumLighting != ConfigStadiumLighting.SUNNY)
            {
                if (configStadiumLighting != ConfigStadiumLighting.EVENING)
                {
                    if (configStadiumLighting == ConfigStadiumLighting.NIGHT)
                    {
                        ProtoWriter.WriteInt32(2, dest);
                    }
                    else
                    {
                        // Lighting values outside the three named members are reported instead of
                        // written.
                        ProtoWriter.ThrowEnumException(dest, configStadiumLighting);
                    }
                }
                else
                {
                    ProtoWriter.WriteInt32(1, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(0, dest);
            }
        }
    }

    /// <summary>
    /// Restores ConfigPvpStadium from fields 1 to 5, turning each enum wire number back into its
    /// named member. Any number Write can emit must have a matching arm here, or reading back the
    /// written data fails.
    /// </summary>
    private static ConfigPvpStadium Read(ConfigPvpStadium value, ProtoReader source)
    {
        // Each of the three enum fields has its own local. Each arm assigns its local from the
        // wire number before storing it, so the starting default matters only to the error path.
        ConfigStadium stadium = default(ConfigStadium);
        ConfigStadiumEnvironment stadiumEnvironment = default(ConfigStadiumEnvironment);
        ConfigStadiumLighting stadiumLighting = default(ConfigStadiumLighting);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (value == null)
                                {
                                    ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                                }
                                source.SkipField();
                            }
                            else
                            {
                                if (value == null)
                                {
                                    ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                                }
                                // Lighting numbers map as 0 SUNNY, 1 EVENING, 2 NIGHT. For
                                // example, 1 fails the test for 0, matches 1 and stores EVENING.
                                int lightingNumber = source.ReadInt32();
                                if (lightingNumber != 0)
                                {
                                    if (lightingNumber != 1)
                                    {
                                        if (lightingNumber != 2)
                                        {
                                            // A lighting number such as 3 is reported against
                                            // ConfigStadiumLighting.
                                            source.ThrowEnumException(typeof(ConfigStadiumLighting), lightingNumber);
                                        }
                                        else
                                        {
                                            stadiumLighting = ConfigStadiumLighting.NIGHT;
                                        }
                                    }
                                    else
                                    {
                                        stadiumLighting = ConfigStadiumLighting.EVENING;
                                    }
                                }
                                else
                                {
                                    stadiumLighting = ConfigStadiumLighting.SUNNY;
                                }
                                value.stadiumLighting = stadiumLighting;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                            }
                            // Environment has only two numbers: 0 MATCH and 1 PRACTICE. Anything
                            // else, such as 2, is reported against ConfigStadiumEnvironment.
                            int environmentNumber = source.ReadInt32();
                            if (environmentNumber != 0)
                            {
                                if (environmentNumber != 1)
                                {
                                    source.ThrowEnumException(typeof(ConfigStadiumEnvironment), environmentNumber);
                                }
                                else
                                {
                                    stadiumEnvironment = ConfigStadiumEnvironment.PRACTICE;
                                }
                            }
                            else
                            {
                                stadiumEnvironment = ConfigStadiumEnvironment.MATCH;
                            }
                            value.stadiumEnvironment = stadiumEnvironment;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                        }
                        // Stadium numbers map as 0 GENERIC_GERMAN_SMALL_176, 1
                        // GENERIC_SPANISH_SEGUNDAA_MEDIUM_183 and 2 GENERIC_BRITISH_LARGE_194,
                        // mirroring the numbers Write emits.
                        int stadiumNumber = source.ReadInt32();
                        if (stadiumNumber != 0)
                        {
                            if (stadiumNumber != 1)
                            {
                                if (stadiumNumber != 2)
                                {
                                    // Stadium numbers outside 0 to 2 are reported against
                                    // ConfigStadium.
                                    source.ThrowEnumException(typeof(ConfigStadium), stadiumNumber);
                                }
                                else
                                {
                                    stadium = ConfigStadium.GENERIC_BRITISH_LARGE_194;
                                }
                            }
                            else
                            {
                                stadium = ConfigStadium.GENERIC_SPANISH_SEGUNDAA_MEDIUM_183;
                            }
                        }
                        else
                        {
                            stadium = ConfigStadium.GENERIC_GERMAN_SMALL_176;
                        }
                        value.stadium = stadium;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                    }
                    // Field 2 restores leagueId and field 1 below restores divisionId, matching
                    // the Write order.
                    int leagueId = source.ReadInt32();
                    value.leagueId = leagueId;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
                }
                int divisionId = source.ReadInt32();
                value.divisionId = divisionId;
            }
        }
        // An empty message still yields a registered, non-null ConfigPvpStadium.
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigPvpStadium(), source);
        }
        return value;
    }

    /// <summary>
    /// Writes ConfigGrowthType as three fields: limitBreakable as field 1, name as field 2 and
    /// rebirthable as field 3. Each flag is sent only when true, and the name is left out only when
    /// it is null.
    /// </summary>
    private static void Write(ConfigGrowthType value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ConfigGrowthType))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigGrowthType), value.GetType());
        }
        bool limitBreakable = value.limitBreakable;
        if (limitBreakable)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(limitBreakable, dest);
        }
        // Only null is skipped. An empty name is still written as tag byte 0x12 followed by a
        // length of 0, while "abc" is written as 0x12, the length 0x03 and the three UTF-8 bytes.
        string name = value.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(name, dest);
        }
        bool rebirthable = value.rebirthable;
        if (rebirthable)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(rebirthable, dest);
        }
    }

    /// <summary>
    /// Restores ConfigGrowthType from fields 1 to 3, merging into a passed-in instance or creating
    /// one on demand.
    /// </summary>
    private static ConfigGrowthType Read(ConfigGrowthType value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigGrowthType(), source);
                        }
                        source.SkipField();
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigGrowthType(), source);
                        }
                        bool rebirthable = source.ReadBoolean();
                        value.rebirthable = rebirthable;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigGrowthType(), source);
                    }
                    // The name is stored only when the reader returns a non-null string. Otherwise
                    // the instance keeps the name it already had.
                    string name = source.ReadString();
                    if (name != null)
                    {
                        value.name = name;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigGrowthType(), source);
                }
                // Field 1 restores limitBreakable, and any nonzero varint reads as true.
                bool limitBreakable = source.ReadBoolean();
                value.limitBreakable = limitBreakable;
            }
        }
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigGrowthType(), source);
        }
        return value;
    }

    /// <summary>
    /// Writes ConfigHelpItem as three length-delimited string fields: details as field 1, section
    /// as field 2 and subSection as field 3, each left out when null.
    /// </summary>
    private static void Write(ConfigHelpItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ConfigHelpItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigHelpItem), value.GetType());
        }
        // Strings use wire type String, so each value is prefixed by its UTF-8 byte length rather
        // than written as a varint.
        string details = value.details;
        if (details != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(details, dest);
        }
        string section = value.section;
        if (section != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(section, dest);
        }
        string subSection = value.subSection;
        if (subSection != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(subSection, dest);
        }
    }

    /// <summary>
    /// Restores ConfigHelpItem, mapping field 1 to details, field 2 to section and field 3 to
    /// subSection. Each string is assigned only when non-null, so a merge keeps earlier text unless
    /// the stream supplies new text.
    /// </summary>
    private static ConfigHelpItem Read(ConfigHelpItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigHelpItem(), source);
                        }
                        // Unknown fields, including any with a different wire type, are skipped so
                        // the remaining help fields still decode.
                        source.SkipField();
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoReader.NoteObject(value = new ConfigHelpItem(), source);
                        }
                        string subSection = source.ReadString();
                        if (subSection != null)
                        {
                            value.subSection = subSection;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigHelpItem(), source);
                    }
                    string section = source.ReadString();
                    if (section != null)
                    {
                        value.section = section;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigHelpItem(), source);
                }
                string details = source.ReadString();
                if (details != null)
                {
                    value.details = details;
                }
            }
        }
        // With no fields present, this returns a registered instance whose three strings keep
        // their constructor values.
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigHelpItem(), source);
        }
        return value;
    }

    /// <summary>
    /// Writes ConfigInitialItem as two varint fields: count as field 1 and itemId as field 2, each
    /// omitted when 0.
    /// </summary>
    private static void Write(ConfigInitialItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ConfigInitialItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigInitialItem), value.GetType());
        }
        // For example, a count of 5 and an itemId of 300 encode as 0x08 0x05 and then 0x10 0xAC
        // 0x02, since 300 needs two varint bytes.
        int count = value.count;
        if (count != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(count, dest);
        }
        int itemId = value.itemId;
        if (itemId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
        }
    }

    /// <summary>
    /// Restores ConfigInitialItem by mapping field 1 to count and field 2 to itemId, skipping
    /// anything else.
    /// </summary>
    private static ConfigInitialItem Read(ConfigInitialItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigInitialItem(), source);
                    }
                    source.SkipField();
                }
                else
                {
                    if (value == null)
                    {
                        ProtoReader.NoteObject(value = new ConfigInitialItem(), source);
                    }
                    int itemId = source.ReadInt32();
                    value.itemId = itemId;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoReader.NoteObject(value = new ConfigInitialItem(), source);
                }
                // Count is stored exactly as read; a later field 1 in the same message overwrites
                // it.
                int count = source.ReadInt32();
                value.count = count;
            }
        }
        // A zero-length message returns a new registered ConfigInitialItem instead of null.
        if (value == null)
        {
            ProtoReader.NoteObject(value = new ConfigInitialItem(), source);
        }
        return value;
    }
}
