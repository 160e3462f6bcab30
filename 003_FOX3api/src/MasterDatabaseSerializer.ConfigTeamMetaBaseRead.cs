/*
 * Deserializes a FOX3api.ConfigTeamMetaBase from a protocol-buffer stream by looping over field
 * headers and assigning each known field to the object. Numbers 1 to 15 fill base members, number
 * 100 switches the result to the derived ConfigTeamItemMeta and reads that nested message through
 * the ConfigTeamItemMeta overload of Read, and any other field is skipped. The target object is
 * created lazily on the first field, or at the end if none arrive, and each created instance is
 * registered with the reader through NoteObject.
 */
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Provides a protocol-buffer serialization model for the .proto file(s) specified
/// </summary>
public sealed partial class MasterDatabaseSerializer : TypeModel
{
    #region FOX3api.ConfigTeamMetaBase

    /// <summary>
    /// Takes an existing instance to merge into, or null, and returns the populated object, which
    /// may be a ConfigTeamItemMeta that replaced the one passed in.
    /// </summary>
    private static FOX3api.ConfigTeamMetaBase Read(FOX3api.ConfigTeamMetaBase obj, ProtoReader reader)
    {
        // Declared once outside the loop; every field-1 occurrence overwrites it before it is
        // stored, so no stale value carries over.
        FOX3api.ConfigBalance configBalance_value = default(FOX3api.ConfigBalance);
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch(num)
            {
                case   1:
                    // Each case creates the object on demand, so the instance exists before any
                    // member is assigned.
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    int configBalance_raw = reader.ReadInt32();
                    // Maps the wire integer to the enum explicitly; for example raw 5 becomes FM,
                    // while a value outside 0 to 6, such as 7, throws instead of storing an
                    // undefined enum value.
                    switch (configBalance_raw)
                    {
                        case 0: configBalance_value=FOX3api.ConfigBalance.None; break;
                        case 1: configBalance_value=FOX3api.ConfigBalance.G; break;
                        case 2: configBalance_value=FOX3api.ConfigBalance.F; break;
                        case 3: configBalance_value=FOX3api.ConfigBalance.M; break;
                        case 4: configBalance_value=FOX3api.ConfigBalance.D; break;
                        case 5: configBalance_value=FOX3api.ConfigBalance.FM; break;
                        case 6: configBalance_value=FOX3api.ConfigBalance.MD; break;
                        default: reader.ThrowEnumException(typeof(FOX3api.ConfigBalance), configBalance_raw); break;
                    }
                    // If field 1 appears more than once, the last occurrence wins.
                    obj.autoBalance = configBalance_value;
                    continue;
                case   2:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    string autoGroupsCSV_value = reader.ReadString();
                    // A null string leaves the member's current value in place rather than
                    // clearing it.
                    if(autoGroupsCSV_value != null) obj.autoGroupsCSV = autoGroupsCSV_value;
                    continue;
                case   3:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    // The integer fields are read with ReadInt32 and simply overwrite the member,
                    // so repeated occurrences also keep the last value.
                    obj.autoLimitBreakLevel = reader.ReadInt32();
                    continue;
                case   4:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.autoSkillLevel = reader.ReadInt32();
                    continue;
                case   5:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.autoTargetPower = reader.ReadInt32();
                    continue;
                case   6:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.captainId = reader.ReadInt32();
                    continue;
                case   7:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.clubId = reader.ReadInt32();
                    continue;
                case   8:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.divisionId = reader.ReadInt32();
                    continue;
                case   9:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.formationId = reader.ReadInt32();
                    continue;
                case  10:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.leagueId = reader.ReadInt32();
                    continue;
                case  11:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.managerId = reader.ReadInt32();
                    continue;
                case  12:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.nationalityId = reader.ReadInt32();
                    continue;
                case  13:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    string teamDescription_value = reader.ReadString();
                    if(teamDescription_value != null) obj.teamDescription = teamDescription_value;
                    continue;
                case  14:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    obj.teamLvl = reader.ReadInt32();
                    continue;
                case  15:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    string teamName_value = reader.ReadString();
                    if(teamName_value != null) obj.teamName = teamName_value;
                    continue;
                // Field 100 holds the ConfigTeamItemMeta part of the message and may arrive after
                // base fields have already been read into a plain base instance.
                case 100:
                    if(obj != null && !(obj is FOX3api.ConfigTeamItemMeta))
                    {
                        // A fresh derived instance is created and Merge copies the already-read
                        // base state into it, so fields read before field 100 are not lost.
                        FOX3api.ConfigTeamItemMeta merged100 = new FOX3api.ConfigTeamItemMeta();
                        ProtoReader.NoteObject(merged100, reader);
                        obj = (FOX3api.ConfigTeamMetaBase)ProtoReader.Merge(reader, obj, merged100);
                    }
                    SubItemToken subToken100;
                    // If obj is still null this cast yields null, and the derived Read is left to
                    // create the instance.
                    FOX3api.ConfigTeamItemMeta obj100 = (FOX3api.ConfigTeamItemMeta) obj;
                    // StartSubItem and EndSubItem bound the nested message, so the derived Read
                    // consumes only that length and control returns here for the remaining outer
                    // fields.
                    subToken100 = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigTeamItemMeta se_val100 = Read(obj100, reader);
                    ProtoReader.EndSubItem(subToken100, reader);
                    // Later base fields in the same stream are assigned to this derived instance.
                    obj = se_val100;
                    continue;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
                    // Unknown field numbers are skipped, so data with extra fields still reads;
                    // the break leaves only the switch, and the loop moves on to the next header.
                    reader.SkipField();
                    break;
            }
        // An empty message still yields a new default instance, so the method does not return
        // null.
        if(obj == null)
            ProtoReader.NoteObject(obj = new FOX3api.ConfigTeamMetaBase(), reader);
        return (FOX3api.ConfigTeamMetaBase) obj;
    }
    #endregion

}
