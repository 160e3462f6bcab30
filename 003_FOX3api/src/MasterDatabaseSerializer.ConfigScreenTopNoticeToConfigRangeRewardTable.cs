/*
 * Converts four configuration record types to and from the protobuf wire format, using one static
 * Write and one static Read per type inside a partial TypeModel. Each Write first rejects any
 * object whose runtime type is not exactly the declared type. It then emits fields in ascending
 * field-number order, skipping integers equal to zero and strings that are null. Each Read loops
 * over field headers until the reader reports no more fields, dispatching on the field number. It
 * creates the target object only when one is first needed, and skips field numbers it does not
 * know. Every Read returns a non-null object, even for an empty message.
 */
using System;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::ProtoBuf.Serializers;
using global::FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel {
    /// <summary>
    /// Fills a ConfigScreenTopNotice from the reader, merging into the instance passed in when it
    /// is non-null and otherwise building a new one. Only field 1 is mapped. Any other field number
    /// is consumed and discarded, so a stream carrying extra fields still parses.
    /// </summary>
    private static global::FOX3api.ConfigScreenTopNotice Read(global::FOX3api.ConfigScreenTopNotice value, ProtoReader source) {
        int num;
        // ReadFieldHeader returns the next field number, or zero or less once the current message
        // or stream has no more fields; that value ends the loop.
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
            case 1 :
                // Creation is deferred until a field actually arrives, so a caller that passes an
                // existing object never has it replaced.
                if((object)value == null) {
                    global::FOX3api.ConfigScreenTopNotice val0 = new global::FOX3api.ConfigScreenTopNotice();
                    // The new instance is registered with the reader before any field is assigned
                    // to it, keeping the reader's object bookkeeping in step with the object being
                    // filled.
                    ProtoReader.NoteObject(val0, source);
                    value = val0;
                }
                int data;
                // The value overwrites whatever the field held before, so if field 1 appears twice
                // in one stream the last occurrence wins.
                data = source.ReadInt32();
                value.leastStarLvThreshold = data;
                break;
            // An unrecognised field number still forces the object into existence, so a message
            // made only of unknown fields yields an empty instance rather than null.
            default:
                if((object)value == null) {
                    global::FOX3api.ConfigScreenTopNotice val1 = new global::FOX3api.ConfigScreenTopNotice();
                    ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                // SkipField uses the wire type from the header just read to know how many bytes to
                // pass over; reading nothing here would leave the reader mid-field and break the
                // next header read.
                source.SkipField();
                break;
            }
        }
        // Reached when the stream held no fields at all and no object was passed in; the method
        // guarantees a non-null result, so an empty message becomes a default-constructed
        // instance.
        if((object)value == null) {
            global::FOX3api.ConfigScreenTopNotice val2 = new global::FOX3api.ConfigScreenTopNotice();
            ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// Serialises a ConfigScreenToBGM as at most one field: field 1, the screen name, as a
    /// length-delimited string.
    /// </summary>
    private static void Write(global::FOX3api.ConfigScreenToBGM value, ProtoWriter dest) {
        // A subclass instance is refused rather than written as its base type, because only the
        // exact type's fields are known here and the data of a subclass would be silently dropped.
        if((object)value.GetType() != (object)typeof(global::FOX3api.ConfigScreenToBGM)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigScreenToBGM), value.GetType());
        }
        string val0 = value.screenName;
        // A null name produces no bytes at all, while an empty string is still written, as tag 10
        // followed by a zero length byte, so readers can tell the two apart only by field
        // presence.
        if((object)val0 != null) {
            // The tag byte is computed as field number times eight plus wire type: 1 * 8 + 2 = 10
            // for a length-delimited field 1.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val0, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigScreenToBGM, merging into the given instance when non-null. Field 1 maps to
    /// the screen name, and every other field is skipped.
    /// </summary>
    private static global::FOX3api.ConfigScreenToBGM Read(global::FOX3api.ConfigScreenToBGM value, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
            case 1 :
                if((object)value == null) {
                    global::FOX3api.ConfigScreenToBGM val0 = new global::FOX3api.ConfigScreenToBGM();
                    ProtoReader.NoteObject(val0, source);
                    value = val0;
                }
                string data;
                // ReadString returns the decoded text of the length-delimited field; a zero-length
                // field gives an empty string, which is assigned like any other value.
                data = source.ReadString();
                // Only a non-null result replaces the current name, so an existing value on a
                // passed-in object is never cleared to null by this step.
                if((object)data != null) {
                    value.screenName = data;
                }
                break;
            default:
                if((object)value == null) {
                    global::FOX3api.ConfigScreenToBGM val1 = new global::FOX3api.ConfigScreenToBGM();
                    ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                // Skipping keeps unknown fields from stopping the parse, at the cost of their data
                // being lost on the next Write.
                source.SkipField();
                break;
            }
        }
        // With no fields present and no object supplied, a fresh instance is returned so callers
        // never receive null.
        if((object)value == null) {
            global::FOX3api.ConfigScreenToBGM val2 = new global::FOX3api.ConfigScreenToBGM();
            ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// Writes all 38 ConfigRarity members as fields 1 to 38, strictly in ascending field order,
    /// which lets readers that expect ordered fields take a fast path. Integers go as varints and
    /// strings as length-delimited fields.
    /// </summary>
    private static void Write(global::FOX3api.ConfigRarity value, ProtoWriter dest) {
        // Exact-type guard, as in the other writers: a derived instance throws before any byte is
        // emitted, so no partial message reaches the writer.
        if((object)value.GetType() != (object)typeof(global::FOX3api.ConfigRarity)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigRarity), value.GetType());
        }
        int val0 = value.from;
        // Only zero is treated as absent; negative numbers are still written, because the test is
        // inequality with zero rather than a sign check.
        if(val0 != 0) {
            // Tag for field 1 as a varint is 1 * 8 + 0 = 8, a single byte.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val0, dest);
        }
        int val1 = value.growthTypeId;
        if(val1 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val1, dest);
        }
        int val2 = value.iconEmblemType;
        if(val2 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
        // String members are omitted only when null, so each colour or font entry that is an empty
        // string still costs a tag byte plus a zero length byte.
        string val3 = value.iconLimitedLevelTextColor;
        if((object)val3 != null) {
            // Field 4 length-delimited gives tag 4 * 8 + 2 = 34.
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(val3, dest);
        }
        string val4 = value.iconRateBarColor;
        if((object)val4 != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(val4, dest);
        }
        string val5 = value.iconRateBarUpColor;
        if((object)val5 != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(val5, dest);
        }
        string val6 = value.iconRateNumberFont;
        if((object)val6 != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(val6, dest);
        }
        string val7 = value.iconRateNumberFontColor;
        if((object)val7 != null) {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(val7, dest);
        }
        string val8 = value.iconRateNumberUpFontColor;
        if((object)val8 != null) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(val8, dest);
        }
        string val9 = value.iconRebirthCountColor;
        if((object)val9 != null) {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(val9, dest);
        }
        string val10 = value.itemBgEffectColor;
        if((object)val10 != null) {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(val10, dest);
        }
        string val11 = value.itemClubNameFont;
        if((object)val11 != null) {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(val11, dest);
        }
        string val12 = value.itemClubNameFontColor;
        if((object)val12 != null) {
            ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
            ProtoWriter.WriteString(val12, dest);
        }
        string val13 = value.itemCreditColor;
        if((object)val13 != null) {
            ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
            ProtoWriter.WriteString(val13, dest);
        }
        // The integer members sit between the string members in field order, so readers must
        // switch between varint and string decoding while walking the fields.
        int val14 = value.itemEmblemType;
        if(val14 != 0) {
            // Field 15 as a varint gives tag 15 * 8 + 0 = 120, the last field number whose tag
            // still fits in one byte.
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val14, dest);
        }
        string val15 = value.itemGlowFilterColor;
        if((object)val15 != null) {
            // From field 16 on, tags need two varint bytes: 16 * 8 + 2 = 130, which exceeds 127
            // and so spills into a second byte.
            ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
            ProtoWriter.WriteString(val15, dest);
        }
        int val16 = value.itemGlowFilterStrength;
        if(val16 != 0) {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val16, dest);
        }
        string val17 = value.itemJerseyNameFont;
        if((object)val17 != null) {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            ProtoWriter.WriteString(val17, dest);
        }
        string val18 = value.itemJerseyNameFontColor;
        if((object)val18 != null) {
            ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
            ProtoWriter.WriteString(val18, dest);
        }
        string val19 = value.itemLimitedTextColor;
        if((object)val19 != null) {
            ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
            ProtoWriter.WriteString(val19, dest);
        }
        string val20 = value.itemRateBarColor;
        if((object)val20 != null) {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            ProtoWriter.WriteString(val20, dest);
        }
        string val21 = value.itemRateBarUpColor;
        if((object)val21 != null) {
            ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
            ProtoWriter.WriteString(val21, dest);
        }
        string val22 = value.itemRateNumberFont;
        if((object)val22 != null) {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(val22, dest);
        }
        string val23 = value.itemRateNumberFontColor;
        if((object)val23 != null) {
            ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
            ProtoWriter.WriteString(val23, dest);
        }
        string val24 = value.itemRateNumberUpFontColor;
        if((object)val24 != null) {
            ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
            ProtoWriter.WriteString(val24, dest);
        }
        string val25 = value.itemRebirthBgColor;
        if((object)val25 != null) {
            ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
            ProtoWriter.WriteString(val25, dest);
        }
        string val26 = value.itemRebirthCountColor;
        if((object)val26 != null) {
            ProtoWriter.WriteFieldHeader(27, WireType.String, dest);
            ProtoWriter.WriteString(val26, dest);
        }
        // Like every integer here, a zero count is simply not written; a reader then keeps
        // whatever value the object already had for that member.
        int val27 = value.limitbreaks;
        if(val27 != 0) {
            ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val27, dest);
        }
        int val28 = value.maturity;
        if(val28 != 0) {
            ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val28, dest);
        }
        int val29 = value.maxLevel;
        if(val29 != 0) {
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val29, dest);
        }
        int val30 = value.maxSkillLevel;
        if(val30 != 0) {
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val30, dest);
        }
        // A null name is left out entirely; when read back into a new object the member keeps its
        // constructor default.
        string val31 = value.name;
        if((object)val31 != null) {
            ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
            ProtoWriter.WriteString(val31, dest);
        }
        int val32 = value.numKadaiSlot;
        if(val32 != 0) {
            ProtoWriter.WriteFieldHeader(33, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val32, dest);
        }
        int val33 = value.reqNumForEvolution;
        if(val33 != 0) {
            ProtoWriter.WriteFieldHeader(34, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val33, dest);
        }
        string val34 = value.shortName;
        if((object)val34 != null) {
            ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
            ProtoWriter.WriteString(val34, dest);
        }
        int val35 = value.stars;
        if(val35 != 0) {
            ProtoWriter.WriteFieldHeader(36, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val35, dest);
        }
        int val36 = value.to;
        if(val36 != 0) {
            ProtoWriter.WriteFieldHeader(37, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val36, dest);
        }
        // Field 38 as a varint has tag 38 * 8 + 0 = 304, encoded as the two bytes 0xB0 0x02 (low
        // seven bits 48 with the continuation bit set, then 304 >> 7 = 2).
        int val37 = value.userPreference;
        if(val37 != 0) {
            ProtoWriter.WriteFieldHeader(38, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val37, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigRarity by mapping field numbers 1 to 38 onto the same members Write emits.
    /// Fields may arrive in any order, and numbers outside that range are skipped. Each case
    /// creates the object on first use, exactly as in the smaller readers.
    /// </summary>
    private static global::FOX3api.ConfigRarity Read(global::FOX3api.ConfigRarity value, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            // One integer local is shared by every varint case, since each case assigns it before
            // use; the string cases use their own locals.
            int data;
            switch(num) {
            // Every case repeats the same lazy creation, because any field can be the first one in
            // the stream and the object must exist before its first assignment.
            case 1 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val0 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val0, source);
                    value = val0;
                }
                // A varint field overwrites the member unconditionally, so a duplicated field
                // number leaves the last value read.
                data = source.ReadInt32();
                value.from = data;
                break;
            case 2 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val1 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                data = source.ReadInt32();
                value.growthTypeId = data;
                break;
            case 3 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val2 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                data = source.ReadInt32();
                value.iconEmblemType = data;
                break;
            case 4 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val3 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val3, source);
                    value = val3;
                }
                // String cases follow one pattern: read the length-delimited text, then assign
                // only when the result is non-null, so an existing value on a merged object is
                // kept otherwise.
                string data0;
                data0 = source.ReadString();
                if((object)data0 != null) {
                    value.iconLimitedLevelTextColor = data0;
                }
                break;
            case 5 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val4 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                string data1;
                data1 = source.ReadString();
                if((object)data1 != null) {
                    value.iconRateBarColor = data1;
                }
                break;
            case 6 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val5 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val5, source);
                    value = val5;
                }
                string data2;
                data2 = source.ReadString();
                if((object)data2 != null) {
                    value.iconRateBarUpColor = data2;
                }
                break;
            case 7 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val6 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val6, source);
                    value = val6;
                }
                string data3;
                data3 = source.ReadString();
                if((object)data3 != null) {
                    value.iconRateNumberFont = data3;
                }
                break;
            case 8 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val7 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val7, source);
                    value = val7;
                }
                string data4;
                data4 = source.ReadString();
                if((object)data4 != null) {
                    value.iconRateNumberFontColor = data4;
                }
                break;
            case 9 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val8 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val8, source);
                    value = val8;
                }
                string data5;
                data5 = source.ReadString();
                if((object)data5 != null) {
                    value.iconRateNumberUpFontColor = data5;
                }
                break;
            case 10 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val9 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val9, source);
                    value = val9;
                }
                string data6;
                data6 = source.ReadString();
                if((object)data6 != null) {
                    value.iconRebirthCountColor = data6;
                }
                break;
            case 11 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val10 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val10, source);
                    value = val10;
                }
                string data7;
                data7 = source.ReadString();
                if((object)data7 != null) {
                    value.itemBgEffectColor = data7;
                }
                break;
            case 12 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val11 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val11, source);
                    value = val11;
                }
                string data8;
                data8 = source.ReadString();
                if((object)data8 != null) {
                    value.itemClubNameFont = data8;
                }
                break;
            case 13 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val12 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val12, source);
                    value = val12;
                }
                string data9;
                data9 = source.ReadString();
                if((object)data9 != null) {
                    value.itemClubNameFontColor = data9;
                }
                break;
            case 14 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val13 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val13, source);
                    value = val13;
                }
                string data10;
                data10 = source.ReadString();
                if((object)data10 != null) {
                    value.itemCreditColor = data10;
                }
                break;
            case 15 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val14 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val14, source);
                    value = val14;
                }
                // Field 15 is an integer among the string fields, matching its position in the
                // writer, so field numbers rather than member types decide the decoding here.
                data = source.ReadInt32();
                value.itemEmblemType = data;
                break;
            case 16 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val15 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val15, source);
                    value = val15;
                }
                string data11;
                data11 = source.ReadString();
                if((object)data11 != null) {
                    value.itemGlowFilterColor = data11;
                }
                break;
            case 17 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val16 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val16, source);
                    value = val16;
                }
                data = source.ReadInt32();
                value.itemGlowFilterStrength = data;
                break;
            case 18 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val17 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val17, source);
                    value = val17;
                }
                string data12;
                data12 = source.ReadString();
                if((object)data12 != null) {
                    value.itemJerseyNameFont = data12;
                }
                break;
            case 19 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val18 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val18, source);
                    value = val18;
                }
                string data13;
                data13 = source.ReadString();
                if((object)data13 != null) {
                    value.itemJerseyNameFontColor = data13;
                }
                break;
            case 20 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val19 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val19, source);
                    value = val19;
                }
                string data14;
                data14 = source.ReadString();
                if((object)data14 != null) {
                    value.itemLimitedTextColor = data14;
                }
                break;
            case 21 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val20 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val20, source);
                    value = val20;
                }
                string data15;
                data15 = source.ReadString();
                if((object)data15 != null) {
                    value.itemRateBarColor = data15;
                }
                break;
            case 22 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val21 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val21, source);
                    value = val21;
                }
                string data16;
                data16 = source.ReadString();
                if((object)data16 != null) {
                    value.itemRateBarUpColor = data16;
                }
                break;
            case 23 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val22 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val22, source);
                    value = val22;
                }
                string data17;
                data17 = source.ReadString();
                if((object)data17 != null) {
                    value.itemRateNumberFont = data17;
                }
                break;
            case 24 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val23 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val23, source);
                    value = val23;
                }
                string data18;
                data18 = source.ReadString();
                if((object)data18 != null) {
                    value.itemRateNumberFontColor = data18;
                }
                break;
            case 25 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val24 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val24, source);
                    value = val24;
                }
                string data19;
                data19 = source.ReadString();
                if((object)data19 != null) {
                    value.itemRateNumberUpFontColor = data19;
                }
                break;
            case 26 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val25 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val25, source);
                    value = val25;
                }
                string data20;
                data20 = source.ReadString();
                if((object)data20 != null) {
                    value.itemRebirthBgColor = data20;
                }
                break;
            case 27 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val26 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val26, source);
                    value = val26;
                }
                string data21;
                data21 = source.ReadString();
                if((object)data21 != null) {
                    value.itemRebirthCountColor = data21;
                }
                break;
            case 28 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val27 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val27, source);
                    value = val27;
                }
                // Members absent from the stream are not touched, so reading into an existing
                // object only updates the fields present; a value written as zero, and therefore
                // omitted, does not reset a nonzero member.
                data = source.ReadInt32();
                value.limitbreaks = data;
                break;
            case 29 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val28 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val28, source);
                    value = val28;
                }
                data = source.ReadInt32();
                value.maturity = data;
                break;
            case 30 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val29 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val29, source);
                    value = val29;
                }
                data = source.ReadInt32();
                value.maxLevel = data;
                break;
            case 31 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val30 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val30, source);
                    value = val30;
                }
                data = source.ReadInt32();
                value.maxSkillLevel = data;
                break;
            case 32 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val31 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val31, source);
                    value = val31;
                }
                string data22;
                data22 = source.ReadString();
                if((object)data22 != null) {
                    // Field 32 fills the name member; like the other strings it is left alone when
                    // the reader returns null.
                    value.name = data22;
                }
                break;
            case 33 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val32 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val32, source);
                    value = val32;
                }
                data = source.ReadInt32();
                value.numKadaiSlot = data;
                break;
            case 34 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val33 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val33, source);
                    value = val33;
                }
                data = source.ReadInt32();
                value.reqNumForEvolution = data;
                break;
            case 35 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val34 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val34, source);
                    value = val34;
                }
                string data23;
                data23 = source.ReadString();
                if((object)data23 != null) {
                    value.shortName = data23;
                }
                break;
            case 36 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val35 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val35, source);
                    value = val35;
                }
                data = source.ReadInt32();
                value.stars = data;
                break;
            case 37 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val36 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val36, source);
                    value = val36;
                }
                data = source.ReadInt32();
                // Field 37 fills the member named to, paired with field 1 for the member named
                // from; the reader imposes no relation between the two values.
                value.to = data;
                break;
            case 38 :
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val37 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val37, source);
                    value = val37;
                }
                data = source.ReadInt32();
                value.userPreference = data;
                break;
            // Any field number outside 1 to 38, for example 39, lands here and is skipped after
            // the object is ensured to exist.
            default:
                if((object)value == null) {
                    global::FOX3api.ConfigRarity val38 = new global::FOX3api.ConfigRarity();
                    ProtoReader.NoteObject(val38, source);
                    value = val38;
                }
                source.SkipField();
                break;
            }
        }
        // An empty message, or one ending before any field, with no object passed in still yields
        // a fresh ConfigRarity whose members are all at their defaults.
        if((object)value == null) {
            global::FOX3api.ConfigRarity val39 = new global::FOX3api.ConfigRarity();
            ProtoReader.NoteObject(val39, source);
            value = val39;
        }
        return value;
    }

    /// <summary>
    /// Serialises a ConfigRangeRewardTable as up to five fields in ascending order, with three
    /// integers as varints and two strings as length-delimited fields. Zero integers and null
    /// strings are omitted.
    /// </summary>
    private static void Write(global::FOX3api.ConfigRangeRewardTable value, ProtoWriter dest) {
        // Refuses derived types, for the same reason as the other writers: only the exact type's
        // members are emitted.
        if((object)value.GetType() != (object)typeof(global::FOX3api.ConfigRangeRewardTable)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigRangeRewardTable), value.GetType());
        }
        int val0 = value.itemsTableId;
        // An items table id of zero writes nothing, so on reading it cannot be told apart from a
        // record that never set the id.
        if(val0 != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val0, dest);
        }
        // Field 2 length-delimited gives tag 2 * 8 + 2 = 18.
        string val1 = value.message;
        if((object)val1 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val1, dest);
        }
        int val2 = value.playersTableId;
        if(val2 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
        // A start of zero is omitted like any other zero integer; a negative start is still
        // written, because only equality with zero is tested.
        int val3 = value.start;
        if(val3 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
        // Field 5 length-delimited gives tag 5 * 8 + 2 = 42; a null title leaves the message
        // ending after field 4.
        string val4 = value.title;
        if((object)val4 != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(val4, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigRangeRewardTable, mapping fields 1 to 5 back onto the members Write emits.
    /// Other fields are skipped, and a non-null object is always returned.
    /// </summary>
    private static global::FOX3api.ConfigRangeRewardTable Read(global::FOX3api.ConfigRangeRewardTable value, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            // The shared integer local serves fields 1, 3 and 4, each assigning it before use.
            int data;
            switch(num) {
            case 1 :
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val0 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val0, source);
                    value = val0;
                }
                // The items table id is overwritten by each occurrence of field 1; a second
                // occurrence in one stream replaces the first.
                data = source.ReadInt32();
                value.itemsTableId = data;
                break;
            case 2 :
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val1 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                string data0;
                // A null result from the reader leaves the existing message untouched; any text,
                // including an empty string, replaces it.
                data0 = source.ReadString();
                if((object)data0 != null) {
                    value.message = data0;
                }
                break;
            case 3 :
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val2 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                // Field 3 fills the players table id; if absent, the member keeps its prior or
                // default value rather than being reset.
                data = source.ReadInt32();
                value.playersTableId = data;
                break;
            case 4 :
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val3 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val3, source);
                    value = val3;
                }
                // Field 4 fills start, read as a signed 32-bit varint, so negative values written
                // by Write round-trip unchanged.
                data = source.ReadInt32();
                value.start = data;
                break;
            case 5 :
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val4 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                string data1;
                // The title follows the same null-preserving rule as the message field.
                data1 = source.ReadString();
                if((object)data1 != null) {
                    value.title = data1;
                }
                break;
            // Unknown field numbers, such as 6, are consumed by SkipField so the loop can continue
            // with the next header.
            default:
                if((object)value == null) {
                    global::FOX3api.ConfigRangeRewardTable val5 = new global::FOX3api.ConfigRangeRewardTable();
                    ProtoReader.NoteObject(val5, source);
                    value = val5;
                }
                source.SkipField();
                break;
            }
        }
        // Guarantees the non-null result for an empty message, as in every reader here: a fresh
        // instance with default members is returned.
        if((object)value == null) {
            global::FOX3api.ConfigRangeRewardTable val6 = new global::FOX3api.ConfigRangeRewardTable();
            ProtoReader.NoteObject(val6, source);
            value = val6;
        }
        return value;
    }
}
