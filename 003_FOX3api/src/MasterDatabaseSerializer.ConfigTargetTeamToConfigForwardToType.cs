/*
 * Converts a set of FOX3api enum values to and from the small integers stored in protobuf-net
 * streams, through private static Write and Read overloads keyed by enum type inside this
 * TypeModel subclass. Each Write emits field 1 with varint wire type, then picks a literal number
 * by walking a chain of equality tests. Each Read takes one varint from a reader whose field
 * header has already been consumed, and walks the mirror chain back to a member. A Write and its
 * Read must share one number table, because the numbers are literals in the code rather than the
 * members' underlying values. Any value or number outside a table ends in ThrowEnumException. The
 * overloads share no state, and which one runs depends only on the static type of the first
 * argument.
 */
using UnityEngine;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps a stored number back to ConfigTargetTeam: 0 = SELF, 1 = OPPONENT, anything
    /// else throws. Whatever writes this type has to use these same two numbers.
    /// </summary>
    private static global::FOX3api.ConfigTargetTeam Read(global::FOX3api.ConfigTargetTeam value, global::ProtoBuf.ProtoReader reader)
    {
        // Sets result to the enum's zero value, which is what new gives any enum type. C# definite
        // assignment needs result set on every path to the return, and to the compiler the
        // ThrowEnumException call below is an ordinary void call that might return. Without this
        // initializer the method would not compile. On every path that reaches the return, a
        // branch has overwritten it.
        global::FOX3api.ConfigTargetTeam result = new global::FOX3api.ConfigTargetTeam();
        // Consumes only the varint payload. This method never reads a field header, so the caller
        // must already have read the header for this field, which also sets the wire type that
        // ReadInt32 decodes by.
        int num = reader.ReadInt32();
        // Candidate numbers are tested in ascending order. Holding the comparison in a local first
        // gives the same branch as testing num directly.
        bool flag = num == 0;
        if (flag)
        {
            // SELF is written without the global::FOX3api prefix used everywhere else in this file
            // and resolves through the using FOX3api directive at the top. The other unqualified
            // names in this method resolve the same way, so removing that directive breaks this
            // method.
            result = ConfigTargetTeam.SELF;
        }
        else
        {
            // Reached for any number other than 0, including negative values, since ReadInt32
            // returns a signed int.
            bool flag2 = num == 1;
            if (flag2)
            {
                // A stored 1 becomes OPPONENT after two comparisons, the most this method ever
                // makes.
                result = ConfigTargetTeam.OPPONENT;
            }
            else
            {
                // Any number other than 0 or 1 ends here, for example 2 or -1. The enum type and
                // the offending number are passed to the call. The zero value set at the start is
                // not returned on this path, because the call throws.
                reader.ThrowEnumException(typeof(ConfigTargetTeam), num);
            }
        }
        // Only reached with SELF or OPPONENT, because every other number throws first.
        return result;
    }
    /// <summary>
    /// Writes the member as field 1 with varint wire type, using a fixed literal per member rather
    /// than the enum's own underlying value: PERMANENT = 0, FIXED_PERIOD = 1, DURATION = 2. These numbers must match
    /// the Read below exactly, or stored data comes back as a different member. A new member needs
    /// the next unused number in both methods. Renumbering or reusing a number changes what
    /// existing stored data decodes to.
    /// </summary>
    private static void Write(global::FOX3api.KadaiManagerContractType value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header goes first because WriteInt32 encodes according to the wire type this header
        // announces, and Variant makes the number a plain varint. Every member test runs after the
        // tag is already in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // The enum == operator compares underlying values. If two members ever shared an
        // underlying value, this earlier test would claim both, and the later member's number
        // could never be written.
        bool flag = value == global::FOX3api.KadaiManagerContractType.PERMANENT;
        if (flag)
        {
            // 0 encodes as a single zero byte, so a PERMANENT value costs the header byte plus
            // one.
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // Reached only when value is not PERMANENT. Each else level removes one member from
            // the candidates.
            bool flag2 = value == global::FOX3api.KadaiManagerContractType.FIXED_PERIOD;
            if (flag2)
            {
                // FIXED_PERIOD goes out as 1, which is the number the Read below turns back into
                // FIXED_PERIOD.
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // Last known member of this enum. A member added to the enum but not given a test
                // here falls through to the throw instead of being written.
                bool flag3 = value == global::FOX3api.KadaiManagerContractType.DURATION;
                if (flag3)
                {
                    // 2 is the largest number this table writes, so every stored
                    // KadaiManagerContractType value fits in one byte after the header.
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member other than PERMANENT, FIXED_PERIOD or DURATION. It throws with the
                    // header for field 1 already in the output.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 = PERMANENT, 1 = FIXED_PERIOD, 2 = DURATION. It must change whenever that Write
    /// changes.
    /// </summary>
    private static global::FOX3api.KadaiManagerContractType Read(global::FOX3api.KadaiManagerContractType value, global::ProtoBuf.ProtoReader reader)
    {
        // Starts at the zero value for the same definite-assignment reason as the ConfigTargetTeam
        // Read above. Every successful branch overwrites it.
        global::FOX3api.KadaiManagerContractType result = new global::FOX3api.KadaiManagerContractType();
        // For data written by the Write above, this reads one byte holding 0, 1 or 2. The caller
        // has already consumed the header.
        int num = reader.ReadInt32();
        // Tests run 0, then 1, then 2, so decoding DURATION takes three comparisons and decoding
        // PERMANENT takes one.
        bool flag = num == 0;
        if (flag)
        {
            // 0 maps to PERMANENT, matching the first literal written above.
            result = global::FOX3api.KadaiManagerContractType.PERMANENT;
        }
        else
        {
            // Reached for 1, 2 and every out-of-range number, negatives included.
            bool flag2 = num == 1;
            if (flag2)
            {
                // A stored 1 becomes FIXED_PERIOD after the 0 test fails.
                result = global::FOX3api.KadaiManagerContractType.FIXED_PERIOD;
            }
            else
            {
                // Last accepted number for this enum.
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 maps to DURATION, the last entry in the table.
                    result = global::FOX3api.KadaiManagerContractType.DURATION;
                }
                else
                {
                    // Numbers 3 and above, or below 0, land here. For example, a stored 3 throws
                    // rather than being mapped to any member.
                    reader.ThrowEnumException(typeof(global::FOX3api.KadaiManagerContractType), num);
                }
            }
        }
        // Holds PERMANENT, FIXED_PERIOD or DURATION, whichever branch matched.
        return result;
    }
    /// <summary>
    /// Writes ConfigCostType as field 1: COINS = 0, SCOUT = 1, FIFA = 2,
    /// TRAINING = 3, TICKET = 4, PLAYER = 5. The Read below must map the same
    /// numbers back.
    /// </summary>
    private static void Write(global::FOX3api.ConfigCostType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Field 1 with wire type Variant (0) encodes as the single byte (1 << 3) | 0 = 8. Every
        // number written here is below 128, so the value is one more byte. A stored ConfigCostType
        // therefore always takes two bytes, e.g. PLAYER is 8 then 5.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // Tests follow the stored numbers from 0 upward, so a member's position in this chain is
        // its stored number. COINS comes first and is stored as 0.
        bool flag = value == global::FOX3api.ConfigCostType.COINS;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // Reached when value is not COINS. SCOUT is stored as 1.
            bool flag2 = value == global::FOX3api.ConfigCostType.SCOUT;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // FIFA is stored as 2, after two failed comparisons.
                bool flag3 = value == global::FOX3api.ConfigCostType.FIFA;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // TRAINING is stored as 3, after three failed comparisons.
                    bool flag4 = value == global::FOX3api.ConfigCostType.TRAINING;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        // TICKET is the fifth test and writes 4.
                        bool flag5 = value == global::FOX3api.ConfigCostType.TICKET;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            // Last accepted member. PLAYER is reached after five failed
                            // comparisons and writes 5, the largest number in this table.
                            bool flag6 = value == global::FOX3api.ConfigCostType.PLAYER;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // A value naming none of the six members ends here, for example a
                                // number cast to ConfigCostType that matches no member, since C#
                                // lets an enum hold any value of its underlying type. By this
                                // point the header has been written.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 COINS, 1 SCOUT, 2 FIFA, 3 TRAINING, 4
    /// TICKET, 5 PLAYER. Any other number throws.
    /// </summary>
    private static global::FOX3api.ConfigCostType Read(global::FOX3api.ConfigCostType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start so that result is definitely assigned at the return, even though only
        // the branches below give it a real value.
        global::FOX3api.ConfigCostType result = new global::FOX3api.ConfigCostType();
        // Reads the varint that the Write above produced, one byte from 0 to 5 for valid data.
        int num = reader.ReadInt32();
        // Ascending tests: decoding PLAYER takes six comparisons and decoding COINS takes one.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes COINS, mirroring the first Write test.
            result = global::FOX3api.ConfigCostType.COINS;
        }
        else
        {
            // Reached for 1 through 5 and for every invalid number.
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes SCOUT.
                result = global::FOX3api.ConfigCostType.SCOUT;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes FIFA after the 0 and 1 tests fail.
                    result = global::FOX3api.ConfigCostType.FIFA;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        // 3 becomes TRAINING.
                        result = global::FOX3api.ConfigCostType.TRAINING;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            // A stored 4 reaches this branch after 0 through 3 fail, five
                            // comparisons in all, and becomes TICKET.
                            result = global::FOX3api.ConfigCostType.TICKET;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                // 5 becomes PLAYER, the last entry.
                                result = global::FOX3api.ConfigCostType.PLAYER;
                            }
                            else
                            {
                                // Numbers past 5 or below 0 end here. For example, a stored 6
                                // throws instead of producing a member.
                                reader.ThrowEnumException(typeof(global::FOX3api.ConfigCostType), num);
                            }
                        }
                    }
                }
            }
        }
        // Holds one of the six members, as set by the matching branch.
        return result;
    }
    /// <summary>
    /// Writes KadaiManagerType as field 1: PASS 0, DRIBBLE 1, SHOOT 2,
    /// DEFENSE 3, PHYSICAL 4, COMBINATION 5, POTENTIAL 6, SPECIAL 7, LEGEND 8. This
    /// type has its own number space, separate from KadaiManagerContractType, which also starts at
    /// 0.
    /// </summary>
    private static void Write(global::FOX3api.KadaiManagerType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Every Write in this file uses field 1, so the field number does not identify the enum.
        // PASS here and KadaiManagerContractType.PERMANENT produce the same two bytes. Whoever
        // reads the data must already know which Read overload to call.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // PASS is tested first and written as 0. The test order matches the number order from 0 to
        // 8.
        bool flag = value == global::FOX3api.KadaiManagerType.PASS;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // DRIBBLE is written as 1.
            bool flag2 = value == global::FOX3api.KadaiManagerType.DRIBBLE;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // SHOOT is written as 2.
                bool flag3 = value == global::FOX3api.KadaiManagerType.SHOOT;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // DEFENSE is written as 3, after three failed comparisons.
                    bool flag4 = value == global::FOX3api.KadaiManagerType.DEFENSE;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        // PHYSICAL is written as 4.
                        bool flag5 = value == global::FOX3api.KadaiManagerType.PHYSICAL;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            // COMBINATION is written as 5.
                            bool flag6 = value == global::FOX3api.KadaiManagerType.COMBINATION;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // POTENTIAL is written as 6, the seventh test in the chain.
                                bool flag7 = value == global::FOX3api.KadaiManagerType.POTENTIAL;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    // SPECIAL is written as 7.
                                    bool flag8 = value == global::FOX3api.KadaiManagerType.SPECIAL;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        // Last accepted member. Writing LEGEND takes nine
                                        // comparisons before the value byte is emitted.
                                        bool flag9 = value == global::FOX3api.KadaiManagerType.LEGEND;
                                        if (flag9)
                                        {
                                            // 8 is the largest number here, so each stored
                                            // KadaiManagerType is the header byte plus one value
                                            // byte.
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            // A value that is none of the nine members throws
                                            // here, with the header already in the output.
                                            global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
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
    /// <summary>
    /// Inverse of the Write above, 0 through 8. Each number has to give back the member Write
    /// assigned it, e.g. 8 to LEGEND. Anything else throws.
    /// </summary>
    private static global::FOX3api.KadaiManagerType Read(global::FOX3api.KadaiManagerType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, required for definite assignment because the compiler treats the
        // throwing call as one that may return.
        global::FOX3api.KadaiManagerType result = new global::FOX3api.KadaiManagerType();
        // Reads one varint. Valid data from the Write above holds 0 through 8.
        int num = reader.ReadInt32();
        // Nine ascending tests at most. The deeper a number's branch, the more comparisons it
        // costs.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes PASS.
            result = global::FOX3api.KadaiManagerType.PASS;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes DRIBBLE.
                result = global::FOX3api.KadaiManagerType.DRIBBLE;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes SHOOT.
                    result = global::FOX3api.KadaiManagerType.SHOOT;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        // A stored 3 becomes DEFENSE after four comparisons.
                        result = global::FOX3api.KadaiManagerType.DEFENSE;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            // 4 becomes PHYSICAL.
                            result = global::FOX3api.KadaiManagerType.PHYSICAL;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                // 5 becomes COMBINATION.
                                result = global::FOX3api.KadaiManagerType.COMBINATION;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    // 6 becomes POTENTIAL.
                                    result = global::FOX3api.KadaiManagerType.POTENTIAL;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        // 7 becomes SPECIAL.
                                        result = global::FOX3api.KadaiManagerType.SPECIAL;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            // Last accepted number. It is reached only after eight
                                            // failed tests.
                                            result = global::FOX3api.KadaiManagerType.LEGEND;
                                        }
                                        else
                                        {
                                            // Numbers above 8 or below 0 land here. For example, a
                                            // stored 9 throws.
                                            reader.ThrowEnumException(typeof(global::FOX3api.KadaiManagerType), num);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Holds one of the nine members, as set by the matching branch.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviConditionType as field 1, numbering members 0 through 23 in the order they
    /// are tested, from LVL as 0 to STATIC_VALUE_COMPARE as 23. The Read below mirrors this table.
    /// Every number fits in one varint byte, so each stored value is the header byte plus one.
    /// STATIC_VALUE_COMPARE, for instance, goes out as 23, hexadecimal 0x17, after 24 comparisons.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviConditionType value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header precedes the value because WriteInt32 encodes by the wire type set here. The
        // tag is in the stream before any member test runs.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // LVL is tested first and written as 0.
        bool flag = value == global::FOX3api.ConfigNaviConditionType.LVL;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // CLUB_GRADE is written as 1.
            bool flag2 = value == global::FOX3api.ConfigNaviConditionType.CLUB_GRADE;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // PVP_RANK is written as 2, three tests into the chain.
                bool flag3 = value == global::FOX3api.ConfigNaviConditionType.PVP_RANK;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // NUM_REG_MATCH_TICKET is stored as 3. The stored number is tied to this
                    // member as spelled, and the Read below must map 3 back to the same member.
                    bool flag4 = value == global::FOX3api.ConfigNaviConditionType.NUM_REG_MATCH_TICKET;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        // CLUB_STAMINA is written as 4. CLUB_STAMINA_PERCENT is a separate member
                        // written as 14. The tests are exact equality, so similar names never
                        // share a number.
                        bool flag5 = value == global::FOX3api.ConfigNaviConditionType.CLUB_STAMINA;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            // NUM_DAY_JOIN is written as 5.
                            bool flag6 = value == global::FOX3api.ConfigNaviConditionType.NUM_DAY_JOIN;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // NUM_UNCHECKED_PRESENT is written as 6.
                                bool flag7 = value == global::FOX3api.ConfigNaviConditionType.NUM_UNCHECKED_PRESENT;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    // DIV_STAT is written as 7.
                                    bool flag8 = value == global::FOX3api.ConfigNaviConditionType.DIV_STAT;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        // COACH_CONTACTOR is written as 8.
                                        bool flag9 = value == global::FOX3api.ConfigNaviConditionType.COACH_CONTACTOR;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            // NUM_PLAYER is written as 9. The next test handles
                                            // NUM_PLAYER_CAPACITY separately as 10.
                                            bool flag10 = value == global::FOX3api.ConfigNaviConditionType.NUM_PLAYER;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                bool flag11 = value == global::FOX3api.ConfigNaviConditionType.NUM_PLAYER_CAPACITY;
                                                if (flag11)
                                                {
                                                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                                                }
                                                else
                                                {
                                                    // POTENTIAL_RATING is written as 11.
                                                    bool flag12 = value == global::FOX3api.ConfigNaviConditionType.POTENTIAL_RATING;
                                                    if (flag12)
                                                    {
                                                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                                                    }
                                                    else
                                                    {
                                                        // CLAIM_ITEM_EXPIRATION is written as 12, and
                                                        // USE_ITEM_EXPIRATION follows as 13.
                                                        bool flag13 = value == global::FOX3api.ConfigNaviConditionType.CLAIM_ITEM_EXPIRATION;
                                                        if (flag13)
                                                        {
                                                            global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = value == global::FOX3api.ConfigNaviConditionType.USE_ITEM_EXPIRATION;
                                                            if (flag14)
                                                            {
                                                                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                                                            }
                                                            else
                                                            {
                                                                // CLUB_STAMINA_PERCENT is written as 14, ten numbers
                                                                // after CLUB_STAMINA.
                                                                bool flag15 = value == global::FOX3api.ConfigNaviConditionType.CLUB_STAMINA_PERCENT;
                                                                if (flag15)
                                                                {
                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                                                                }
                                                                else
                                                                {
                                                                    // DAY_OF_WEEK is written as 15. This is the stored
                                                                    // enum number, not a weekday value.
                                                                    bool flag16 = value == global::FOX3api.ConfigNaviConditionType.DAY_OF_WEEK;
                                                                    if (flag16)
                                                                    {
                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                                                                    }
                                                                    else
                                                                    {
                                                                        // MINUTES_OF_DAY is written as 16.
                                                                        bool flag17 = value == global::FOX3api.ConfigNaviConditionType.MINUTES_OF_DAY;
                                                                        if (flag17)
                                                                        {
                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                                                                        }
                                                                        else
                                                                        {
                                                                            // IS_NEW_EVENT is written as 17.
                                                                            bool flag18 = value == global::FOX3api.ConfigNaviConditionType.IS_NEW_EVENT;
                                                                            if (flag18)
                                                                            {
                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                                                                            }
                                                                            else
                                                                            {
                                                                                // DATE is written as 18.
                                                                                bool flag19 = value == global::FOX3api.ConfigNaviConditionType.DATE;
                                                                                if (flag19)
                                                                                {
                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // MATCH_TRANSITION_SECTION is written as 19, and
                                                                                    // TURN_SECTION follows as 20.
                                                                                    bool flag20 = value == global::FOX3api.ConfigNaviConditionType.MATCH_TRANSITION_SECTION;
                                                                                    if (flag20)
                                                                                    {
                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = value == global::FOX3api.ConfigNaviConditionType.TURN_SECTION;
                                                                                        if (flag21)
                                                                                        {
                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // PVP_STAT is written as 21. It and
                                                                                            // PVP_QUALIFICATION at 22 are separate entries.
                                                                                            bool flag22 = value == global::FOX3api.ConfigNaviConditionType.PVP_STAT;
                                                                                            if (flag22)
                                                                                            {
                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = value == global::FOX3api.ConfigNaviConditionType.PVP_QUALIFICATION;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Last accepted member, reached after 23 failed
                                                                                                    // comparisons.
                                                                                                    bool flag24 = value == global::FOX3api.ConfigNaviConditionType.STATIC_VALUE_COMPARE;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // A value that is none of the 24 members throws
                                                                                                        // here, with the header already in the output.
                                                                                                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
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
                    }
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above, 0 through 23. LVL is 0 and STATIC_VALUE_COMPARE is 23. Any
    /// other number throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviConditionType Read(global::FOX3api.ConfigNaviConditionType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, so result is definitely assigned at the return. Every valid number
        // replaces it.
        global::FOX3api.ConfigNaviConditionType result = new global::FOX3api.ConfigNaviConditionType();
        // Reads one varint. Valid data from the Write above holds 0 through 23.
        int num = reader.ReadInt32();
        // Up to 24 ascending tests. Decoding 23 walks the whole chain.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes LVL.
            result = global::FOX3api.ConfigNaviConditionType.LVL;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes CLUB_GRADE.
                result = global::FOX3api.ConfigNaviConditionType.CLUB_GRADE;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes PVP_RANK.
                    result = global::FOX3api.ConfigNaviConditionType.PVP_RANK;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        // 3 becomes NUM_REG_MATCH_TICKET, the member the Write above stores as 3.
                        result = global::FOX3api.ConfigNaviConditionType.NUM_REG_MATCH_TICKET;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            // 4 becomes CLUB_STAMINA, not CLUB_STAMINA_PERCENT, which needs 14.
                            result = global::FOX3api.ConfigNaviConditionType.CLUB_STAMINA;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                // 5 becomes NUM_DAY_JOIN.
                                result = global::FOX3api.ConfigNaviConditionType.NUM_DAY_JOIN;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    // 6 becomes NUM_UNCHECKED_PRESENT.
                                    result = global::FOX3api.ConfigNaviConditionType.NUM_UNCHECKED_PRESENT;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        // 7 becomes DIV_STAT.
                                        result = global::FOX3api.ConfigNaviConditionType.DIV_STAT;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            // 8 becomes COACH_CONTACTOR.
                                            result = global::FOX3api.ConfigNaviConditionType.COACH_CONTACTOR;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                // 9 becomes NUM_PLAYER.
                                                result = global::FOX3api.ConfigNaviConditionType.NUM_PLAYER;
                                            }
                                            else
                                            {
                                                bool flag11 = num == 10;
                                                if (flag11)
                                                {
                                                    // 10 becomes NUM_PLAYER_CAPACITY, eleven comparisons
                                                    // in.
                                                    result = global::FOX3api.ConfigNaviConditionType.NUM_PLAYER_CAPACITY;
                                                }
                                                else
                                                {
                                                    bool flag12 = num == 11;
                                                    if (flag12)
                                                    {
                                                        // 11 becomes POTENTIAL_RATING.
                                                        result = global::FOX3api.ConfigNaviConditionType.POTENTIAL_RATING;
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = num == 12;
                                                        if (flag13)
                                                        {
                                                            // 12 becomes CLAIM_ITEM_EXPIRATION.
                                                            result = global::FOX3api.ConfigNaviConditionType.CLAIM_ITEM_EXPIRATION;
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = num == 13;
                                                            if (flag14)
                                                            {
                                                                // 13 becomes USE_ITEM_EXPIRATION.
                                                                result = global::FOX3api.ConfigNaviConditionType.USE_ITEM_EXPIRATION;
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = num == 14;
                                                                if (flag15)
                                                                {
                                                                    // 14 becomes CLUB_STAMINA_PERCENT.
                                                                    result = global::FOX3api.ConfigNaviConditionType.CLUB_STAMINA_PERCENT;
                                                                }
                                                                else
                                                                {
                                                                    bool flag16 = num == 15;
                                                                    if (flag16)
                                                                    {
                                                                        // 15 becomes DAY_OF_WEEK.
                                                                        result = global::FOX3api.ConfigNaviConditionType.DAY_OF_WEEK;
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = num == 16;
                                                                        if (flag17)
                                                                        {
                                                                            // 16 becomes MINUTES_OF_DAY.
                                                                            result = global::FOX3api.ConfigNaviConditionType.MINUTES_OF_DAY;
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = num == 17;
                                                                            if (flag18)
                                                                            {
                                                                                // 17 becomes IS_NEW_EVENT.
                                                                                result = global::FOX3api.ConfigNaviConditionType.IS_NEW_EVENT;
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = num == 18;
                                                                                if (flag19)
                                                                                {
                                                                                    // 18 becomes DATE.
                                                                                    result = global::FOX3api.ConfigNaviConditionType.DATE;
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = num == 19;
                                                                                    if (flag20)
                                                                                    {
                                                                                        // 19 becomes MATCH_TRANSITION_SECTION.
                                                                                        result = global::FOX3api.ConfigNaviConditionType.MATCH_TRANSITION_SECTION;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = num == 20;
                                                                                        if (flag21)
                                                                                        {
                                                                                            // 20 becomes TURN_SECTION.
                                                                                            result = global::FOX3api.ConfigNaviConditionType.TURN_SECTION;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = num == 21;
                                                                                            if (flag22)
                                                                                            {
                                                                                                // 21 becomes PVP_STAT.
                                                                                                result = global::FOX3api.ConfigNaviConditionType.PVP_STAT;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = num == 22;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    // 22 becomes PVP_QUALIFICATION.
                                                                                                    result = global::FOX3api.ConfigNaviConditionType.PVP_QUALIFICATION;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = num == 23;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        // 23 becomes STATIC_VALUE_COMPARE after 24
                                                                                                        // comparisons.
                                                                                                        result = global::FOX3api.ConfigNaviConditionType.STATIC_VALUE_COMPARE;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Numbers above 23 or below 0 end here. For example,
                                                                                                        // a stored 24 throws.
                                                                                                        reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviConditionType), num);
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
                    }
                }
            }
        }
        // Holds one of the 24 members, whichever branch matched.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviOperatorType as field 1: LESS_THAN 0, GREATER_THAN 1, LESS_EQUAL 2, GREATER_EQUAL 3,
    /// NOT_EQUAL 4, EQUAL 5, BETWEEN 6, IN 7, EVEN 8, ODD 9. EVEN and ODD are separate
    /// members with separate numbers, and the Read below must keep them apart.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviOperatorType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Field 1 with Variant, the same header every Write in this file emits. The two bytes
        // alone do not say which enum was stored.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // LESS_THAN is tested first and written as 0. Test order equals number order.
        bool flag = value == global::FOX3api.ConfigNaviOperatorType.LESS_THAN;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // GREATER_THAN is written as 1.
            bool flag2 = value == global::FOX3api.ConfigNaviOperatorType.GREATER_THAN;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // LESS_EQUAL is written as 2.
                bool flag3 = value == global::FOX3api.ConfigNaviOperatorType.LESS_EQUAL;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // GREATER_EQUAL is written as 3.
                    bool flag4 = value == global::FOX3api.ConfigNaviOperatorType.GREATER_EQUAL;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        // NOT_EQUAL is written as 4, one below EQUAL, which is written as 5. The
                        // numbers follow test order, not any pairing of opposites.
                        bool flag5 = value == global::FOX3api.ConfigNaviOperatorType.NOT_EQUAL;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            // EQUAL is written as 5, the sixth test.
                            bool flag6 = value == global::FOX3api.ConfigNaviOperatorType.EQUAL;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // BETWEEN is written as 6.
                                bool flag7 = value == global::FOX3api.ConfigNaviOperatorType.BETWEEN;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    // IN is written as 7.
                                    bool flag8 = value == global::FOX3api.ConfigNaviOperatorType.IN;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        // EVEN here is a member of ConfigNaviOperatorType, stored
                                        // as 8. It is not a null reference, and the test is an
                                        // ordinary enum comparison.
                                        bool flag9 = value == global::FOX3api.ConfigNaviOperatorType.EVEN;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            // Last accepted member. ODD is written as 9 after nine
                                            // failed comparisons.
                                            bool flag10 = value == global::FOX3api.ConfigNaviOperatorType.ODD;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                // A value that is none of the ten members throws
                                                // here, with the header already written.
                                                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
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
    }
    /// <summary>
    /// Inverse of the Write above: 0 LESS_THAN, 1 GREATER_THAN, 2 LESS_EQUAL, 3 GREATER_EQUAL, 4
    /// NOT_EQUAL, 5 EQUAL, 6 BETWEEN, 7 IN, 8 EVEN, 9 ODD. Any other number throws. The enum type
    /// of the first parameter is what sets this overload apart from the other Reads, because C#
    /// cannot overload on return type alone.
    /// </summary>
    private static global::FOX3api.ConfigNaviOperatorType Read(global::FOX3api.ConfigNaviOperatorType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, needed for definite assignment at the return.
        global::FOX3api.ConfigNaviOperatorType result = new global::FOX3api.ConfigNaviOperatorType();
        // Reads one varint. Valid data holds 0 through 9.
        int num = reader.ReadInt32();
        // Ascending tests. A stored 9 takes ten comparisons.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes LESS_THAN.
            result = global::FOX3api.ConfigNaviOperatorType.LESS_THAN;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes GREATER_THAN.
                result = global::FOX3api.ConfigNaviOperatorType.GREATER_THAN;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes LESS_EQUAL.
                    result = global::FOX3api.ConfigNaviOperatorType.LESS_EQUAL;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        // 3 becomes GREATER_EQUAL.
                        result = global::FOX3api.ConfigNaviOperatorType.GREATER_EQUAL;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            // 4 becomes NOT_EQUAL.
                            result = global::FOX3api.ConfigNaviOperatorType.NOT_EQUAL;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                // 5 becomes EQUAL, after five failed comparisons.
                                result = global::FOX3api.ConfigNaviOperatorType.EQUAL;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    // 6 becomes BETWEEN.
                                    result = global::FOX3api.ConfigNaviOperatorType.BETWEEN;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        // 7 becomes IN.
                                        result = global::FOX3api.ConfigNaviOperatorType.IN;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            // 8 becomes EVEN, kept apart from ODD by its own
                                            // number.
                                            result = global::FOX3api.ConfigNaviOperatorType.EVEN;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                // 9 becomes ODD, the last entry.
                                                result = global::FOX3api.ConfigNaviOperatorType.ODD;
                                            }
                                            else
                                            {
                                                // Numbers above 9 or below 0 land here. For example,
                                                // a stored 10 throws.
                                                reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviOperatorType), num);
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
        // Holds one of the ten members, as set by the matching branch.
        return result;
    }
    /// <summary>
    /// Writes ConfigDspLocationType as field 1: STANDARD 0, DIALOG 1, OVERLAY 2. The Read
    /// below must use the same three numbers.
    /// </summary>
    private static void Write(global::FOX3api.ConfigDspLocationType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes the shared field-1 varint header before any member test.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // STANDARD is tested first and written as 0.
        bool flag = value == global::FOX3api.ConfigDspLocationType.STANDARD;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // DIALOG is written as 1.
            bool flag2 = value == global::FOX3api.ConfigDspLocationType.DIALOG;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // OVERLAY is written as 2, the largest number in this table.
                bool flag3 = value == global::FOX3api.ConfigDspLocationType.OVERLAY;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // A value that is not STANDARD, DIALOG or OVERLAY throws, with the header
                    // already emitted.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 STANDARD, 1 DIALOG, 2 OVERLAY. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigDspLocationType Read(global::FOX3api.ConfigDspLocationType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, so result is definitely assigned at the return.
        global::FOX3api.ConfigDspLocationType result = new global::FOX3api.ConfigDspLocationType();
        // Reads one varint. Valid data holds 0, 1 or 2.
        int num = reader.ReadInt32();
        // Three ascending tests at most.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes STANDARD.
            result = global::FOX3api.ConfigDspLocationType.STANDARD;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes DIALOG.
                result = global::FOX3api.ConfigDspLocationType.DIALOG;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes OVERLAY.
                    result = global::FOX3api.ConfigDspLocationType.OVERLAY;
                }
                else
                {
                    // For example, a stored 3 or -1 throws here.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigDspLocationType), num);
                }
            }
        }
        // Only reached with STANDARD, DIALOG or OVERLAY.
        return result;
    }
    /// <summary>
    /// Numbers are per enum, not shared. ConfigNaviEffectTarget.SUBS_BUTTON is stored as 2, while
    /// ConfigTargetTeam.SELF is stored as 0. Code that reads or writes one of these must never use
    /// the other type's method.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviEffectTarget value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header goes out first, so a failing value still leaves the tag in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // NONE is tested first and stored as 0.
        bool flag = value == global::FOX3api.ConfigNaviEffectTarget.NONE;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // GAUGE is written as 1, after the NONE test fails.
            bool flag2 = value == global::FOX3api.ConfigNaviEffectTarget.GAUGE;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // SUBS_BUTTON is the last accepted member, written after two failed comparisons.
                bool flag3 = value == global::FOX3api.ConfigNaviEffectTarget.SUBS_BUTTON;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member other than NONE, GAUGE or SUBS_BUTTON. The header is
                    // already written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 NONE, 1 GAUGE, 2 SUBS_BUTTON. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviEffectTarget Read(global::FOX3api.ConfigNaviEffectTarget value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start for definite assignment. Each valid number overwrites it.
        global::FOX3api.ConfigNaviEffectTarget result = new global::FOX3api.ConfigNaviEffectTarget();
        // Reads one varint. Valid data holds 0, 1 or 2.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes this enum's NONE, which is distinct from the NONE members of
            // ConfigNaviEffectType and ConfigForwardToType even though all three are stored as 0.
            result = global::FOX3api.ConfigNaviEffectTarget.NONE;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes GAUGE.
                result = global::FOX3api.ConfigNaviEffectTarget.GAUGE;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes SUBS_BUTTON.
                    result = global::FOX3api.ConfigNaviEffectTarget.SUBS_BUTTON;
                }
                else
                {
                    // Numbers outside 0 to 2 throw, for example 3.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviEffectTarget), num);
                }
            }
        }
        // Only reached with NONE, GAUGE or SUBS_BUTTON.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviEffectType as field 1: NONE 0, ARROW 1, BOX 2. The Read below must map
    /// the same numbers back.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviEffectType value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header precedes the value for the same wire-type reason as in the other Writes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // NONE is tested first and stored as 0.
        bool flag = value == global::FOX3api.ConfigNaviEffectType.NONE;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // ARROW is written as 1.
            bool flag2 = value == global::FOX3api.ConfigNaviEffectType.ARROW;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                // BOX is the last accepted member, written as 2.
                bool flag3 = value == global::FOX3api.ConfigNaviEffectType.BOX;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // A value that is not NONE, ARROW or BOX throws after the header is written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 NONE, 1 ARROW, 2 BOX. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviEffectType Read(global::FOX3api.ConfigNaviEffectType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, which keeps result definitely assigned at the return.
        global::FOX3api.ConfigNaviEffectType result = new global::FOX3api.ConfigNaviEffectType();
        // Reads one varint. Valid data holds 0, 1 or 2.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes NONE.
            result = global::FOX3api.ConfigNaviEffectType.NONE;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes ARROW.
                result = global::FOX3api.ConfigNaviEffectType.ARROW;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    // 2 becomes BOX.
                    result = global::FOX3api.ConfigNaviEffectType.BOX;
                }
                else
                {
                    // For example, a stored 3 throws here.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviEffectType), num);
                }
            }
        }
        // Only reached with NONE, ARROW or BOX.
        return result;
    }
    /// <summary>
    /// Maps 26 destinations to 0 through 25. Reordering them would renumber stored data, so a
    /// new member goes after SHOP_5 as 26, in both this method and the Read below.
    /// </summary>
    private static void Write(global::FOX3api.ConfigForwardToType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Same field-1 varint header as every other Write here. Each stored ConfigForwardToType is
        // that header byte plus one value byte, since 25 is below 128.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // NONE is tested first and written as 0. Only this member sits outside the groups of five
        // that follow.
        bool flag = value == global::FOX3api.ConfigForwardToType.NONE;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            // From here, each group of five takes consecutive numbers: HOME 1 to 5, MATCH 6 to 10,
            // PLAYER 11 to 15, TEAM 16 to 20, SHOP 21 to 25. Counting groups from HOME as 0,
            // member i of group k is 5k + i. For example, MATCH_3 is 5 × 1 + 3 = 8.
            bool flag2 = value == global::FOX3api.ConfigForwardToType.HOME_1;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigForwardToType.HOME_2;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    bool flag4 = value == global::FOX3api.ConfigForwardToType.HOME_3;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.ConfigForwardToType.HOME_4;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.ConfigForwardToType.HOME_5;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // MATCH_1 starts the second group at 6.
                                bool flag7 = value == global::FOX3api.ConfigForwardToType.MATCH_1;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    bool flag8 = value == global::FOX3api.ConfigForwardToType.MATCH_2;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        bool flag9 = value == global::FOX3api.ConfigForwardToType.MATCH_3;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            bool flag10 = value == global::FOX3api.ConfigForwardToType.MATCH_4;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                bool flag11 = value == global::FOX3api.ConfigForwardToType.MATCH_5;
                                                if (flag11)
                                                {
                                                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                                                }
                                                else
                                                {
                                                    // PLAYER_1 starts the third group at 11, after
                                                    // eleven failed comparisons.
                                                    bool flag12 = value == global::FOX3api.ConfigForwardToType.PLAYER_1;
                                                    if (flag12)
                                                    {
                                                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = value == global::FOX3api.ConfigForwardToType.PLAYER_2;
                                                        if (flag13)
                                                        {
                                                            global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = value == global::FOX3api.ConfigForwardToType.PLAYER_3;
                                                            if (flag14)
                                                            {
                                                                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = value == global::FOX3api.ConfigForwardToType.PLAYER_4;
                                                                if (flag15)
                                                                {
                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                                                                }
                                                                else
                                                                {
                                                                    // PLAYER_5 to TEAM_3 take the consecutive
                                                                    // numbers 15 to 18. The Read below maps them back in
                                                                    // the same order.
                                                                    bool flag16 = value == global::FOX3api.ConfigForwardToType.PLAYER_5;
                                                                    if (flag16)
                                                                    {
                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                                                                    }
                                                                    else
                                                                    {
                                                                        // TEAM_1 is written as 16, the first of the TEAM
                                                                        // group.
                                                                        bool flag17 = value == global::FOX3api.ConfigForwardToType.TEAM_1;
                                                                        if (flag17)
                                                                        {
                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = value == global::FOX3api.ConfigForwardToType.TEAM_2;
                                                                            if (flag18)
                                                                            {
                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = value == global::FOX3api.ConfigForwardToType.TEAM_3;
                                                                                if (flag19)
                                                                                {
                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // TEAM_4 is written as 19, that is 5 × 3 + 4.
                                                                                    bool flag20 = value == global::FOX3api.ConfigForwardToType.TEAM_4;
                                                                                    if (flag20)
                                                                                    {
                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = value == global::FOX3api.ConfigForwardToType.TEAM_5;
                                                                                        if (flag21)
                                                                                        {
                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // SHOP_1 starts the last group at 21.
                                                                                            bool flag22 = value == global::FOX3api.ConfigForwardToType.SHOP_1;
                                                                                            if (flag22)
                                                                                            {
                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = value == global::FOX3api.ConfigForwardToType.SHOP_2;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = value == global::FOX3api.ConfigForwardToType.SHOP_3;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        bool flag25 = value == global::FOX3api.ConfigForwardToType.SHOP_4;
                                                                                                        if (flag25)
                                                                                                        {
                                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(24, writer);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // SHOP_5 is the highest number written, 25. A
                                                                                                            // new member starts at 26.
                                                                                                            bool flag26 = value == global::FOX3api.ConfigForwardToType.SHOP_5;
                                                                                                            if (flag26)
                                                                                                            {
                                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(25, writer);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // A value matching none of the 26 members throws
                                                                                                                // here, with the header already written.
                                                                                                                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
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
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above, 0 through 25. Each number must decode to the member that Write
    /// gives it, e.g. 22 to SHOP_2 and 25 to SHOP_5. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigForwardToType Read(global::FOX3api.ConfigForwardToType value, global::ProtoBuf.ProtoReader reader)
    {
        // Zero-value start, so result is definitely assigned at the return. Every number from 0 to
        // 25 overwrites it.
        global::FOX3api.ConfigForwardToType result = new global::FOX3api.ConfigForwardToType();
        // Reads one varint. Valid data holds 0 through 25.
        int num = reader.ReadInt32();
        // Up to 26 ascending tests. A stored 25 passes through all of them.
        bool flag = num == 0;
        if (flag)
        {
            // 0 becomes NONE.
            result = global::FOX3api.ConfigForwardToType.NONE;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                // 1 becomes HOME_1. Numbers 1 to 5 cover the HOME group.
                result = global::FOX3api.ConfigForwardToType.HOME_1;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigForwardToType.HOME_2;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.ConfigForwardToType.HOME_3;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.ConfigForwardToType.HOME_4;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.ConfigForwardToType.HOME_5;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    // 6 becomes MATCH_1, the start of the MATCH group, seven
                                    // comparisons in.
                                    result = global::FOX3api.ConfigForwardToType.MATCH_1;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        result = global::FOX3api.ConfigForwardToType.MATCH_2;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            result = global::FOX3api.ConfigForwardToType.MATCH_3;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                result = global::FOX3api.ConfigForwardToType.MATCH_4;
                                            }
                                            else
                                            {
                                                bool flag11 = num == 10;
                                                if (flag11)
                                                {
                                                    result = global::FOX3api.ConfigForwardToType.MATCH_5;
                                                }
                                                else
                                                {
                                                    bool flag12 = num == 11;
                                                    if (flag12)
                                                    {
                                                        // 11 becomes PLAYER_1.
                                                        result = global::FOX3api.ConfigForwardToType.PLAYER_1;
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = num == 12;
                                                        if (flag13)
                                                        {
                                                            result = global::FOX3api.ConfigForwardToType.PLAYER_2;
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = num == 13;
                                                            if (flag14)
                                                            {
                                                                result = global::FOX3api.ConfigForwardToType.PLAYER_3;
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = num == 14;
                                                                if (flag15)
                                                                {
                                                                    result = global::FOX3api.ConfigForwardToType.PLAYER_4;
                                                                }
                                                                else
                                                                {
                                                                    bool flag16 = num == 15;
                                                                    if (flag16)
                                                                    {
                                                                        result = global::FOX3api.ConfigForwardToType.PLAYER_5;
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = num == 16;
                                                                        if (flag17)
                                                                        {
                                                                            // 16 becomes TEAM_1.
                                                                            result = global::FOX3api.ConfigForwardToType.TEAM_1;
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = num == 17;
                                                                            if (flag18)
                                                                            {
                                                                                result = global::FOX3api.ConfigForwardToType.TEAM_2;
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = num == 18;
                                                                                if (flag19)
                                                                                {
                                                                                    result = global::FOX3api.ConfigForwardToType.TEAM_3;
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = num == 19;
                                                                                    if (flag20)
                                                                                    {
                                                                                        // 19 becomes TEAM_4, the inverse of 5 × 3 + 4.
                                                                                        result = global::FOX3api.ConfigForwardToType.TEAM_4;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = num == 20;
                                                                                        if (flag21)
                                                                                        {
                                                                                            result = global::FOX3api.ConfigForwardToType.TEAM_5;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = num == 21;
                                                                                            if (flag22)
                                                                                            {
                                                                                                // 21 becomes SHOP_1, the first of the last group.
                                                                                                result = global::FOX3api.ConfigForwardToType.SHOP_1;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = num == 22;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    // 22 decodes to SHOP_2, matching the Write
                                                                                                    // above. Keep the two in step if either changes.
                                                                                                    result = global::FOX3api.ConfigForwardToType.SHOP_2;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = num == 23;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        result = global::FOX3api.ConfigForwardToType.SHOP_3;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        bool flag25 = num == 24;
                                                                                                        if (flag25)
                                                                                                        {
                                                                                                            // 24 becomes SHOP_4.
                                                                                                            result = global::FOX3api.ConfigForwardToType.SHOP_4;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            bool flag26 = num == 25;
                                                                                                            if (flag26)
                                                                                                            {
                                                                                                                result = global::FOX3api.ConfigForwardToType.SHOP_5;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Numbers above 25 or below 0 throw. For example, a
                                                                                                                // stored 26 has no branch until one is added here
                                                                                                                // and in the Write above.
                                                                                                                reader.ThrowEnumException(typeof(global::FOX3api.ConfigForwardToType), num);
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
                            }
                        }
                    }
                }
            }
        }
        // Holds one of the 26 members, as set by the matching branch.
        return result;
    }
}
