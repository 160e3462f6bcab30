/*
 * Serializes ConfigKitHotspotType values and ClientKitHotspot objects with protobuf-net's
 * low-level ProtoWriter and ProtoReader, and maps types to integer keys. Enum values are limited
 * to 0 through 6 in both directions, and anything else throws. A ClientKitHotspot is written as
 * four Fixed32 float fields numbered 1, 2, 4 and 5, and read back field by field into an existing
 * or newly created object. Each Write and its matching Read share field numbers and wire types, so
 * a change to one must be mirrored in the other.
 */
using System;

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
    private static void Write(global::FOX3api.ConfigKitHotspotType obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The header for field 1 is emitted before the value is checked, so an out-of-range value
        // throws after the header is already in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Each accepted value is written as its own integer, so 4 goes out as varint 4; a
            // value such as 7 reaches ThrowEnumException.
            if (obj == (global::FOX3api.ConfigKitHotspotType)0) ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)1) ProtoBuf.ProtoWriter.WriteInt32(1, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)2) ProtoBuf.ProtoWriter.WriteInt32(2, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)3) ProtoBuf.ProtoWriter.WriteInt32(3, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)4) ProtoBuf.ProtoWriter.WriteInt32(4, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)5) ProtoBuf.ProtoWriter.WriteInt32(5, dest);
            else if (obj == (global::FOX3api.ConfigKitHotspotType)6) ProtoBuf.ProtoWriter.WriteInt32(6, dest);
            else ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
    }

    private static global::FOX3api.ConfigKitHotspotType Read(global::FOX3api.ConfigKitHotspotType value, global::ProtoBuf.ProtoReader source)
    {
        global::FOX3api.ConfigKitHotspotType result = default(global::FOX3api.ConfigKitHotspotType);
        // Only the value is read here; the caller has already consumed the field header.
        int token = source.ReadInt32();
        switch(token)
        {
            case 0: result = (global::FOX3api.ConfigKitHotspotType)0; break;
            case 1: result = (global::FOX3api.ConfigKitHotspotType)1; break;
            case 2: result = (global::FOX3api.ConfigKitHotspotType)2; break;
            case 3: result = (global::FOX3api.ConfigKitHotspotType)3; break;
            case 4: result = (global::FOX3api.ConfigKitHotspotType)4; break;
            case 5: result = (global::FOX3api.ConfigKitHotspotType)5; break;
            case 6: result = (global::FOX3api.ConfigKitHotspotType)6; break;
            // An unknown token such as 9 throws instead of being stored as an undefined enum
            // value.
            default: source.ThrowEnumException(typeof(global::FOX3api.ConfigKitHotspotType), token); break;
        }
        return result;
    }

    private static void Write(global::ClientKitHotspot obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws rather than losing its extra
        // data.
        if (obj.GetType() != typeof(global::ClientKitHotspot)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ClientKitHotspot), obj.GetType());
            float tmp1 = obj.bottom;
            // A value equal to 0f is left off the wire and reads back as 0f on a new object; -0f
            // compares equal to 0f and is skipped too, while NaN is written.
            if (tmp1 != default(float))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(tmp1, dest);
            }
            float tmp2 = obj.left;
            if (tmp2 != default(float))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(tmp2, dest);
            }
            float tmp4 = obj.right;
            if (tmp4 != default(float))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(tmp4, dest);
            }
            float tmp5 = obj.top;
            if (tmp5 != default(float))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(tmp5, dest);
            }
    }

    private static global::ClientKitHotspot Read(global::ClientKitHotspot obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 or less at the end of the message, which ends the loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            float tmp;
            switch(fieldNumber)
            {
                case 1:
                    // The object is created only when the first field arrives and is registered
                    // with NoteObject; a passed-in object is updated in place, so fields absent
                    // from the stream keep their old values.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
                    tmp = source.ReadSingle();
                    obj.bottom = tmp;
                    break;
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
                    tmp = source.ReadSingle();
                    obj.left = tmp;
                    break;
                case 4:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
                    tmp = source.ReadSingle();
                    obj.right = tmp;
                    break;
                case 5:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
                    tmp = source.ReadSingle();
                    obj.top = tmp;
                    break;
                // Field number 3 and any other unlisted number are skipped, which lets newer data
                // carrying extra fields still load.
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
                    source.SkipField();
                    break;
            }
        }
        // An empty message still returns a new, registered object rather than null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::ClientKitHotspot(), source);
        return obj;
    }
    protected override int GetKeyImpl(System.Type type)
    {
        int result;
        // Types not in knownTypes get -1.
        return knownTypes.TryGetValue(type, out result) ? result : -1;
    }
}
