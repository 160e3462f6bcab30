/*
 * Provides static Write and Read routines for the FOX3api config classes inside a TypeModel
 * subclass. Each Write first rejects any runtime subtype, then emits fields in ascending number,
 * leaving out zero numbers and null strings. Each Read loops over field headers until the reader
 * reports the end of the message. It creates the target lazily and registers it with NoteObject,
 * assigns known fields, skips unknown ones, and returns a fresh default instance for an empty
 * message. Enum fields are checked against a fixed list of numbers on both sides.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Decodes a ConfigPlayerItem, merging into actualValue when the caller passes one and building
    /// a new instance otherwise; fields may arrive in any order, and a repeated field number
    /// overwrites the earlier value, so the last occurrence wins.
    /// </summary>
    private static global::FOX3api.ConfigPlayerItem Read(global::FOX3api.ConfigPlayerItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current message, which ends the loop;
        // each positive result is the number of the next field.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created only when the first field is seen, so an object
                    // supplied by the caller is reused and never replaced.
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        // NoteObject registers the new instance with the reader right after
                        // construction and before any field is assigned, so reference tracking
                        // sees the same object that is returned.
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Reads a varint as a signed 32-bit value; for example, the bytes 08 05 give
                    // field 1 with breakLevel 5.
                    actualValue.breakLevel = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Level is field 2 with tag byte 0x10, and a value of 300 arrives as 0x10 0xAC
                    // 0x02.
                    actualValue.level = source.ReadInt32();
                    break;
                case 3:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Rarity is field 3 with tag 0x18, and it is taken as any Int32 without
                    // checking it against a list.
                    actualValue.rarity = source.ReadInt32();
                    break;
                case 4:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.skillLevel = source.ReadInt32();
                    break;
                case 5:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // TypeId is field 5 with tag 0x28, the highest number this reader recognizes.
                    actualValue.typeId = source.ReadInt32();
                    break;
                // An unknown field number still causes the instance to be created, then SkipField
                // consumes the value by its wire type so the loop can go on at the next header.
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // Reached when the message had no fields and no instance was passed in, so an empty
        // payload still yields a default ConfigPlayerItem, never null.
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigPlayerItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Encodes a ConfigGachaTicketItem into dest; obj must be non-null, because GetType on a null
    /// reference throws before anything is written.
    /// </summary>
    private static void Write(global::FOX3api.ConfigGachaTicketItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // This is an exact type check: an instance of any class derived from ConfigGachaTicketItem
        // goes to ThrowUnexpectedSubtype instead of being written with this type's layout.
        if(obj.GetType() != typeof(global::FOX3api.ConfigGachaTicketItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigGachaTicketItem), obj.GetType());
        {
            string value = (string)obj.type;
            // Null is the only string value skipped, so an empty string is written as header 0x0A
            // followed by length 0.
            if (value != null)
            {
                // WireType.String is the length-delimited type, so the header announces a length
                // prefix that WriteString then supplies together with the UTF-8 bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigGachaTicketItem with the same lazy-creation loop as the other readers, and
    /// only field 1 is recognized.
    /// </summary>
    private static global::FOX3api.ConfigGachaTicketItem Read(global::FOX3api.ConfigGachaTicketItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigGachaTicketItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        // ReadString consumes the length prefix and the UTF-8 bytes that follow
                        // the 0x0A header.
                        string value = (string)source.ReadString();
                        // A null result leaves the previous type value, which on a new instance is
                        // the empty-string initializer.
                        if (value != null)
                        {
                            actualValue.type = value;
                        }
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigGachaTicketItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // Empty input returns a new instance whose type is the empty string, not null.
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigGachaTicketItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Encodes the currency type enum as field 1 in varint form, after the same exact-type check as
    /// the other writers.
    /// </summary>
    private static void Write(global::FOX3api.ConfigCurrencyItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // An instance of a subclass of ConfigCurrencyItem is refused here, even though
        // ConfigCurrencyItem itself derives from ConfigItem.
        if(obj.GetType() != typeof(global::FOX3api.ConfigCurrencyItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigCurrencyItem), obj.GetType());
        {
            global::FOX3api.ConfigCurrencyType value = (global::FOX3api.ConfigCurrencyType)obj.type;
            // Numeric 0 counts as the default and produces no bytes at all, so only a nonzero
            // value reaches the header and the switch below.
            if(value != (global::FOX3api.ConfigCurrencyType)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // The switch lists the enum numbers this writer maps to integers, and any other
                // value is passed to ThrowEnumException.
                switch(value)
                {
                    case (global::FOX3api.ConfigCurrencyType)0:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigCurrencyItem, reading field 1 as an int and checking it against the known
    /// enum numbers before storing it.
    /// </summary>
    private static global::FOX3api.ConfigCurrencyItem Read(global::FOX3api.ConfigCurrencyItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigCurrencyItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        // Enum values travel as plain varint integers, so the number is read first
                        // and converted only after the switch accepts it.
                        int value = (int)source.ReadInt32();
                        global::FOX3api.ConfigCurrencyType newValue;
                        switch (value)
                        {
                            case 0:
                                newValue = (global::FOX3api.ConfigCurrencyType)value;
                                break;
                            default:
                                // ThrowEnumException raises the error for any number outside the
                                // list, here anything but 0; the assignment after it exists only
                                // so newValue is definitely assigned for the compiler.
                                source.ThrowEnumException(typeof(global::FOX3api.ConfigCurrencyType), value);
                                newValue = default(global::FOX3api.ConfigCurrencyType);
                                break;
                        }
                        // Reached only with an accepted number, so this path never stores an
                        // unlisted enum value in type.
                        actualValue.type = newValue;
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigCurrencyItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // With no field 1 in the input, type keeps its COINS initializer on the returned instance.
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigCurrencyItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Encodes ConfigPoint as field 1, where the numbers 1 and 2 each fit in one varint byte, so
    /// value 2 becomes 08 02.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPointItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigPointItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPointItem), obj.GetType());
        {
            global::FOX3api.ConfigPoint value = (global::FOX3api.ConfigPoint)obj.type;
            // Zero is omitted, and a reader of the resulting message keeps the instance's initial
            // type rather than setting 0 explicitly.
            if(value != (global::FOX3api.ConfigPoint)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                switch(value)
                {
                    case (global::FOX3api.ConfigPoint)0:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    case (global::FOX3api.ConfigPoint)1:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    case (global::FOX3api.ConfigPoint)2:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigPointItem, accepting field 1 only when it holds 0, 1 or 2.
    /// </summary>
    private static global::FOX3api.ConfigPointItem Read(global::FOX3api.ConfigPointItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPointItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        int value = (int)source.ReadInt32();
                        global::FOX3api.ConfigPoint newValue;
                        // Each accepted case casts the same int, and listing them one by one keeps
                        // any other number, such as 3 or -1, on the default path that throws.
                        switch (value)
                        {
                            case 0:
                                newValue = (global::FOX3api.ConfigPoint)value;
                                break;
                            case 1:
                                newValue = (global::FOX3api.ConfigPoint)value;
                                break;
                            case 2:
                                newValue = (global::FOX3api.ConfigPoint)value;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::FOX3api.ConfigPoint), value);
                                newValue = default(global::FOX3api.ConfigPoint);
                                break;
                        }
                        actualValue.type = newValue;
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigPointItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // With no fields, the result is a new instance still holding its BONDS initializer.
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigPointItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes up to three fields in the order 1, 2, 3: club id and league id as varints when
    /// nonzero, then rank when it is not null.
    /// </summary>
    private static void Write(global::FOX3api.ConfigClubEmblemItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigClubEmblemItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigClubEmblemItem), obj.GetType());
        {
            int value = (int)obj.clubId;
            // For example, clubId 150 is emitted as tag 0x08 then the varint bytes 0x96 0x01,
            // because 150 needs more than seven bits.
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.leagueId;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // Rank uses field 3 here, while ConfigLeagueEmblemItem's writer puts rank under field
            // 2, so the two layouts cannot be swapped.
            string value = (string)obj.rank;
            if (value != null)
            {
                // The tag byte for this header is 0x1A, meaning field 3 with the length-delimited
                // wire type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigClubEmblemItem, assigning club id and league id directly from varints and
    /// rank only when the string read is non-null.
    /// </summary>
    private static global::FOX3api.ConfigClubEmblemItem Read(global::FOX3api.ConfigClubEmblemItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigClubEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // ClubId is set as read, so a later field 1 in the same message overwrites it.
                    actualValue.clubId = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigClubEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.leagueId = source.ReadInt32();
                    break;
                case 3:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigClubEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        string value = (string)source.ReadString();
                        // A null string keeps the current rank, so merging into an existing
                        // instance never clears it to null.
                        if (value != null)
                        {
                            actualValue.rank = value;
                        }
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigClubEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigClubEmblemItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes league id as field 1 and rank as field 2, the club emblem layout without the club id;
    /// a leagueId of 0 with a null rank produces an empty message.
    /// </summary>
    private static void Write(global::FOX3api.ConfigLeagueEmblemItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigLeagueEmblemItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigLeagueEmblemItem), obj.GetType());
        {
            int value = (int)obj.leagueId;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            string value = (string)obj.rank;
            if (value != null)
            {
                // The header here is 0x12, field 2 with the length-delimited type, against 0x1A
                // for rank in the club emblem layout.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigLeagueEmblemItem: field 1 sets leagueId, field 2 sets rank when non-null,
    /// and everything else is skipped.
    /// </summary>
    private static global::FOX3api.ConfigLeagueEmblemItem Read(global::FOX3api.ConfigLeagueEmblemItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigLeagueEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.leagueId = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigLeagueEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        string value = (string)source.ReadString();
                        if (value != null)
                        {
                            actualValue.rank = value;
                        }
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigLeagueEmblemItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // A club emblem payload read here has its field 3 rank skipped and its club id
                    // taken as leagueId, because field 1 means leagueId in this type.
                    source.SkipField();
                    break;
            }
        }
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigLeagueEmblemItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes expireTimeMin as field 1 and the recovery type enum as field 2, leaving out each one
    /// when it is zero.
    /// </summary>
    private static void Write(global::FOX3api.ConfigExpireRecoveryItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigExpireRecoveryItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigExpireRecoveryItem), obj.GetType());
        {
            int value = (int)obj.expireTimeMin;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            global::FOX3api.ConfigRecoveryType value = (global::FOX3api.ConfigRecoveryType)obj.type;
            if(value != (global::FOX3api.ConfigRecoveryType)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // Recovery type 1 is written as header 0x10 then 0x01, and numbers other than 0
                // and 1 go to ThrowEnumException.
                switch(value)
                {
                    case (global::FOX3api.ConfigRecoveryType)0:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    case (global::FOX3api.ConfigRecoveryType)1:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigExpireRecoveryItem, storing expireTimeMin with no range check and requiring
    /// the type to be 0 or 1.
    /// </summary>
    private static global::FOX3api.ConfigExpireRecoveryItem Read(global::FOX3api.ConfigExpireRecoveryItem actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigExpireRecoveryItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Negative numbers are accepted, and the ten-byte two's-complement form
                    // decodes back to the original int.
                    actualValue.expireTimeMin = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigExpireRecoveryItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    {
                        // Read as an int first so an out-of-range number can be rejected before it
                        // is cast to ConfigRecoveryType.
                        int value = (int)source.ReadInt32();
                        global::FOX3api.ConfigRecoveryType newValue;
                        switch (value)
                        {
                            case 0:
                                newValue = (global::FOX3api.ConfigRecoveryType)value;
                                break;
                            case 1:
                                newValue = (global::FOX3api.ConfigRecoveryType)value;
                                break;
                            default:
                                // Input 2, for example, reaches this call, and the default
                                // assignment to newValue only keeps the compiler satisfied.
                                source.ThrowEnumException(typeof(global::FOX3api.ConfigRecoveryType), value);
                                newValue = default(global::FOX3api.ConfigRecoveryType);
                                break;
                        }
                        // Type is assigned only after the switch accepts 0 or 1.
                        actualValue.type = newValue;
                    }
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigExpireRecoveryItem();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigExpireRecoveryItem();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes dropProbability as a fixed 32-bit float in field 1 and itemId as a varint in field 2.
    /// </summary>
    private static void Write(global::FOX3api.ConfigItemReward obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigItemReward)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigItemReward), obj.GetType());
        {
            float value = (float)obj.dropProbability;
            // This is a float comparison with zero: 0.0f and -0.0f both compare equal and are
            // omitted, while NaN compares unequal and is written.
            if (value != (float)0)
            {
                // Fixed32 matches the FixedSize format on the property, so the value always takes
                // four bytes after the 0x0D tag, whatever its size.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
                global::ProtoBuf.ProtoWriter.WriteSingle(value, dest);
            }
        }
        {
            int value = (int)obj.itemId;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes a ConfigItemReward, reading field 1 as a four-byte float and field 2 as a varint
    /// int.
    /// </summary>
    private static global::FOX3api.ConfigItemReward Read(global::FOX3api.ConfigItemReward actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // ReadSingle decodes the four-byte little-endian value that the writer
                    // produced with WriteSingle.
                    actualValue.dropProbability = source.ReadSingle();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // ItemId is field 2 here, whereas ConfigItemTableReward stores itemId as field
                    // 1.
                    actualValue.itemId = source.ReadInt32();
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigItemReward();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        // Returns the caller's instance when one was passed, so the values read are merged into
        // it.
        return actualValue;
    }


    /// <summary>
    /// Writes the eight ConfigItemRewards ints as varint fields 1 to 8 in declaration order,
    /// skipping each one that is zero, so an all-zero object produces no bytes.
    /// </summary>
    private static void Write(global::FOX3api.ConfigItemRewards obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigItemRewards)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigItemRewards), obj.GetType());
        {
            int value = (int)obj.dropTable1Id;
            // Each block stands alone, so a zero id with a nonzero probability still emits only
            // the probability, field 2.
            if (value != (int)0)
            {
                // Tag 0x08 comes first, then the varint id; the probability of the same slot
                // follows at once as field 2 when it is nonzero.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.dropTable1Probability;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.dropTable2Id;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.dropTable2Probability;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.dropTable3Id;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.dropTable3Probability;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // Max is field 7 and min is field 8, so max is emitted before min; max 10 gives the
            // bytes 38 0A.
            int value = (int)obj.max;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // A min of 1 gives the bytes 40 01, the last pair this writer can emit.
            int value = (int)obj.min;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes ConfigItemRewards by field number, with each known case a direct varint assignment,
    /// so the slots can arrive in any order and missing ones stay zero.
    /// </summary>
    private static global::FOX3api.ConfigItemRewards Read(global::FOX3api.ConfigItemRewards actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Field 1 goes to the first slot's id, and the pairs map as 1/2, 3/4 and 5/6
                    // for ids and probabilities.
                    actualValue.dropTable1Id = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Probabilities are plain ints, read without any bound.
                    actualValue.dropTable1Probability = source.ReadInt32();
                    break;
                case 3:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.dropTable2Id = source.ReadInt32();
                    break;
                case 4:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.dropTable2Probability = source.ReadInt32();
                    break;
                case 5:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.dropTable3Id = source.ReadInt32();
                    break;
                case 6:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.dropTable3Probability = source.ReadInt32();
                    break;
                case 7:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Field 7 is max and field 8 is min, and neither is compared with the other
                    // when read.
                    actualValue.max = source.ReadInt32();
                    break;
                case 8:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    actualValue.min = source.ReadInt32();
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemRewards();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Any number other than 1 to 8 is skipped, after the instance is created, so a
                    // message with only unknown fields still returns an object.
                    source.SkipField();
                    break;
            }
        }
        // An empty message gives a ConfigItemRewards with all eight values zero.
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigItemRewards();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes itemId as field 1 and weight as field 2, both varints left out at zero, so itemId 7
    /// with weight 3 becomes 08 07 10 03.
    /// </summary>
    private static void Write(global::FOX3api.ConfigItemTableReward obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FOX3api.ConfigItemTableReward)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigItemTableReward), obj.GetType());
        {
            int value = (int)obj.itemId;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.weight;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }


    /// <summary>
    /// Decodes ConfigItemTableReward: reading 08 07 10 03 sets itemId 7, then weight 3, and the
    /// loop stops when ReadFieldHeader returns zero at the end of the message.
    /// </summary>
    private static global::FOX3api.ConfigItemTableReward Read(global::FOX3api.ConfigItemTableReward actualValue, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemTableReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Because the value is assigned directly, a duplicate field 1 replaces the
                    // earlier itemId.
                    actualValue.itemId = source.ReadInt32();
                    break;
                case 2:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemTableReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    // Weight is stored as read, including zero or negative numbers.
                    actualValue.weight = source.ReadInt32();
                    break;
                default:
                    if (actualValue == null)
                    {
                        actualValue = new global::FOX3api.ConfigItemTableReward();
                        global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (actualValue == null)
        {
            actualValue = new global::FOX3api.ConfigItemTableReward();
            global::ProtoBuf.ProtoReader.NoteObject(actualValue, source);
        }
        return actualValue;
    }


    /// <summary>
    /// Writes a ConfigTacticPoint with balance, kadaiType, power, speed, stars and technique as
    /// fields 1 to 6, each a varint left out when zero.
    /// </summary>
    private static void Write(global::FOX3api.ConfigTacticPoint obj, global::ProtoBuf.ProtoWriter dest)
    {
        // This is the same exact-type guard as in the other writers, and a null obj fails at the
        // GetType call.
        if(obj.GetType() != typeof(global::FOX3api.ConfigTacticPoint)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigTacticPoint), obj.GetType());
        {
            // Balance is field 1 with tag 0x08, and like every int here it is written only when
            // nonzero.
            int value = (int)obj.balance;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // KadaiType is a ConfigPlayerPrimaryParameter enum: the nonzero values 1 to 4 are
            // written as one varint byte after tag 0x10, and any other number goes to
            // ThrowEnumException.
            global::FOX3api.ConfigPlayerPrimaryParameter value = (global::FOX3api.ConfigPlayerPrimaryParameter)obj.kadaiType;
            if(value != (global::FOX3api.ConfigPlayerPrimaryParameter)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                switch(value)
                {
                    case (global::FOX3api.ConfigPlayerPrimaryParameter)0:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    case (global::FOX3api.ConfigPlayerPrimaryParameter)1:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    case (global::FOX3api.ConfigPlayerPrimaryParameter)2:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    case (global::FOX3api.ConfigPlayerPrimaryParameter)3:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        break;
                    case (global::FOX3api.ConfigPlayerPrimaryParameter)4:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                        break;
                }
            }
        }
        {
            // Power follows as field 3, so the number fields after the enum keep their ascending
            // field order.
            int value = (int)obj.power;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // Speed is field 4 with tag 0x20, and stars, next, is field 5 with tag 0x28.
            int value = (int)obj.speed;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = (int)obj.stars;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            // Technique, field 6, is the last field written; for example, technique 20 produces 30
            // 14.
            int value = (int)obj.technique;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }

}
