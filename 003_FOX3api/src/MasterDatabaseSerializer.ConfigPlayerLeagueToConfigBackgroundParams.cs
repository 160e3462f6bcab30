/*
 * Converts seven configuration record types to and from the protocol buffer wire format using
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and one static Read overload
 * per type inside the partial MasterDatabaseSerializer type model. Each Write first rejects any
 * object whose runtime type is not exactly the declared type. It then emits only fields that
 * differ from their default: non-null strings, non-zero numbers, and enum values other than the
 * zero member, which are mapped to explicit integers. Each Read loops over field headers until the
 * reader reports the end of the message, creating and registering an instance the first time any
 * field appears, known or unknown, and skipping field numbers it does not map. Because omitted
 * fields are never assigned, a Read into a fresh instance reproduces the written object, while a
 * Read into an existing instance merges over its current values.
 */
using System;

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Emits at most one field: the name as field 1 with the length-delimited wire type, whose tag
    /// byte is (1 &lt;&lt; 3) | 2 = 0x0A. A null name makes this method write nothing at all.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerLeague obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Compares runtime types as Type object references, so an instance of any derived class
        // fails this check even though it is assignable. ThrowUnexpectedSubtype raises an
        // exception before any bytes for the object are written.
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigPlayerLeague))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerLeague), obj.GetType());
        }

        // An empty string is not null, so it is still written as field 1 with length 0 and reads
        // back as an empty string rather than null.
        string str = obj.name;
        if (str != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
    }

    /// <summary>
    /// Reads fields into instance, which may be null or an existing object to merge into. Field 1
    /// sets name and every other field number is skipped together with its payload. The method
    /// returns a non-null object in every path that completes.
    /// </summary>
    private static global::FOX3api.ConfigPlayerLeague Read(global::FOX3api.ConfigPlayerLeague instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // The assignment inside the condition fetches the next header. A field number of 0 or less
        // signals the end of this object's data, and the loop stops there.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Any other number, for example 2, is data this reader does not map. It is still
            // consumed, so the next header is read from the correct position.
            if (num != 1)
            {
                // The instance is created even for a skipped field, so a message made only of
                // unmapped fields still yields a registered object here rather than at the end.
                if (instance == null)
                {
                    global::FOX3api.ConfigPlayerLeague obj = new global::FOX3api.ConfigPlayerLeague();
                    // NoteObject registers the new object with the reader as soon as it exists,
                    // before any of its fields are read. Each creation site repeats this pairing,
                    // so registration never depends on which field arrives first.
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    instance = obj;
                }
                // SkipField uses the wire type from the header just read to decide how much to
                // discard. A varint is consumed until a byte without its high bit; a
                // length-delimited value is consumed as its length prefix plus that many bytes.
                reader.SkipField();

                continue;
            }

            // The first header seen may be field 1 itself, so the instance has to be ensured here
            // as well before name can be stored.
            if (instance == null)
            {
                global::FOX3api.ConfigPlayerLeague obj = new global::FOX3api.ConfigPlayerLeague();
                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                instance = obj;
            }

            // The format allows field 1 to repeat. Each occurrence overwrites name, so the last
            // one in the stream wins.
            string text = reader.ReadString();
            if (text != null)
            {
                instance.name = text;
            }
        }
        // Only a payload with no fields at all, combined with a null incoming instance, reaches
        // this creation. The result is a record whose name keeps its initial value.
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerLeague obj = new global::FOX3api.ConfigPlayerLeague();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Same shape as the league writer: field 1 (name) is the only field, and a null name produces
    /// no output for this object.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerNationality obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigPlayerNationality))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerNationality), obj.GetType());
        }

        string str = obj.name;
        if (str != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
    }

    /// <summary>
    /// Mirrors the league reader for the nationality record. Field 1 becomes name and other field
    /// numbers are skipped. A null incoming instance is replaced by a freshly registered object at
    /// the first header, or after the loop when the payload is empty.
    /// </summary>
    private static global::FOX3api.ConfigPlayerNationality Read(global::FOX3api.ConfigPlayerNationality instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    global::FOX3api.ConfigPlayerNationality obj = new global::FOX3api.ConfigPlayerNationality();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    instance = obj;
                }
                reader.SkipField();

                continue;
            }

            if (instance == null)
            {
                global::FOX3api.ConfigPlayerNationality obj = new global::FOX3api.ConfigPlayerNationality();
                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                instance = obj;
            }

            string text = reader.ReadString();
            if (text != null)
            {
                instance.name = text;
            }
        }
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerNationality obj = new global::FOX3api.ConfigPlayerNationality();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes up to four fields in ascending number order: name (1), reward (2), rewardType (3) and
    /// shortName (4). The reader's switch accepts them in any order, so this ordering is not needed
    /// for decoding.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerParameterRarity obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::FOX3api.ConfigPlayerParameterRarity))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerParameterRarity), obj.GetType());
        }

        string str = obj.name;
        if (str != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        // WriteInt32 encodes reward as a varint under tag (2 << 3) | 0 = 0x10. For example, reward
        // 150 becomes the bytes 0x10 0x96 0x01. A negative reward takes ten varint bytes because
        // int32 values are sign-extended to 64 bits.
        if (obj.reward != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.reward, writer);
        }
        // FIXED is treated as the default and omitted. The reader never resets rewardType, so
        // this relies on a fresh instance already holding FIXED.
        if (obj.rewardType != global::FOX3api.ConfigPlayerParameterValueType.FIXED)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // The enum is written as an explicit wire number from this switch rather than as a
            // cast. Renumbering the C# enum therefore leaves the stored bytes unchanged, as long
            // as this switch and the reader's switch still agree. Any other underlying value, such
            // as one cast from an arbitrary integer, reaches default and throws.
            switch (obj.rewardType)
            {
                case global::FOX3api.ConfigPlayerParameterValueType.FIXED:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::FOX3api.ConfigPlayerParameterValueType.PERCENT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.rewardType);
                    break;
            }
        }
        // shortName uses field 4 with the length-delimited wire type, so its tag byte is (4 << 3)
        // | 2 = 0x22.
        string text = obj.shortName;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Dispatches each header to one of four cases, so fields may arrive in any order, and a
    /// repeated field overwrites the earlier value. Every case first ensures instance exists,
    /// because the switch cannot know in advance which field will come first in the payload.
    /// </summary>
    private static global::FOX3api.ConfigPlayerParameterRarity Read(global::FOX3api.ConfigPlayerParameterRarity instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // Numbers outside 1 to 4, such as 5, are consumed and discarded, and the
                    // values already in the instance stay untouched.
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    // A null from ReadString leaves name unchanged. This matters when merging into
                    // a caller-supplied instance that already holds a name.
                    string text = reader.ReadString();
                    if (text == null)
                    {
                        break;
                    }

                    instance.name = text;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // The value is assigned even when it is 0. An explicitly encoded zero
                    // therefore resets reward on a merged instance, whereas an omitted field 2
                    // does not.
                    int reward = reader.ReadInt32();
                    instance.reward = reward;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // Must mirror the writer's mapping: 0 is FIXED and 1 is PERCENT.
                    int num2 = reader.ReadInt32();
                    global::FOX3api.ConfigPlayerParameterValueType rewardType;
                    // Example: the byte pair 0x18 0x01 is field 3 holding 1, which maps to
                    // PERCENT. A value of 2, or any negative number, reaches the default branch.
                    switch (num2)
                    {
                        case 0:
                            rewardType = global::FOX3api.ConfigPlayerParameterValueType.FIXED;
                            break;
                        case 1:
                            rewardType = global::FOX3api.ConfigPlayerParameterValueType.PERCENT;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterValueType), num2);
                            // ThrowEnumException is expected to end this branch. The assignment is
                            // there only because the compiler does not treat that call as leaving
                            // the branch, and it requires rewardType to be definitely assigned.
                            rewardType = default(global::FOX3api.ConfigPlayerParameterValueType);
                            break;
                    }
                    instance.rewardType = rewardType;
                    break;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    // As with name, a null shortName from the reader keeps whatever value the
                    // instance already held.
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        instance.shortName = text;
                    }
                    break;
                }
            }
        }
        // An empty payload still produces a default rarity record: reward 0, FIXED, and null
        // strings.
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerParameterRarity obj = new global::FOX3api.ConfigPlayerParameterRarity();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes both screen coordinates as 32-bit floats and the sub-group id as a varint, each
    /// omitted when it equals zero.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerPosition obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::FOX3api.ConfigPlayerPosition))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerPosition), obj.GetType());
        }

        // The check uses float equality. -0f compares equal to 0f, so it is omitted and reads back
        // as whatever the instance holds. NaN compares unequal to everything, so it is always
        // written.
        if (obj.screenX != 0f)
        {
            // Fixed32 stores the float's IEEE 754 bits in four little-endian bytes after the tag
            // byte (1 << 3) | 5 = 0x0D. Every written coordinate therefore takes exactly five
            // bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.screenX, writer);
        }
        if (obj.screenY != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.screenY, writer);
        }
        // subGroupId gets no range check here. Any non-zero int, including a negative one, is
        // written, and the reader stores whatever int32 it decodes.
        if (obj.subGroupId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.subGroupId, writer);
        }
    }

    /// <summary>
    /// Reads the three position fields with the same lazy creation as the other readers. ReadSingle
    /// decodes the four-byte values that the writer produced for fields 1 and 2.
    /// </summary>
    private static global::FOX3api.ConfigPlayerPosition Read(global::FOX3api.ConfigPlayerPosition instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPosition obj = new global::FOX3api.ConfigPlayerPosition();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPosition obj = new global::FOX3api.ConfigPlayerPosition();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    float screenX = reader.ReadSingle();
                    instance.screenX = screenX;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPosition obj = new global::FOX3api.ConfigPlayerPosition();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    float screenY = reader.ReadSingle();
                    instance.screenY = screenY;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPosition obj = new global::FOX3api.ConfigPlayerPosition();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // Assigned unconditionally, so an explicit zero on the wire resets subGroupId
                    // even when merging into an existing instance.
                    int subGroupId = reader.ReadInt32();
                    instance.subGroupId = subGroupId;
                    break;
                }
            }
        }
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerPosition obj = new global::FOX3api.ConfigPlayerPosition();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes name as field 1 and shortName as field 2, reusing one local for both strings. Each is
    /// skipped when it is null.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerPositionGroup obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigPlayerPositionGroup))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerPositionGroup), obj.GetType());
        }

        string text = obj.name;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
        text = obj.shortName;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Reads a position group: field 1 sets name, field 2 sets shortName, and other numbers are
    /// skipped. Null strings leave the current values in place. An empty payload with no incoming
    /// instance returns a new object with both strings at their initial values.
    /// </summary>
    private static global::FOX3api.ConfigPlayerPositionGroup Read(global::FOX3api.ConfigPlayerPositionGroup instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionGroup obj = new global::FOX3api.ConfigPlayerPositionGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionGroup obj = new global::FOX3api.ConfigPlayerPositionGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    string text = reader.ReadString();
                    if (text == null)
                    {
                        break;
                    }

                    instance.name = text;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionGroup obj = new global::FOX3api.ConfigPlayerPositionGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        instance.shortName = text;
                    }
                    break;
                }
            }
        }
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerPositionGroup obj = new global::FOX3api.ConfigPlayerPositionGroup();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// The field numbering differs from the group record. Here the numeric groupId takes field 1
    /// and the strings move to fields 2 and 3, so data written for one of these two types cannot be
    /// read as the other.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPlayerPositionSubGroup obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigPlayerPositionSubGroup))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPlayerPositionSubGroup), obj.GetType());
        }

        // A groupId of 0 is not written, so on a read into a fresh instance, zero and absent look
        // the same.
        if (obj.groupId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.groupId, writer);
        }
        string text = obj.name;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
        text = obj.shortName;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Reads the sub-group record. Cases 1, 2 and 3 must match the writer's field numbers for
    /// groupId, name and shortName respectively.
    /// </summary>
    private static global::FOX3api.ConfigPlayerPositionSubGroup Read(global::FOX3api.ConfigPlayerPositionSubGroup instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionSubGroup obj = new global::FOX3api.ConfigPlayerPositionSubGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionSubGroup obj = new global::FOX3api.ConfigPlayerPositionSubGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    int groupId = reader.ReadInt32();
                    instance.groupId = groupId;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionSubGroup obj = new global::FOX3api.ConfigPlayerPositionSubGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    string text = reader.ReadString();
                    if (text == null)
                    {
                        break;
                    }

                    instance.name = text;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigPlayerPositionSubGroup obj = new global::FOX3api.ConfigPlayerPositionSubGroup();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        instance.shortName = text;
                    }
                    break;
                }
            }
        }
        if (instance == null)
        {
            global::FOX3api.ConfigPlayerPositionSubGroup obj = new global::FOX3api.ConfigPlayerPositionSubGroup();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes the action description as field 1 and the primary parameter enum as field 2.
    /// </summary>
    private static void Write(global::FOX3api.ConfigActionType obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigActionType))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigActionType), obj.GetType());
        }

        string text = obj.description;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
        // PASS is the default and is omitted. A missing field 2 therefore reads back as
        // whatever the instance held, which is PASS only for a fresh object.
        if (obj.type != global::FOX3api.ConfigPlayerPrimaryParameter.PASS)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // The explicit wire numbers are PASS 0, DRIBBLE 1, SHOOT 2, DEFENSE 3 and
            // PHYSICAL 4. The reader's switch must stay identical.
            switch (obj.type)
            {
                case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    // Values outside the five named members, such as one cast from an arbitrary
                    // integer, end up here and abort the write with an exception.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.type);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads description from field 1 and the primary parameter from field 2. Field 2 values 0 to 4
    /// map back to PASS through PHYSICAL, and any other value makes the reader raise an enum
    /// exception.
    /// </summary>
    private static global::FOX3api.ConfigActionType Read(global::FOX3api.ConfigActionType instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigActionType obj = new global::FOX3api.ConfigActionType();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigActionType obj = new global::FOX3api.ConfigActionType();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    string text = reader.ReadString();
                    if (text == null)
                    {
                        break;
                    }

                    instance.description = text;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigActionType obj = new global::FOX3api.ConfigActionType();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // Example: the bytes 0x10 0x02 decode as field 2 holding 2, which gives SHOOT.
                    // When field 2 is absent, type is left unchanged, which for a fresh instance
                    // means its initial value.
                    int num2 = reader.ReadInt32();
                    global::FOX3api.ConfigPlayerPrimaryParameter type;
                    switch (num2)
                    {
                        case 0:
                            type = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                            break;
                        case 1:
                            type = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                            break;
                        case 2:
                            type = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                            break;
                        case 3:
                            type = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                            break;
                        case 4:
                            type = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), num2);
                            // This assignment exists only to satisfy definite assignment after
                            // ThrowEnumException, in the same way as the rewardType reader.
                            type = default(global::FOX3api.ConfigPlayerPrimaryParameter);
                            break;
                    }
                    instance.type = type;
                    break;
                }
            }
        }
        if (instance == null)
        {
            global::FOX3api.ConfigActionType obj = new global::FOX3api.ConfigActionType();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes the background image as field 1, the screen effect as field 2 and the screen name as
    /// field 3. The effect enum is mapped to wire numbers 0 to 5 by the switch below.
    /// </summary>
    private static void Write(global::FOX3api.ConfigBackgroundParams obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::FOX3api.ConfigBackgroundParams))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigBackgroundParams), obj.GetType());
        }

        string text = obj.backgroundImage;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
        // NONE is omitted, just as the other enums omit their zero member.
        if (obj.effect != global::FOX3api.ConfigScreenEffectType.NONE)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // The wire numbers are NONE 0, SNOW 1, SAKURA 2, MOMIZI 3, RAIN 4 and CONFETTI 5. A
            // new effect member needs a case here and in the reader's switch; without one, writing
            // that member falls to default and throws.
            switch (obj.effect)
            {
                case global::FOX3api.ConfigScreenEffectType.NONE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::FOX3api.ConfigScreenEffectType.SNOW:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::FOX3api.ConfigScreenEffectType.SAKURA:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::FOX3api.ConfigScreenEffectType.MOMIZI:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::FOX3api.ConfigScreenEffectType.RAIN:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::FOX3api.ConfigScreenEffectType.CONFETTI:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.effect);
                    break;
            }
        }
        // The string local is reused for screenName after backgroundImage, and both follow the
        // rule that null means the field is omitted.
        text = obj.screenName;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Reads a background record with the same lazy creation, skipping and merge behaviour as the
    /// other readers. Field 2 passes through the effect mapping.
    /// </summary>
    private static global::FOX3api.ConfigBackgroundParams Read(global::FOX3api.ConfigBackgroundParams instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (instance == null)
                    {
                        global::FOX3api.ConfigBackgroundParams obj = new global::FOX3api.ConfigBackgroundParams();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigBackgroundParams obj = new global::FOX3api.ConfigBackgroundParams();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    string text = reader.ReadString();
                    if (text == null)
                    {
                        break;
                    }

                    instance.backgroundImage = text;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigBackgroundParams obj = new global::FOX3api.ConfigBackgroundParams();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }
                    // Example: the bytes 0x10 0x05 yield CONFETTI. A value of 6, or any negative
                    // value, makes ThrowEnumException abort the read.
                    int num2 = reader.ReadInt32();
                    global::FOX3api.ConfigScreenEffectType effect;
                    switch (num2)
                    {
                        case 0:
                            effect = global::FOX3api.ConfigScreenEffectType.NONE;
                            break;
                        case 1:
                            effect = global::FOX3api.ConfigScreenEffectType.SNOW;
                            break;
                        case 2:
                            effect = global::FOX3api.ConfigScreenEffectType.SAKURA;
                            break;
                        case 3:
                            effect = global::FOX3api.ConfigScreenEffectType.MOMIZI;
                            break;
                        case 4:
                            effect = global::FOX3api.ConfigScreenEffectType.RAIN;
                            break;
                        case 5:
                            effect = global::FOX3api.ConfigScreenEffectType.CONFETTI;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(global::FOX3api.ConfigScreenEffectType), num2);
                            effect = default(global::FOX3api.ConfigScreenEffectType);
                            break;
                    }
                    // Assigned even for NONE, so an explicit 0 on the wire clears the effect on a
                    // merged instance, whereas an omitted field 2 leaves it as it was.
                    instance.effect = effect;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        global::FOX3api.ConfigBackgroundParams obj = new global::FOX3api.ConfigBackgroundParams();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        instance = obj;
                    }

                    string text = reader.ReadString();
                    if (text != null)
                    {
                        instance.screenName = text;
                    }
                    break;
                }
            }
        }
        // An empty message yields a default background: null strings and the NONE effect.
        if (instance == null)
        {
            global::FOX3api.ConfigBackgroundParams obj = new global::FOX3api.ConfigBackgroundParams();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }
}
