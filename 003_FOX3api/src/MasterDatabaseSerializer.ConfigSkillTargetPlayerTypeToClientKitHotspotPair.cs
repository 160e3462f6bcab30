/*
 * Converts kit, lightmap, glyph and vector data to and from the protobuf wire format by hand, with
 * one static Write/Read overload pair per type on the serializer partial class. Writers emit a
 * field header and then the value, and they nest child objects as length-delimited sub-items
 * between StartSubItem and EndSubItem. Readers loop over field headers until ReadFieldHeader
 * returns 0, dispatch on the field number and skip any field they do not know. Dictionaries travel
 * as repeated entry messages with the key in field 1 and the value in field 2. Enums travel as
 * fixed ordinals, and an unlisted value throws.
 */
using System;
using System.Collections.Generic;
using ConfigSkillTargetPlayerType = FOX3api.ConfigSkillTargetPlayerType;
using ConfigKitType = FOX3api.ConfigKitType;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Consumes only the varint payload, with no field header, and maps ordinal 0 to ALLY and 1 to
    /// ENEMY. Any other number, for example 2, makes the reader throw instead of producing an
    /// undefined enum value.
    /// </summary>
    private static FOX3api.ConfigSkillTargetPlayerType Read(FOX3api.ConfigSkillTargetPlayerType a, ProtoBuf.ProtoReader b)
    {
        // Initialised only so the variable is definitely assigned on the default path.
        // ThrowEnumException throws there, so a successful read always overwrites this value
        // before the return.
        FOX3api.ConfigSkillTargetPlayerType result = default(FOX3api.ConfigSkillTargetPlayerType);
        int num = b.ReadInt32();
        switch (num)
        {
            case 0:
                result = FOX3api.ConfigSkillTargetPlayerType.ALLY;
                break;
            case 1:
                result = FOX3api.ConfigSkillTargetPlayerType.ENEMY;
                break;
            default:
                b.ThrowEnumException(typeof(FOX3api.ConfigSkillTargetPlayerType), num);
                break;
        }
        return result;
    }

    /// <summary>
    /// Encodes one ConfigKitType-to-ClientKit dictionary entry as a message body. The key goes in
    /// field 1 as a varint ordinal and the value goes in field 2 as a nested message.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit> a, ProtoBuf.ProtoWriter b)
    {
        FOX3api.ConfigKitType key = a.Key;
        // The header is written before the switch, so the key is always present, even for HOME
        // (ordinal 0). An unmapped key throws after its header is already in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        switch (key)
        {
            case FOX3api.ConfigKitType.HOME:
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
                break;
            case FOX3api.ConfigKitType.AWAY:
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
                break;
            case FOX3api.ConfigKitType.GOALIE_HOME:
                ProtoBuf.ProtoWriter.WriteInt32(2, b);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(b, key);
                break;
        }
        ClientKit value = a.Value;
        // A null value is left out entirely. The matching Read then keeps whatever value the
        // incoming pair held, which is null for a default pair.
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            // The token returned here must be passed to EndSubItem after the nested write, so the
            // value's bytes are closed off as one length-delimited block.
            SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, b);
            MasterDatabaseSerializer.Write(value, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
    }
    /// <summary>
    /// Decodes one entry message into a pair. Both halves start from the pair passed in, so a field
    /// missing from the stream leaves that half unchanged; for example, a message holding only
    /// field 1 with value 2 yields (GOALIE_HOME, a.Value).
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit> Read(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit> a, ProtoBuf.ProtoReader b)
    {
        // Scratch variable for the switch. The real result is carried in configKitType, which
        // changes only when field 1 is read.
        FOX3api.ConfigKitType key = default(FOX3api.ConfigKitType);
        FOX3api.ConfigKitType configKitType = a.Key;
        ClientKit clientKit = a.Value;
        int num;
        // Loops until ReadFieldHeader returns 0 at the end of the sub-item. A field that repeats
        // overwrites the earlier one, so the last occurrence wins.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 1)
            {
                if (num2 != 2)
                {
                    // Any field other than 1 and 2 is skipped, which keeps the reader positioned
                    // at the next header.
                    b.SkipField();
                }
                else
                {
                    ClientKit input = clientKit;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // The current value is passed in so the nested reader can fill an existing
                    // ClientKit. A null return leaves the previous value in place.
                    ClientKit clientKit2 = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if (clientKit2 != null)
                    {
                        clientKit = clientKit2;
                    }
                }
            }
            else
            {
                int num3 = b.ReadInt32();
                switch (num3)
                {
                    case 0:
                        key = FOX3api.ConfigKitType.HOME;
                        break;
                    case 1:
                        key = FOX3api.ConfigKitType.AWAY;
                        break;
                    case 2:
                        key = FOX3api.ConfigKitType.GOALIE_HOME;
                        break;
                    default:
                        b.ThrowEnumException(typeof(FOX3api.ConfigKitType), num3);
                        break;
                }
                configKitType = key;
            }
        }
        // KeyValuePair has no setters, so a new pair is built from the tracked key and value.
        // Reassigning the parameter only changes the local copy that is returned.
        a = new System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit>(configKitType, clientKit);
        return a;
    }
    /// <summary>
    /// Writes FarPath as field 10 and NearPath as field 20, each only when non-null. An object with
    /// both paths null produces an empty body.
    /// </summary>
    private static void Write(LightmapPathData a, ProtoBuf.ProtoWriter b)
    {
        // Only an exact LightmapPathData is accepted. A derived instance throws here instead of
        // being written as its base type.
        if (a.GetType() != typeof(LightmapPathData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LightmapPathData), a.GetType());
        }
        string farPath = a.FarPath;
        if (farPath != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(farPath, b);
        }
        string nearPath = a.NearPath;
        if (nearPath != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(nearPath, b);
        }
    }
    /// <summary>
    /// Fills the passed object from fields 10 and 20, or fills a new one when a is null. The new
    /// instance is created at the first field and registered with the reader through NoteObject.
    /// </summary>
    private static LightmapPathData Read(LightmapPathData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (num2 != 20)
                {
                    if (a == null)
                    {
                        LightmapPathData lightmapPathData = new LightmapPathData();
                        ProtoBuf.ProtoReader.NoteObject(lightmapPathData, b);
                        a = lightmapPathData;
                    }
                    // The object is created even before an unknown field is skipped, so a message
                    // containing only unrecognised fields still returns an instance.
                    b.SkipField();
                }
                else
                {
                    if (a == null)
                    {
                        LightmapPathData lightmapPathData2 = new LightmapPathData();
                        ProtoBuf.ProtoReader.NoteObject(lightmapPathData2, b);
                        a = lightmapPathData2;
                    }
                    string text = b.ReadString();
                    if (text != null)
                    {
                        a.NearPath = text;
                    }
                }
            }
            else
            {
                if (a == null)
                {
                    LightmapPathData lightmapPathData3 = new LightmapPathData();
                    ProtoBuf.ProtoReader.NoteObject(lightmapPathData3, b);
                    a = lightmapPathData3;
                }
                string text2 = b.ReadString();
                if (text2 != null)
                {
                    a.FarPath = text2;
                }
            }
        }
        // a can still be null here only when the message had no fields at all, such as a
        // zero-length sub-item. Creating an object here keeps the result non-null.
        if (a == null)
        {
            LightmapPathData lightmapPathData4 = new LightmapPathData();
            ProtoBuf.ProtoReader.NoteObject(lightmapPathData4, b);
            a = lightmapPathData4;
        }
        return a;
    }
    /// <summary>
    /// Writes LightmapIndex as field 10 only when it is non-zero. LightmapScaleOffset is always
    /// written as nested field 20, and when all its components are zero the nested message is empty
    /// because the vector writer omits zeros.
    /// </summary>
    private static void Write(ModelLightmapData a, ProtoBuf.ProtoWriter b)
    {
        int lightmapIndex = a.LightmapIndex;
        if (lightmapIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(lightmapIndex, b);
        }
        UnityVector4 lightmapScaleOffset = a.LightmapScaleOffset;
        ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.String, b);
        SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
        MasterDatabaseSerializer.Write(lightmapScaleOffset, b);
        // The token from StartSubItem is closed only after the vector has been written, so the
        // vector's fields land inside the field 20 block.
        ProtoBuf.ProtoWriter.EndSubItem(token, b);
    }
    /// <summary>
    /// Reads straight into a with no null check and no creation step, so a must already hold a
    /// usable value. Fields absent from the stream keep a's values; for example, a zero index is
    /// never written, so LightmapIndex stays as it was.
    /// </summary>
    private static ModelLightmapData Read(ModelLightmapData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (num2 != 20)
                {
                    b.SkipField();
                }
                else
                {
                    // The current offset is passed to the vector reader, so components missing
                    // from the stream keep their existing values. The returned vector is then
                    // stored back on the property.
                    UnityVector4 input = a.LightmapScaleOffset;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    UnityVector4 unityVector = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    UnityVector4 unityVector2 = unityVector;
                    a.LightmapScaleOffset = unityVector2;
                }
            }
            else
            {
                int lightmapIndex = b.ReadInt32();
                a.LightmapIndex = lightmapIndex;
            }
        }
        return a;
    }
    /// <summary>
    /// Writes X, Y, Width and Height as Fixed32 floats in fields 10 to 40, and AdvancePixels as a
    /// varint in field 80, skipping each one that is zero. For example, X=0, Y=3.5, Width=8,
    /// Height=12 and AdvancePixels=0 emit fields 20, 30 and 40 plus the always-written field 90.
    /// </summary>
    private static void Write(BitmapGlyphData a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(BitmapGlyphData))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BitmapGlyphData), a.GetType());
        }
        float x = a.X;
        // The comparison is exact. -0f equals 0f and is omitted, while NaN never equals 0f and is
        // written.
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(x, b);
        }
        float y = a.Y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(y, b);
        }
        float width = a.Width;
        if (width != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(width, b);
        }
        float height = a.Height;
        if (height != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(40, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(height, b);
        }
        int advancePixels = a.AdvancePixels;
        if (advancePixels != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(80, WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(advancePixels, b);
        }
        // OffsetPixels has no zero check, so field 90 is present for every glyph. A zero offset
        // becomes an empty nested message.
        UnityVector2 offsetPixels = a.OffsetPixels;
        ProtoBuf.ProtoWriter.WriteFieldHeader(90, WireType.String, b);
        SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
        MasterDatabaseSerializer.Write(offsetPixels, b);
        ProtoBuf.ProtoWriter.EndSubItem(token, b);
    }
    /// <summary>
    /// Reads fields 10 to 40 as floats, 80 as an int and 90 as a nested vector into a, creating and
    /// registering a new glyph at the first field when a is null. Fields that are not present keep
    /// the object's current values, which are the defaults for a new object. Field numbers jump
    /// from 40 to 80, so numbers 50 to 70 fall into the skip branch.
    /// </summary>
    private static BitmapGlyphData Read(BitmapGlyphData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (num2 != 20)
                {
                    if (num2 != 30)
                    {
                        if (num2 != 40)
                        {
                            if (num2 != 80)
                            {
                                if (num2 != 90)
                                {
                                    if (a == null)
                                    {
                                        BitmapGlyphData bitmapGlyphData = new BitmapGlyphData();
                                        ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData, b);
                                        a = bitmapGlyphData;
                                    }
                                    b.SkipField();
                                }
                                else
                                {
                                    if (a == null)
                                    {
                                        BitmapGlyphData bitmapGlyphData2 = new BitmapGlyphData();
                                        ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData2, b);
                                        a = bitmapGlyphData2;
                                    }
                                    // The current offset is passed in, so only the components
                                    // present in the nested message overwrite it.
                                    UnityVector2 input = a.OffsetPixels;
                                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                                    UnityVector2 unityVector = MasterDatabaseSerializer.Read(input, b);
                                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                                    UnityVector2 unityVector2 = unityVector;
                                    a.OffsetPixels = unityVector2;
                                }
                            }
                            else
                            {
                                if (a == null)
                                {
                                    BitmapGlyphData bitmapGlyphData3 = new BitmapGlyphData();
                                    ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData3, b);
                                    a = bitmapGlyphData3;
                                }
                                int advancePixels = b.ReadInt32();
                                a.AdvancePixels = advancePixels;
                            }
                        }
                        else
                        {
                            if (a == null)
                            {
                                BitmapGlyphData bitmapGlyphData4 = new BitmapGlyphData();
                                ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData4, b);
                                a = bitmapGlyphData4;
                            }
                            float height = b.ReadSingle();
                            a.Height = height;
                        }
                    }
                    else
                    {
                        if (a == null)
                        {
                            BitmapGlyphData bitmapGlyphData5 = new BitmapGlyphData();
                            ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData5, b);
                            a = bitmapGlyphData5;
                        }
                        float width = b.ReadSingle();
                        a.Width = width;
                    }
                }
                else
                {
                    if (a == null)
                    {
                        BitmapGlyphData bitmapGlyphData6 = new BitmapGlyphData();
                        ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData6, b);
                        a = bitmapGlyphData6;
                    }
                    float y = b.ReadSingle();
                    a.Y = y;
                }
            }
            else
            {
                if (a == null)
                {
                    BitmapGlyphData bitmapGlyphData7 = new BitmapGlyphData();
                    ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData7, b);
                    a = bitmapGlyphData7;
                }
                float x = b.ReadSingle();
                a.X = x;
            }
        }
        // An empty message still yields a new glyph, so this reader does not return null.
        if (a == null)
        {
            BitmapGlyphData bitmapGlyphData8 = new BitmapGlyphData();
            ProtoBuf.ProtoReader.NoteObject(bitmapGlyphData8, b);
            a = bitmapGlyphData8;
        }
        return a;
    }
    /// <summary>
    /// Writes field header 1 and then the ordinal as a varint: HOME=0, AWAY=1, GOALIE_HOME=2. Any
    /// other value throws after the header is written. The paired Read below consumes only the
    /// varint and no header.
    /// </summary>
    private static void Write(FOX3api.ConfigKitType a, ProtoBuf.ProtoWriter b)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        switch (a)
        {
            case FOX3api.ConfigKitType.HOME:
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
                break;
            case FOX3api.ConfigKitType.AWAY:
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
                break;
            case FOX3api.ConfigKitType.GOALIE_HOME:
                ProtoBuf.ProtoWriter.WriteInt32(2, b);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(b, a);
                break;
        }
    }
    /// <summary>
    /// Inverse of the mapping above: 0, 1 and 2 become HOME, AWAY and GOALIE_HOME. Anything else,
    /// for example 3, throws through the reader.
    /// </summary>
    private static FOX3api.ConfigKitType Read(FOX3api.ConfigKitType a, ProtoBuf.ProtoReader b)
    {
        FOX3api.ConfigKitType result = default(FOX3api.ConfigKitType);
        int num = b.ReadInt32();
        switch (num)
        {
            case 0:
                result = FOX3api.ConfigKitType.HOME;
                break;
            case 1:
                result = FOX3api.ConfigKitType.AWAY;
                break;
            case 2:
                result = FOX3api.ConfigKitType.GOALIE_HOME;
                break;
            default:
                b.ThrowEnumException(typeof(FOX3api.ConfigKitType), num);
                break;
        }
        return result;
    }
    /// <summary>
    /// Writes each ClientKitPieces entry as its own field 1 sub-message, so the dictionary becomes
    /// a repeated field in Dictionary enumeration order. A null dictionary writes nothing, and
    /// derived ClientKit types are rejected.
    /// </summary>
    private static void Write(ClientKit a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(ClientKit))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ClientKit), a.GetType());
        }
        System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> clientKitPieces = a.ClientKitPieces;
        if (clientKitPieces != null)
        {
            System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> dictionary = clientKitPieces;
            // Every entry writes a field 1 header, including an entry whose piece is null. In that
            // case the entry writer leaves out only the value half.
            foreach (System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> current in dictionary)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
                MasterDatabaseSerializer.Write(current, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 entries into ClientKitPieces and creates the ClientKit at the first
    /// field if a is null. When the kit already has a dictionary, the entries are added to it, so
    /// pieces already on a passed-in kit are kept alongside the streamed ones.
    /// </summary>
    private static ClientKit Read(ClientKit a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 1)
            {
                if (a == null)
                {
                    ClientKit clientKit = new ClientKit();
                    ProtoBuf.ProtoReader.NoteObject(clientKit, b);
                    a = clientKit;
                }
                b.SkipField();
            }
            else
            {
                if (a == null)
                {
                    ClientKit clientKit2 = new ClientKit();
                    ProtoBuf.ProtoReader.NoteObject(clientKit2, b);
                    a = clientKit2;
                }
                // dictionary keeps the original reference so that, after the loop, the code can
                // tell whether a new dictionary had to be created.
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> clientKitPieces = a.ClientKitPieces;
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> dictionary = clientKitPieces;
                if (clientKitPieces == null)
                {
                    clientKitPieces = new System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece>();
                }
                // The current field number is saved so that TryReadFieldHeader below consumes the
                // next header only when it repeats this field. This lets a run of consecutive
                // entries be read in one pass.
                int fieldNumber = b.FieldNumber;
                do
                {
                    // Adding through ICollection<KeyValuePair> uses Dictionary's add semantics. A
                    // duplicate key, for example two JERSEY entries, throws ArgumentException
                    // instead of overwriting the first.
                    System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> dictionary2 = clientKitPieces;
                    // Each entry is read into a default pair. An entry message without field 1
                    // therefore lands under the enum's default value, and one without field 2
                    // stores a null piece.
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> keyValuePair = default(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece>);
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> input = keyValuePair;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> item = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece>>)dictionary2).Add(item);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                // Only a newly created dictionary needs assigning. If field 1 entries appear again
                // later, not next to this run, the outer loop comes back and finds this dictionary
                // on the kit, so the new entries join it.
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotsType, ClientKitPiece> dictionary3 = (dictionary != clientKitPieces) ? clientKitPieces : null;
                if (dictionary3 != null)
                {
                    a.ClientKitPieces = dictionary3;
                }
            }
        }
        // A message with no fields still returns a new ClientKit, whose ClientKitPieces is left as
        // the constructor sets it.
        if (a == null)
        {
            ClientKit clientKit3 = new ClientKit();
            ProtoBuf.ProtoReader.NoteObject(clientKit3, b);
            a = clientKit3;
        }
        return a;
    }
    /// <summary>
    /// Writes x, y, z and w as Fixed32 floats in fields 10, 20, 30 and 40, omitting each component
    /// that is exactly zero. An all-zero vector therefore writes no bytes.
    /// </summary>
    private static void Write(UnityVector4 a, ProtoBuf.ProtoWriter b)
    {
        float x = a.x;
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(x, b);
        }
        float y = a.y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(y, b);
        }
        float z = a.z;
        if (z != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(z, b);
        }
        float w = a.w;
        if (w != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(40, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(w, b);
        }
    }
    /// <summary>
    /// Overwrites only the components found in the stream and returns a with the rest unchanged.
    /// Omitted zeros come back as zero only if the vector passed in has zeros there; for example,
    /// reading field 20 = 1.5 into (2, 0, 0, 0) gives (2, 1.5, 0, 0).
    /// </summary>
    private static UnityVector4 Read(UnityVector4 a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (num2 != 20)
                {
                    if (num2 != 30)
                    {
                        if (num2 != 40)
                        {
                            b.SkipField();
                        }
                        else
                        {
                            float w = b.ReadSingle();
                            float w2 = w;
                            a.w = w2;
                        }
                    }
                    else
                    {
                        float w3 = b.ReadSingle();
                        float z = w3;
                        a.z = z;
                    }
                }
                else
                {
                    float w4 = b.ReadSingle();
                    float y = w4;
                    a.y = y;
                }
            }
            else
            {
                float w5 = b.ReadSingle();
                float x = w5;
                a.x = x;
            }
        }
        return a;
    }
    /// <summary>
    /// Same scheme as the four-component writer, with x in field 10 and y in field 20, each skipped
    /// when zero.
    /// </summary>
    private static void Write(UnityVector2 a, ProtoBuf.ProtoWriter b)
    {
        float x = a.x;
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(x, b);
        }
        float y = a.y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(y, b);
        }
    }
    /// <summary>
    /// Returns a with x and/or y replaced by the floats read from fields 10 and 20. Components not
    /// in the stream keep a's values.
    /// </summary>
    private static UnityVector2 Read(UnityVector2 a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (num2 != 20)
                {
                    b.SkipField();
                }
                else
                {
                    float w = b.ReadSingle();
                    float w2 = w;
                    a.y = w2;
                }
            }
            else
            {
                float w3 = b.ReadSingle();
                float x = w3;
                a.x = x;
            }
        }
        return a;
    }
    /// <summary>
    /// Encodes one ClientKitPieces entry. Field 1 holds the key ordinal (JERSEY=0, SHORTS=1) and is
    /// always written; field 2 holds the ClientKitPiece as a nested message and is written only
    /// when the piece is non-null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> a, ProtoBuf.ProtoWriter b)
    {
        FOX3api.ConfigKitHotspotsType key = a.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        switch (key)
        {
            case FOX3api.ConfigKitHotspotsType.JERSEY:
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
                break;
            case FOX3api.ConfigKitHotspotsType.SHORTS:
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(b, key);
                break;
        }
        ClientKitPiece value = a.Value;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, b);
            MasterDatabaseSerializer.Write(value, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
    }
    /// <summary>
    /// Decodes a piece entry into a new pair, starting from a's key and value so that absent fields
    /// keep them. The last field 1 wins, an ordinal such as 2 throws, and a null nested result
    /// keeps the earlier piece.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> Read(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece> a, ProtoBuf.ProtoReader b)
    {
        FOX3api.ConfigKitHotspotsType key = default(FOX3api.ConfigKitHotspotsType);
        FOX3api.ConfigKitHotspotsType configKitHotspotsType = a.Key;
        ClientKitPiece clientKitPiece = a.Value;
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 1)
            {
                if (num2 != 2)
                {
                    b.SkipField();
                }
                else
                {
                    ClientKitPiece input = clientKitPiece;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // The current piece is passed in, so a repeated field 2 is read into the same
                    // object, because the piece reader fills an existing instance rather than
                    // creating one.
                    ClientKitPiece clientKitPiece2 = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if (clientKitPiece2 != null)
                    {
                        clientKitPiece = clientKitPiece2;
                    }
                }
            }
            else
            {
                int num3 = b.ReadInt32();
                switch (num3)
                {
                    case 0:
                        key = FOX3api.ConfigKitHotspotsType.JERSEY;
                        break;
                    case 1:
                        key = FOX3api.ConfigKitHotspotsType.SHORTS;
                        break;
                    default:
                        b.ThrowEnumException(typeof(FOX3api.ConfigKitHotspotsType), num3);
                        break;
                }
                configKitHotspotsType = key;
            }
        }
        a = new System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotsType, ClientKitPiece>(configKitHotspotsType, clientKitPiece);
        return a;
    }
    /// <summary>
    /// Standalone form of the hotspots-type encoding: field header 1 followed by the JERSEY or
    /// SHORTS ordinal. Any other value throws.
    /// </summary>
    private static void Write(FOX3api.ConfigKitHotspotsType a, ProtoBuf.ProtoWriter b)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        switch (a)
        {
            case FOX3api.ConfigKitHotspotsType.JERSEY:
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
                break;
            case FOX3api.ConfigKitHotspotsType.SHORTS:
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(b, a);
                break;
        }
    }
    /// <summary>
    /// Reads only the varint payload, with no header, mapping 0 to JERSEY and 1 to SHORTS. Other
    /// numbers throw through the reader.
    /// </summary>
    private static FOX3api.ConfigKitHotspotsType Read(FOX3api.ConfigKitHotspotsType a, ProtoBuf.ProtoReader b)
    {
        FOX3api.ConfigKitHotspotsType result = default(FOX3api.ConfigKitHotspotsType);
        int num = b.ReadInt32();
        switch (num)
        {
            case 0:
                result = FOX3api.ConfigKitHotspotsType.JERSEY;
                break;
            case 1:
                result = FOX3api.ConfigKitHotspotsType.SHORTS;
                break;
            default:
                b.ThrowEnumException(typeof(FOX3api.ConfigKitHotspotsType), num);
                break;
        }
        return result;
    }
    /// <summary>
    /// Writes each ClientKitHotspots entry as a repeated field 10 sub-message through the
    /// hotspot-entry writer. A null dictionary writes nothing, and derived ClientKitPiece types are
    /// rejected.
    /// </summary>
    private static void Write(ClientKitPiece a, ProtoBuf.ProtoWriter b)
    {
        if (a.GetType() != typeof(ClientKitPiece))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ClientKitPiece), a.GetType());
        }
        System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> clientKitHotspots = a.ClientKitHotspots;
        if (clientKitHotspots != null)
        {
            System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> dictionary = clientKitHotspots;
            foreach (System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> current in dictionary)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.String, b);
                SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
                MasterDatabaseSerializer.Write(current, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as the ClientKit reader, but for field 10 and ClientKitHotspots. It
    /// creates the piece at the first field with NoteObject, gathers consecutive entries with
    /// TryReadFieldHeader, fills an existing dictionary in place, and assigns a new dictionary only
    /// when one had to be created.
    /// </summary>
    private static ClientKitPiece Read(ClientKitPiece a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 10)
            {
                if (a == null)
                {
                    ClientKitPiece clientKitPiece = new ClientKitPiece();
                    ProtoBuf.ProtoReader.NoteObject(clientKitPiece, b);
                    a = clientKitPiece;
                }
                b.SkipField();
            }
            else
            {
                if (a == null)
                {
                    ClientKitPiece clientKitPiece2 = new ClientKitPiece();
                    ProtoBuf.ProtoReader.NoteObject(clientKitPiece2, b);
                    a = clientKitPiece2;
                }
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> clientKitHotspots = a.ClientKitHotspots;
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> dictionary = clientKitHotspots;
                if (clientKitHotspots == null)
                {
                    clientKitHotspots = new System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot>();
                }
                int fieldNumber = b.FieldNumber;
                do
                {
                    System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> dictionary2 = clientKitHotspots;
                    // Each entry starts as a default pair, so a missing key becomes the enum's
                    // default value. A duplicate key, for example two NAME entries, makes the
                    // ICollection Add throw ArgumentException.
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> keyValuePair = default(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot>);
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> input = keyValuePair;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> item = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot>>)dictionary2).Add(item);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                System.Collections.Generic.Dictionary<FOX3api.ConfigKitHotspotType, ClientKitHotspot> dictionary3 = (dictionary != clientKitHotspots) ? clientKitHotspots : null;
                if (dictionary3 != null)
                {
                    a.ClientKitHotspots = dictionary3;
                }
            }
        }
        // An empty message returns a new piece rather than null.
        if (a == null)
        {
            ClientKitPiece clientKitPiece3 = new ClientKitPiece();
            ProtoBuf.ProtoReader.NoteObject(clientKitPiece3, b);
            a = clientKitPiece3;
        }
        return a;
    }
    /// <summary>
    /// Encodes one hotspot entry. Field 1 is always the key ordinal, TEAM=0 through
    /// NAME_ARC_TANGENT=6 in the order of the cases, and any other key throws after the header is
    /// written.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> a, ProtoBuf.ProtoWriter b)
    {
        FOX3api.ConfigKitHotspotType key = a.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        switch (key)
        {
            case FOX3api.ConfigKitHotspotType.TEAM:
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
                break;
            case FOX3api.ConfigKitHotspotType.NUMBER:
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
                break;
            case FOX3api.ConfigKitHotspotType.NAME:
                ProtoBuf.ProtoWriter.WriteInt32(2, b);
                break;
            case FOX3api.ConfigKitHotspotType.NUMBER_BACK:
                ProtoBuf.ProtoWriter.WriteInt32(3, b);
                break;
            case FOX3api.ConfigKitHotspotType.NUMBER_FRONT:
                ProtoBuf.ProtoWriter.WriteInt32(4, b);
                break;
            case FOX3api.ConfigKitHotspotType.NAME_ARC_CENTER:
                ProtoBuf.ProtoWriter.WriteInt32(5, b);
                break;
            case FOX3api.ConfigKitHotspotType.NAME_ARC_TANGENT:
                ProtoBuf.ProtoWriter.WriteInt32(6, b);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(b, key);
                break;
        }
        // The hotspot is written through its own Write overload inside a sub-item. A null hotspot
        // leaves field 2 out.
        ClientKitHotspot value = a.Value;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, b);
            MasterDatabaseSerializer.Write(value, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
    }
    /// <summary>
    /// Decodes a hotspot entry. Ordinals 0 to 6 map back to the seven keys, and any other, for
    /// example 7, throws. Fields absent from the message keep a's key and value, and the last
    /// occurrence of field 1 wins.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> Read(System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot> a, ProtoBuf.ProtoReader b)
    {
        FOX3api.ConfigKitHotspotType key = default(FOX3api.ConfigKitHotspotType);
        FOX3api.ConfigKitHotspotType configKitHotspotType = a.Key;
        ClientKitHotspot clientKitHotspot = a.Value;
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            int num2 = num;
            if (num2 != 1)
            {
                if (num2 != 2)
                {
                    b.SkipField();
                }
                else
                {
                    ClientKitHotspot input = clientKitHotspot;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // A null result from the hotspot reader leaves the earlier value, so field 2
                    // can never clear an existing hotspot.
                    ClientKitHotspot clientKitHotspot2 = MasterDatabaseSerializer.Read(input, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if (clientKitHotspot2 != null)
                    {
                        clientKitHotspot = clientKitHotspot2;
                    }
                }
            }
            else
            {
                int num3 = b.ReadInt32();
                switch (num3)
                {
                    case 0:
                        key = FOX3api.ConfigKitHotspotType.TEAM;
                        break;
                    case 1:
                        key = FOX3api.ConfigKitHotspotType.NUMBER;
                        break;
                    case 2:
                        key = FOX3api.ConfigKitHotspotType.NAME;
                        break;
                    case 3:
                        key = FOX3api.ConfigKitHotspotType.NUMBER_BACK;
                        break;
                    case 4:
                        key = FOX3api.ConfigKitHotspotType.NUMBER_FRONT;
                        break;
                    case 5:
                        key = FOX3api.ConfigKitHotspotType.NAME_ARC_CENTER;
                        break;
                    case 6:
                        key = FOX3api.ConfigKitHotspotType.NAME_ARC_TANGENT;
                        break;
                    default:
                        b.ThrowEnumException(typeof(FOX3api.ConfigKitHotspotType), num3);
                        break;
                }
                configKitHotspotType = key;
            }
        }
        // The result is rebuilt from the tracked key and hotspot. When the message held neither
        // field, the result equals the pair passed in.
        a = new System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitHotspotType, ClientKitHotspot>(configKitHotspotType, clientKitHotspot);
        return a;
    }
}
