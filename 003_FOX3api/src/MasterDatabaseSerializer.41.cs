using UnityEngine;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps a stored number back to ConfigTargetTeam: 0 = Enemy, 1 = EnemyExceptTarget, anything
    /// else throws. Whatever writes this type has to use these same two numbers.
    /// </summary>
    private static global::FOX3api.ConfigTargetTeam Read(global::FOX3api.ConfigTargetTeam value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned up front only to satisfy definite assignment on the throwing path. It is never
        // returned as is, because ThrowEnumException throws.
        global::FOX3api.ConfigTargetTeam result = new global::FOX3api.ConfigTargetTeam();
        // Consumes only the varint value. The field header must already have been read, because
        // nothing here reads one.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = ConfigTargetTeam.Enemy;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = ConfigTargetTeam.EnemyExceptTarget;
            }
            else
            {
                // Every number other than 0 and 1 lands here. The exception carries the type and
                // the number read, so bad input is reported rather than turned into a default
                // member.
                reader.ThrowEnumException(typeof(ConfigTargetTeam), num);
            }
        }
        // Only reached with Enemy or EnemyExceptTarget, because every other number throws first.
        return result;
    }
    /// <summary>
    /// Writes the member as field 1 with varint wire type, using a fixed literal per member rather
    /// than the enum's own underlying value: On = 0, Off = 1, Forever = 2. These numbers must match
    /// the Read below exactly, or stored data comes back as a different member. A new member needs
    /// the next unused number in both methods. Renumbering or reusing a number changes what
    /// existing stored data decodes to.
    /// </summary>
    private static void Write(global::FOX3api.KadaiManagerContractType value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header goes out before the value is checked. So an unknown member throws with field
        // 1's header already in the output and no value after it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // The comparison is against the member, and the number written is a literal. So the enum's
        // underlying values never reach the output: changing them in the enum declaration leaves
        // stored data as it was, while changing these literals does not.
        bool flag = value == global::FOX3api.KadaiManagerContractType.On;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.KadaiManagerContractType.Off;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.KadaiManagerContractType.Forever;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member other than On, Off or Forever. It throws with the
                    // header for field 1 already in the output.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 = On, 1 = Off, 2 = Forever. It must change whenever that Write
    /// changes.
    /// </summary>
    private static global::FOX3api.KadaiManagerContractType Read(global::FOX3api.KadaiManagerContractType value, global::ProtoBuf.ProtoReader reader)
    {
        // Initialized only so the variable is definitely assigned. The compiler can't see that
        // ThrowEnumException never returns, so without this the throwing branch would leave result
        // unassigned. Because that call throws, the initial value is never what gets returned;
        // every other branch overwrites it.
        global::FOX3api.KadaiManagerContractType result = new global::FOX3api.KadaiManagerContractType();
        // Reads only the varint value and never a field header. The header for this field has to
        // be consumed before this method runs.
        int num = reader.ReadInt32();
        // Zero here is a real member, not an absent value: the matching Write emits 0 with its
        // header like any other number.
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.KadaiManagerContractType.On;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.KadaiManagerContractType.Off;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.KadaiManagerContractType.Forever;
                }
                else
                {
                    // Any number outside 0 to 2 ends here, negatives included, and protobuf-net
                    // raises a ProtoException naming the type and the number. Data written with a
                    // member this method doesn't list can't be read back.
                    reader.ThrowEnumException(typeof(global::FOX3api.KadaiManagerContractType), num);
                }
            }
        }
        // Only reached with one of the three listed members, since the other path throws.
        return result;
    }
    /// <summary>
    /// Writes ConfigCostType as field 1: CanteenCost = 0, MenuCost = 1, SoldierCost = 2,
    /// SupportCost = 3, AmouthCurve = 4, MilitaryCurve = 5. The Read below must map the same
    /// numbers back.
    /// </summary>
    private static void Write(global::FOX3api.ConfigCostType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Field 1 with wire type Variant (0) encodes as the single byte (1 << 3) | 0 = 8. Every
        // number written here is below 128, so the value is one more byte. A stored ConfigCostType
        // therefore always takes two bytes, e.g. MilitaryCurve is 8 then 5.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // The branch order only decides how many comparisons a member costs. What is stored is the
        // literal in the branch, not the branch's position in the chain.
        bool flag = value == global::FOX3api.ConfigCostType.CanteenCost;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigCostType.MenuCost;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigCostType.SoldierCost;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    bool flag4 = value == global::FOX3api.ConfigCostType.SupportCost;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.ConfigCostType.AmouthCurve;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.ConfigCostType.MilitaryCurve;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                // Reached only for a member outside the six listed. It throws with
                                // field 1's header already in the output.
                                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 CanteenCost, 1 MenuCost, 2 SoldierCost, 3 SupportCost, 4
    /// AmouthCurve, 5 MilitaryCurve. Any other number throws.
    /// </summary>
    private static global::FOX3api.ConfigCostType Read(global::FOX3api.ConfigCostType value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only to satisfy definite assignment on the throwing path. Every non-throwing
        // branch replaces it.
        global::FOX3api.ConfigCostType result = new global::FOX3api.ConfigCostType();
        // The value is read as a 32-bit integer, so any varint that doesn't map to 0 to 5 is
        // rejected below rather than truncated into range.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigCostType.CanteenCost;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigCostType.MenuCost;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigCostType.SoldierCost;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.ConfigCostType.SupportCost;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.ConfigCostType.AmouthCurve;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.ConfigCostType.MilitaryCurve;
                            }
                            else
                            {
                                // Numbers 6 and up, and all negatives, throw here. None of them
                                // can come from the Write above.
                                reader.ThrowEnumException(typeof(global::FOX3api.ConfigCostType), num);
                            }
                        }
                    }
                }
            }
        }
        // Only reached with one of the six listed members.
        return result;
    }
    /// <summary>
    /// Writes KadaiManagerType as field 1: ContractFound 0, ContractAble 1, ContractDebt 2,
    /// AmouthFlow 3, MilitaryPower 4, MouthOut 5, WinRank 6, RecruitCnt 7, MissionRecordCnt 8. This
    /// type has its own number space, separate from KadaiManagerContractType, which also starts at
    /// 0.
    /// </summary>
    private static void Write(global::FOX3api.KadaiManagerType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte, since every number here is at most 8.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        bool flag = value == global::FOX3api.KadaiManagerType.ContractFound;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.KadaiManagerType.ContractAble;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.KadaiManagerType.ContractDebt;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    bool flag4 = value == global::FOX3api.KadaiManagerType.AmouthFlow;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.KadaiManagerType.MilitaryPower;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.KadaiManagerType.MouthOut;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                bool flag7 = value == global::FOX3api.KadaiManagerType.WinRank;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    bool flag8 = value == global::FOX3api.KadaiManagerType.RecruitCnt;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        bool flag9 = value == global::FOX3api.KadaiManagerType.MissionRecordCnt;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            // Any member not among the nine listed throws here,
                                            // after the header has been written.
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
    /// assigned it, e.g. 8 to MissionRecordCnt. Anything else throws.
    /// </summary>
    private static global::FOX3api.KadaiManagerType Read(global::FOX3api.KadaiManagerType value, global::ProtoBuf.ProtoReader reader)
    {
        // Needed only so result is definitely assigned when the final else calls
        // ThrowEnumException.
        global::FOX3api.KadaiManagerType result = new global::FOX3api.KadaiManagerType();
        // Reads the varint value only. The header has been consumed before this method runs.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.KadaiManagerType.ContractFound;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.KadaiManagerType.ContractAble;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.KadaiManagerType.ContractDebt;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.KadaiManagerType.AmouthFlow;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.KadaiManagerType.MilitaryPower;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.KadaiManagerType.MouthOut;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    result = global::FOX3api.KadaiManagerType.WinRank;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        result = global::FOX3api.KadaiManagerType.RecruitCnt;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            result = global::FOX3api.KadaiManagerType.MissionRecordCnt;
                                        }
                                        else
                                        {
                                            // Numbers outside 0 to 8 stop here. Reading past this
                                            // point is impossible for them, so callers never see
                                            // an unmapped KadaiManagerType.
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
        // Only reached with one of the nine listed members.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviConditionType as field 1, with 24 members mapped to 0 through 23 in the
    /// order tested below. The numbers are literals, so inserting a member in the middle of this
    /// chain must not shift the numbers of those after it. A new member takes 24 in both this
    /// method and the Read below.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviConditionType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte, since 23 is below 128.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        bool flag = value == global::FOX3api.ConfigNaviConditionType.StoryProgress;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigNaviConditionType.StoryClear;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigNaviConditionType.FieldRate;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // UpgradeArmyEquropment is stored as 3. The stored number is tied to this
                    // member as spelled, and the Read below must map 3 back to the same member.
                    bool flag4 = value == global::FOX3api.ConfigNaviConditionType.UpgradeArmyEquropment;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.ConfigNaviConditionType.Recruit;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.ConfigNaviConditionType.Hire;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                bool flag7 = value == global::FOX3api.ConfigNaviConditionType.UnlockSoldierTable;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    bool flag8 = value == global::FOX3api.ConfigNaviConditionType.UnlockUpgradeByExplore;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        bool flag9 = value == global::FOX3api.ConfigNaviConditionType.OpenMonster;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            bool flag10 = value == global::FOX3api.ConfigNaviConditionType.WeaponUnlockByExplore;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                bool flag11 = value == global::FOX3api.ConfigNaviConditionType.FoundSupplyPerson;
                                                if (flag11)
                                                {
                                                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                                                }
                                                else
                                                {
                                                    bool flag12 = value == global::FOX3api.ConfigNaviConditionType.FoundSupport;
                                                    if (flag12)
                                                    {
                                                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = value == global::FOX3api.ConfigNaviConditionType.MasterLevel;
                                                        if (flag13)
                                                        {
                                                            global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = value == global::FOX3api.ConfigNaviConditionType.ChangeEquip;
                                                            if (flag14)
                                                            {
                                                                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = value == global::FOX3api.ConfigNaviConditionType.FieldState;
                                                                if (flag15)
                                                                {
                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                                                                }
                                                                else
                                                                {
                                                                    bool flag16 = value == global::FOX3api.ConfigNaviConditionType.FieldSoldierCount;
                                                                    if (flag16)
                                                                    {
                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = value == global::FOX3api.ConfigNaviConditionType.FieldMonsterSoldierCount;
                                                                        if (flag17)
                                                                        {
                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = value == global::FOX3api.ConfigNaviConditionType.FieldVehicleCount;
                                                                            if (flag18)
                                                                            {
                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = value == global::FOX3api.ConfigNaviConditionType.FieldMonsterVehicleCount;
                                                                                if (flag19)
                                                                                {
                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = value == global::FOX3api.ConfigNaviConditionType.CombatType;
                                                                                    if (flag20)
                                                                                    {
                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = value == global::FOX3api.ConfigNaviConditionType.UnlockUpgradeEquipByHire;
                                                                                        if (flag21)
                                                                                        {
                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = value == global::FOX3api.ConfigNaviConditionType.ArmyEquipLevel;
                                                                                            if (flag22)
                                                                                            {
                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = value == global::FOX3api.ConfigNaviConditionType.MonsterArmyEquipLevel;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = value == global::FOX3api.ConfigNaviConditionType.PlayerEquipLevel;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Reached after all 24 comparisons fail. The header
                                                                                                        // for field 1 is already written when this throws.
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
    /// Inverse of the Write above, 0 through 23. StoryProgress is 0 and PlayerEquipLevel is 23. Any
    /// other number throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviConditionType Read(global::FOX3api.ConfigNaviConditionType value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only for definite assignment. Every accepted number overwrites it, and every
        // rejected one throws.
        global::FOX3api.ConfigNaviConditionType result = new global::FOX3api.ConfigNaviConditionType();
        // Reads the varint value only. Negative or oversized numbers are not clamped; they reach
        // the throw below.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigNaviConditionType.StoryProgress;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigNaviConditionType.StoryClear;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigNaviConditionType.FieldRate;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.ConfigNaviConditionType.UpgradeArmyEquropment;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.ConfigNaviConditionType.Recruit;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.ConfigNaviConditionType.Hire;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    result = global::FOX3api.ConfigNaviConditionType.UnlockSoldierTable;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        result = global::FOX3api.ConfigNaviConditionType.UnlockUpgradeByExplore;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            result = global::FOX3api.ConfigNaviConditionType.OpenMonster;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                result = global::FOX3api.ConfigNaviConditionType.WeaponUnlockByExplore;
                                            }
                                            else
                                            {
                                                bool flag11 = num == 10;
                                                if (flag11)
                                                {
                                                    result = global::FOX3api.ConfigNaviConditionType.FoundSupplyPerson;
                                                }
                                                else
                                                {
                                                    bool flag12 = num == 11;
                                                    if (flag12)
                                                    {
                                                        result = global::FOX3api.ConfigNaviConditionType.FoundSupport;
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = num == 12;
                                                        if (flag13)
                                                        {
                                                            result = global::FOX3api.ConfigNaviConditionType.MasterLevel;
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = num == 13;
                                                            if (flag14)
                                                            {
                                                                result = global::FOX3api.ConfigNaviConditionType.ChangeEquip;
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = num == 14;
                                                                if (flag15)
                                                                {
                                                                    result = global::FOX3api.ConfigNaviConditionType.FieldState;
                                                                }
                                                                else
                                                                {
                                                                    bool flag16 = num == 15;
                                                                    if (flag16)
                                                                    {
                                                                        result = global::FOX3api.ConfigNaviConditionType.FieldSoldierCount;
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = num == 16;
                                                                        if (flag17)
                                                                        {
                                                                            result = global::FOX3api.ConfigNaviConditionType.FieldMonsterSoldierCount;
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = num == 17;
                                                                            if (flag18)
                                                                            {
                                                                                result = global::FOX3api.ConfigNaviConditionType.FieldVehicleCount;
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = num == 18;
                                                                                if (flag19)
                                                                                {
                                                                                    result = global::FOX3api.ConfigNaviConditionType.FieldMonsterVehicleCount;
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = num == 19;
                                                                                    if (flag20)
                                                                                    {
                                                                                        result = global::FOX3api.ConfigNaviConditionType.CombatType;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = num == 20;
                                                                                        if (flag21)
                                                                                        {
                                                                                            result = global::FOX3api.ConfigNaviConditionType.UnlockUpgradeEquipByHire;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = num == 21;
                                                                                            if (flag22)
                                                                                            {
                                                                                                result = global::FOX3api.ConfigNaviConditionType.ArmyEquipLevel;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = num == 22;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    result = global::FOX3api.ConfigNaviConditionType.MonsterArmyEquipLevel;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = num == 23;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        result = global::FOX3api.ConfigNaviConditionType.PlayerEquipLevel;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Numbers 24 and up, and negatives, end here with a
                                                                                                        // ProtoException naming ConfigNaviConditionType.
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
        // Only reached with one of the 24 listed members.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviOperatorType as field 1: Equal 0, NotEqual 1, MoreThan 2, Less 3,
    /// MoreOrEqual 4, LessOrEqual 5, And 6, Exists 7, Null 8, IsNil 9. Null and IsNil are separate
    /// members with separate numbers, and the Read below must keep them apart.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviOperatorType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte, since every number is at most 9.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        bool flag = value == global::FOX3api.ConfigNaviOperatorType.Equal;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigNaviOperatorType.NotEqual;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigNaviOperatorType.MoreThan;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    bool flag4 = value == global::FOX3api.ConfigNaviOperatorType.Less;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.ConfigNaviOperatorType.MoreOrEqual;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.ConfigNaviOperatorType.LessOrEqual;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                bool flag7 = value == global::FOX3api.ConfigNaviOperatorType.And;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    bool flag8 = value == global::FOX3api.ConfigNaviOperatorType.Exists;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        // Null here is a member of ConfigNaviOperatorType, stored
                                        // as 8. It is not a null reference, and the test is an
                                        // ordinary enum comparison.
                                        bool flag9 = value == global::FOX3api.ConfigNaviOperatorType.Null;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            bool flag10 = value == global::FOX3api.ConfigNaviOperatorType.IsNil;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                // Any member outside the ten listed throws here,
                                                // after the field header is written.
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
    /// Inverse of the Write above, 0 through 9. Any other number throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviOperatorType Read(global::FOX3api.ConfigNaviOperatorType value, global::ProtoBuf.ProtoReader reader)
    {
        // Needed only so the throwing branch leaves result definitely assigned.
        global::FOX3api.ConfigNaviOperatorType result = new global::FOX3api.ConfigNaviOperatorType();
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigNaviOperatorType.Equal;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigNaviOperatorType.NotEqual;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigNaviOperatorType.MoreThan;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.ConfigNaviOperatorType.Less;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.ConfigNaviOperatorType.MoreOrEqual;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.ConfigNaviOperatorType.LessOrEqual;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    result = global::FOX3api.ConfigNaviOperatorType.And;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        result = global::FOX3api.ConfigNaviOperatorType.Exists;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            result = global::FOX3api.ConfigNaviOperatorType.Null;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                result = global::FOX3api.ConfigNaviOperatorType.IsNil;
                                            }
                                            else
                                            {
                                                // Numbers 10 and up, and negatives, end here.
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
        // Only reached with one of the ten listed members.
        return result;
    }
    /// <summary>
    /// Writes ConfigDspLocationType as field 1: NaturePath 0, DrofHole 1, Dumpster 2. The Read
    /// below must use the same three numbers.
    /// </summary>
    private static void Write(global::FOX3api.ConfigDspLocationType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        bool flag = value == global::FOX3api.ConfigDspLocationType.NaturePath;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigDspLocationType.DrofHole;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigDspLocationType.Dumpster;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member other than the three listed, after the header has
                    // been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 NaturePath, 1 DrofHole, 2 Dumpster. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigDspLocationType Read(global::FOX3api.ConfigDspLocationType value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only for definite assignment on the throwing path.
        global::FOX3api.ConfigDspLocationType result = new global::FOX3api.ConfigDspLocationType();
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigDspLocationType.NaturePath;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigDspLocationType.DrofHole;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigDspLocationType.Dumpster;
                }
                else
                {
                    // Numbers outside 0 to 2 end here.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigDspLocationType), num);
                }
            }
        }
        // Only reached with NaturePath, DrofHole or Dumpster.
        return result;
    }
    /// <summary>
    /// Numbers are per enum, not shared. ConfigNaviEffectTarget.Enemy is stored as 2, while
    /// ConfigTargetTeam.Enemy is stored as 0. Code that reads or writes one of these must never use
    /// the other type's method.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviEffectTarget value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // All is tested first and stored as 0.
        bool flag = value == global::FOX3api.ConfigNaviEffectTarget.All;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigNaviEffectTarget.Player;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigNaviEffectTarget.Enemy;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member other than All, Player or Enemy. The header is
                    // already written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 All, 1 Player, 2 Enemy. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviEffectTarget Read(global::FOX3api.ConfigNaviEffectTarget value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only so result is definitely assigned where ThrowEnumException is called.
        global::FOX3api.ConfigNaviEffectTarget result = new global::FOX3api.ConfigNaviEffectTarget();
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigNaviEffectTarget.All;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigNaviEffectTarget.Player;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigNaviEffectTarget.Enemy;
                }
                else
                {
                    // Numbers outside 0 to 2 end here with a ProtoException naming
                    // ConfigNaviEffectTarget.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviEffectTarget), num);
                }
            }
        }
        // Only reached with All, Player or Enemy.
        return result;
    }
    /// <summary>
    /// Writes ConfigNaviEffectType as field 1: Save 0, Clear 1, Always 2. The Read below must map
    /// the same numbers back.
    /// </summary>
    private static void Write(global::FOX3api.ConfigNaviEffectType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Header byte 8 then one value byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // Save is tested first and stored as 0.
        bool flag = value == global::FOX3api.ConfigNaviEffectType.Save;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigNaviEffectType.Clear;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigNaviEffectType.Always;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    // Reached only for a member outside the three listed, after the header has
                    // been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                }
            }
        }
    }
    /// <summary>
    /// Inverse of the Write above: 0 Save, 1 Clear, 2 Always. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigNaviEffectType Read(global::FOX3api.ConfigNaviEffectType value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only for definite assignment on the throwing path.
        global::FOX3api.ConfigNaviEffectType result = new global::FOX3api.ConfigNaviEffectType();
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigNaviEffectType.Save;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigNaviEffectType.Clear;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigNaviEffectType.Always;
                }
                else
                {
                    // Numbers outside 0 to 2 end here.
                    reader.ThrowEnumException(typeof(global::FOX3api.ConfigNaviEffectType), num);
                }
            }
        }
        // Only reached with Save, Clear or Always.
        return result;
    }
    /// <summary>
    /// Maps 26 destinations to 0 through 25. Related members don't sit together. Canteen,
    /// CanteenReConstruct, CanteenCooking and CanteenMatyShell take 8 to 11 but CanteenHospital is
    /// 22, and Tutorial is 3 while TutorialPlay is 23. Regrouping them would renumber stored data,
    /// so a new member goes after BirthTrigger as 26, in both this method and the Read below.
    /// </summary>
    private static void Write(global::FOX3api.ConfigForwardToType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Same framing as every Write here: one header byte (8), then one value byte, since the
        // largest number written, 25, is below 128.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        bool flag = value == global::FOX3api.ConfigForwardToType.ListMenu;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            bool flag2 = value == global::FOX3api.ConfigForwardToType.PressRecord;
            if (flag2)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                bool flag3 = value == global::FOX3api.ConfigForwardToType.Title;
                if (flag3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    bool flag4 = value == global::FOX3api.ConfigForwardToType.Tutorial;
                    if (flag4)
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        bool flag5 = value == global::FOX3api.ConfigForwardToType.NonTutorialStart;
                        if (flag5)
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            bool flag6 = value == global::FOX3api.ConfigForwardToType.Menu;
                            if (flag6)
                            {
                                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                            else
                            {
                                bool flag7 = value == global::FOX3api.ConfigForwardToType.GameSave;
                                if (flag7)
                                {
                                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                                else
                                {
                                    bool flag8 = value == global::FOX3api.ConfigForwardToType.GameDelete;
                                    if (flag8)
                                    {
                                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                    else
                                    {
                                        bool flag9 = value == global::FOX3api.ConfigForwardToType.Canteen;
                                        if (flag9)
                                        {
                                            global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                        else
                                        {
                                            bool flag10 = value == global::FOX3api.ConfigForwardToType.CanteenReConstruct;
                                            if (flag10)
                                            {
                                                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                            else
                                            {
                                                bool flag11 = value == global::FOX3api.ConfigForwardToType.CanteenCooking;
                                                if (flag11)
                                                {
                                                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                                                }
                                                else
                                                {
                                                    bool flag12 = value == global::FOX3api.ConfigForwardToType.CanteenMatyShell;
                                                    if (flag12)
                                                    {
                                                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = value == global::FOX3api.ConfigForwardToType.Mission;
                                                        if (flag13)
                                                        {
                                                            global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = value == global::FOX3api.ConfigForwardToType.Lobby;
                                                            if (flag14)
                                                            {
                                                                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = value == global::FOX3api.ConfigForwardToType.Kadai;
                                                                if (flag15)
                                                                {
                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                                                                }
                                                                else
                                                                {
                                                                    // IgvTutorial1 to IgvTutorial4 take the consecutive
                                                                    // numbers 15 to 18. The Read below maps them back in
                                                                    // the same order.
                                                                    bool flag16 = value == global::FOX3api.ConfigForwardToType.IgvTutorial1;
                                                                    if (flag16)
                                                                    {
                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = value == global::FOX3api.ConfigForwardToType.IgvTutorial2;
                                                                        if (flag17)
                                                                        {
                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = value == global::FOX3api.ConfigForwardToType.IgvTutorial3;
                                                                            if (flag18)
                                                                            {
                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = value == global::FOX3api.ConfigForwardToType.IgvTutorial4;
                                                                                if (flag19)
                                                                                {
                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = value == global::FOX3api.ConfigForwardToType.RegendMission;
                                                                                    if (flag20)
                                                                                    {
                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = value == global::FOX3api.ConfigForwardToType.GameEnd;
                                                                                        if (flag21)
                                                                                        {
                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = value == global::FOX3api.ConfigForwardToType.Exit;
                                                                                            if (flag22)
                                                                                            {
                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // CanteenHospital is stored as 22, apart from the
                                                                                                // other Canteen members at 8 to 11. A reader that
                                                                                                // assumed the Canteen members are contiguous would
                                                                                                // be wrong.
                                                                                                bool flag23 = value == global::FOX3api.ConfigForwardToType.CanteenHospital;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // TutorialPlay is 23, while Tutorial is 3 and
                                                                                                    // NonTutorialStart is 4. The three have no numeric
                                                                                                    // relation to rely on.
                                                                                                    bool flag24 = value == global::FOX3api.ConfigForwardToType.TutorialPlay;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        bool flag25 = value == global::FOX3api.ConfigForwardToType.DemoEndAlexa;
                                                                                                        if (flag25)
                                                                                                        {
                                                                                                            global::ProtoBuf.ProtoWriter.WriteInt32(24, writer);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // BirthTrigger is the highest number written, 25. A
                                                                                                            // new member starts at 26.
                                                                                                            bool flag26 = value == global::FOX3api.ConfigForwardToType.BirthTrigger;
                                                                                                            if (flag26)
                                                                                                            {
                                                                                                                global::ProtoBuf.ProtoWriter.WriteInt32(25, writer);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Reached only after all 26 comparisons fail, so an
                                                                                                                // unlisted member costs the full chain before
                                                                                                                // throwing. The field header is already written at
                                                                                                                // that point.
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
    /// gives it, e.g. 22 to CanteenHospital and 25 to BirthTrigger. Anything else throws.
    /// </summary>
    private static global::FOX3api.ConfigForwardToType Read(global::FOX3api.ConfigForwardToType value, global::ProtoBuf.ProtoReader reader)
    {
        // Assigned only for definite assignment. It is overwritten by every accepted number and
        // unused when the call throws.
        global::FOX3api.ConfigForwardToType result = new global::FOX3api.ConfigForwardToType();
        // Reads the varint value only. The header must already be consumed.
        int num = reader.ReadInt32();
        bool flag = num == 0;
        if (flag)
        {
            result = global::FOX3api.ConfigForwardToType.ListMenu;
        }
        else
        {
            bool flag2 = num == 1;
            if (flag2)
            {
                result = global::FOX3api.ConfigForwardToType.PressRecord;
            }
            else
            {
                bool flag3 = num == 2;
                if (flag3)
                {
                    result = global::FOX3api.ConfigForwardToType.Title;
                }
                else
                {
                    bool flag4 = num == 3;
                    if (flag4)
                    {
                        result = global::FOX3api.ConfigForwardToType.Tutorial;
                    }
                    else
                    {
                        bool flag5 = num == 4;
                        if (flag5)
                        {
                            result = global::FOX3api.ConfigForwardToType.NonTutorialStart;
                        }
                        else
                        {
                            bool flag6 = num == 5;
                            if (flag6)
                            {
                                result = global::FOX3api.ConfigForwardToType.Menu;
                            }
                            else
                            {
                                bool flag7 = num == 6;
                                if (flag7)
                                {
                                    result = global::FOX3api.ConfigForwardToType.GameSave;
                                }
                                else
                                {
                                    bool flag8 = num == 7;
                                    if (flag8)
                                    {
                                        result = global::FOX3api.ConfigForwardToType.GameDelete;
                                    }
                                    else
                                    {
                                        bool flag9 = num == 8;
                                        if (flag9)
                                        {
                                            result = global::FOX3api.ConfigForwardToType.Canteen;
                                        }
                                        else
                                        {
                                            bool flag10 = num == 9;
                                            if (flag10)
                                            {
                                                result = global::FOX3api.ConfigForwardToType.CanteenReConstruct;
                                            }
                                            else
                                            {
                                                bool flag11 = num == 10;
                                                if (flag11)
                                                {
                                                    result = global::FOX3api.ConfigForwardToType.CanteenCooking;
                                                }
                                                else
                                                {
                                                    bool flag12 = num == 11;
                                                    if (flag12)
                                                    {
                                                        result = global::FOX3api.ConfigForwardToType.CanteenMatyShell;
                                                    }
                                                    else
                                                    {
                                                        bool flag13 = num == 12;
                                                        if (flag13)
                                                        {
                                                            result = global::FOX3api.ConfigForwardToType.Mission;
                                                        }
                                                        else
                                                        {
                                                            bool flag14 = num == 13;
                                                            if (flag14)
                                                            {
                                                                result = global::FOX3api.ConfigForwardToType.Lobby;
                                                            }
                                                            else
                                                            {
                                                                bool flag15 = num == 14;
                                                                if (flag15)
                                                                {
                                                                    result = global::FOX3api.ConfigForwardToType.Kadai;
                                                                }
                                                                else
                                                                {
                                                                    bool flag16 = num == 15;
                                                                    if (flag16)
                                                                    {
                                                                        result = global::FOX3api.ConfigForwardToType.IgvTutorial1;
                                                                    }
                                                                    else
                                                                    {
                                                                        bool flag17 = num == 16;
                                                                        if (flag17)
                                                                        {
                                                                            result = global::FOX3api.ConfigForwardToType.IgvTutorial2;
                                                                        }
                                                                        else
                                                                        {
                                                                            bool flag18 = num == 17;
                                                                            if (flag18)
                                                                            {
                                                                                result = global::FOX3api.ConfigForwardToType.IgvTutorial3;
                                                                            }
                                                                            else
                                                                            {
                                                                                bool flag19 = num == 18;
                                                                                if (flag19)
                                                                                {
                                                                                    result = global::FOX3api.ConfigForwardToType.IgvTutorial4;
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool flag20 = num == 19;
                                                                                    if (flag20)
                                                                                    {
                                                                                        result = global::FOX3api.ConfigForwardToType.RegendMission;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool flag21 = num == 20;
                                                                                        if (flag21)
                                                                                        {
                                                                                            result = global::FOX3api.ConfigForwardToType.GameEnd;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool flag22 = num == 21;
                                                                                            if (flag22)
                                                                                            {
                                                                                                result = global::FOX3api.ConfigForwardToType.Exit;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool flag23 = num == 22;
                                                                                                if (flag23)
                                                                                                {
                                                                                                    // 22 decodes to CanteenHospital, matching the Write
                                                                                                    // above. Keep the two in step if either changes.
                                                                                                    result = global::FOX3api.ConfigForwardToType.CanteenHospital;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool flag24 = num == 23;
                                                                                                    if (flag24)
                                                                                                    {
                                                                                                        result = global::FOX3api.ConfigForwardToType.TutorialPlay;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        bool flag25 = num == 24;
                                                                                                        if (flag25)
                                                                                                        {
                                                                                                            result = global::FOX3api.ConfigForwardToType.DemoEndAlexa;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            bool flag26 = num == 25;
                                                                                                            if (flag26)
                                                                                                            {
                                                                                                                // 25 is the highest accepted number. Anything above
                                                                                                                // it falls through to the throw.
                                                                                                                result = global::FOX3api.ConfigForwardToType.BirthTrigger;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Any number above 25 or below 0 ends here with a
                                                                                                                // ProtoException. Stored data can never produce a
                                                                                                                // destination this method doesn't list.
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
        // Only reached with one of the 26 listed destinations.
        return result;
    }
}
