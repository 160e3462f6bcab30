/*
 * Reads and writes the lighting, font, version list and team config types as protobuf messages
 * through protobuf-net's ProtoReader and ProtoWriter, using static Read and Write overloads chosen
 * by parameter type. Each Read loops over field headers until ReadFieldHeader returns zero and
 * dispatches on the field number. It creates the instance on first need and skips unknown fields,
 * so an empty message still yields a new object. Each Write checks the runtime type first, then
 * emits fields in declared order. It leaves out numbers and enums equal to their default, and
 * wraps nested values in StartSubItem and EndSubItem pairs. Colours, settings objects and
 * dictionary entries are handed on to further overloads of the same names.
 */
using ProtoBuf;
using ProtoBuf.Meta;

using System;
using System.Collections.Generic;

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
/// <summary>
/// Merges one Gacha3DLightingData message into instance, or into a new object when instance is
/// null, and returns it. Fields may arrive in any order, and a later occurrence of a scalar field
/// replaces the earlier value.
/// </summary>
private static global::Gacha3DLightingData Read(global::Gacha3DLightingData instance, global::ProtoBuf.ProtoReader source)
{
    int num;
    // ReadFieldHeader yields the next field number, and yields zero once the current message or
    // sub-item has no more fields, which ends the loop.
    while((num = source.ReadFieldHeader()) > 0)
    {
        global::ProtoBuf.SubItemToken token;
        switch(num)
        {
            case 10: {
                // The instance is created on the first field rather than up front, so an object
                // passed in by the caller is filled in place; NoteObject hands a new object to the
                // reader straight after construction, before any member is read.
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // The current colour is passed to the UnityColor overload, which reads the nested
                // message between StartSubItem and EndSubItem; the token must be given back to
                // EndSubItem before the reader can return to this message's fields.
                global::UnityColor value = instance.BackgroundColor;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityColor newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityColor oldVal = newVal;
                instance.BackgroundColor = oldVal;
                break; }
            case 20: {
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityRenderSettings value = instance.RenderSettings;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityRenderSettings newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityRenderSettings oldVal = newVal;
                // value is never null here because the getter creates an empty object on demand,
                // and a null result from the overload leaves the current settings untouched.
                if (oldVal != null) instance.RenderSettings = oldVal;
                break; }
            case 30: {
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityLightmapSettings value = instance.LightmapSettings;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityLightmapSettings newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityLightmapSettings oldVal = newVal;
                if (oldVal != null) instance.LightmapSettings = oldVal;
                break; }
            case 50: {
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // The lazy getter never returns null, so oldVal and newVal start as the same
                // dictionary, the null branch below is not taken, and entries go straight into the
                // instance's own dictionary.
                Dictionary<string, global::ModelLightmapData> oldVal = instance.ModelLightmapDataSet, newVal = oldVal;
                if (oldVal == null)
                        {
                            oldVal = new Dictionary<string, global::ModelLightmapData>();
                        }
                // field records the number just read, so the loop can consume a run of consecutive
                // entries with that same number; TryReadFieldHeader only advances when the next
                // header matches it.
                int field = source.FieldNumber;
                do
                {
                    Dictionary<string, global::ModelLightmapData> newDict = oldVal;
                    KeyValuePair<string, global::ModelLightmapData> pair = default(KeyValuePair<string, global::ModelLightmapData>);
                    KeyValuePair<string, global::ModelLightmapData> val = pair;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    KeyValuePair<string, global::ModelLightmapData> newVal2 = Read(val, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Each entry is a nested key and value message read by the KeyValuePair
                    // overload. Dictionary.Add throws ArgumentException on a key already present,
                    // whether it came earlier in this message or was already held by the instance.
                    newDict.Add(newVal2.Key, newVal2.Value);
                } while(source.TryReadFieldHeader(field));
                // Trace: oldVal and newVal are the same reference, so newVal becomes null and the
                // setter is skipped; only a freshly made dictionary would be assigned back.
                newVal = ReferenceEquals(newVal, oldVal) ? null : oldVal;
                if (newVal != null) instance.ModelLightmapDataSet = newVal;
                break; }
            case 100: {
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Same in-place merge as field 50, here with string keys and float values.
                Dictionary<string, float> oldVal = instance.ActiveRealtimeLights, newVal = oldVal;
                if (oldVal == null)
                        {
                            oldVal = new Dictionary<string, float>();
                        }
                int field = source.FieldNumber;
                do
                {
                    Dictionary<string, float> newDict = oldVal;
                    KeyValuePair<string, float> pair = default(KeyValuePair<string, float>);
                    KeyValuePair<string, float> val = pair;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    KeyValuePair<string, float> newVal2 = Read(val, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    newDict.Add(newVal2.Key, newVal2.Value);
                } while(source.TryReadFieldHeader(field));
                newVal = ReferenceEquals(newVal, oldVal) ? null : oldVal;
                if (newVal != null) instance.ActiveRealtimeLights = newVal;
                break; }
            default: {
                if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Unknown field numbers are skipped according to their wire type, so data carrying
                // fields not listed here can still be read.
                source.SkipField();
                break; }
        }
    }
    // When no instance was passed in and the message had no fields, instance is still null here,
    // so an empty object is returned rather than null.
    if (instance == null) { instance = new global::Gacha3DLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
}
/// <summary>
/// Writes an AmbientLightingData as fields 20 to 70. The exact type test throws for any subclass
/// instance, since this overload writes only the members declared on this class.
/// </summary>
private static void Write(global::AmbientLightingData instance, global::ProtoBuf.ProtoWriter dest)
{
    Type type;
    if((type = instance.GetType()) != typeof(global::AmbientLightingData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::AmbientLightingData), type);
    }
    {
        global::ProtoBuf.SubItemToken token;
        // The colour fields have no default test, so each one is written every time as a
        // length-prefixed nested message. StartSubItem(null, dest) opens the message, and its
        // token must reach EndSubItem to close it.
        global::UnityColor value = instance.AmbientEquatorColor;
        ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
        token = ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoWriter.EndSubItem(token, dest);
    }

    {
        global::ProtoBuf.SubItemToken token;
        global::UnityColor value = instance.AmbientGroundColor;
        ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
        token = ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoWriter.EndSubItem(token, dest);
    }

    {
        // A float is written only when it compares unequal to 0. -0.0 compares equal and is
        // dropped, so it reads back as +0. NaN compares unequal and is written as four Fixed32
        // bytes.
        float value = instance.AmbientIntensity;if(value != default(float))
        {
            ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(value, dest);
        }
    }

    {
        global::ProtoBuf.SubItemToken token;
        global::UnityColor value = instance.AmbientLight;
        ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.String, dest);
        token = ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoWriter.EndSubItem(token, dest);
    }

    {
        // A mode of 0 is omitted and reads back as 0 from the field initialiser; a negative mode
        // written as a varint takes ten bytes.
        int value = instance.AmbientMode;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(60, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        global::ProtoBuf.SubItemToken token;
        global::UnityColor value = instance.AmbientSkyColor;
        ProtoWriter.WriteFieldHeader(70, global::ProtoBuf.WireType.String, dest);
        token = ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoWriter.EndSubItem(token, dest);
    }

}
/// <summary>
/// Reads fields 20 to 70 back into the same members. The float and int cases take the scalar
/// straight from the reader, and the colour cases go through the nested UnityColor overload.
/// </summary>
private static global::AmbientLightingData Read(global::AmbientLightingData instance, global::ProtoBuf.ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        global::ProtoBuf.SubItemToken token;
        switch(num)
        {
            case 20: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityColor value = instance.AmbientEquatorColor;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityColor newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityColor oldVal = newVal;
                instance.AmbientEquatorColor = oldVal;
                break; }
            case 30: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityColor value = instance.AmbientGroundColor;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityColor newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityColor oldVal = newVal;
                instance.AmbientGroundColor = oldVal;
                break; }
            case 40: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // ReadSingle pairs with the Fixed32 header that Write emits for field 40.
                float newVal = source.ReadSingle();
                instance.AmbientIntensity = newVal;
                break; }
            case 50: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityColor value = instance.AmbientLight;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityColor newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityColor oldVal = newVal;
                instance.AmbientLight = oldVal;
                break; }
            case 60: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                int newVal = source.ReadInt32();
                instance.AmbientMode = newVal;
                break; }
            case 70: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::UnityColor value = instance.AmbientSkyColor;token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::UnityColor newVal = Read(value, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::UnityColor oldVal = newVal;
                instance.AmbientSkyColor = oldVal;
                break; }
            default: {
                if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break; }
        }
    }
    if (instance == null) { instance = new global::AmbientLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
}
/// <summary>
/// Writes each glyph as its own field 10 entry, followed by the line height as field 20.
/// </summary>
private static void Write(global::BitmapFontData instance, global::ProtoBuf.ProtoWriter dest)
{
    Type type;
    if((type = instance.GetType()) != typeof(global::BitmapFontData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::BitmapFontData), type);
    }
    // The Glyphs getter creates an empty dictionary when none is set, so this test always passes
    // and an empty dictionary writes no entries. Glyphs go out in the dictionary's enumeration
    // order, which Dictionary does not promise.
    if(instance.Glyphs != null)
    {
        foreach(KeyValuePair<int, global::BitmapGlyphData> item in instance.Glyphs)
        {
            global::ProtoBuf.SubItemToken token;
            ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            token = ProtoWriter.StartSubItem(null, dest);
            // The KeyValuePair overload writes the pair inside the nested entry opened just above.
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    
    {
        // A line height of 0 is left out, so a font with LineHeight 0 produces only glyph entries.
        int value = instance.LineHeight;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

}
/// <summary>
/// Rebuilds a BitmapFontData. Glyph entries merge into the instance's existing Glyphs dictionary
/// the same way as Gacha3DLightingData's map fields, so a glyph key that arrives twice throws from
/// Dictionary.Add.
/// </summary>
private static global::BitmapFontData Read(global::BitmapFontData instance, global::ProtoBuf.ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        global::ProtoBuf.SubItemToken token;
        switch(num)
        {
            case 10: {
                if (instance == null) { instance = new global::BitmapFontData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                Dictionary<int, global::BitmapGlyphData> oldVal = instance.Glyphs, newVal = oldVal;
                if (oldVal == null)
                        {
                            oldVal = new Dictionary<int, global::BitmapGlyphData>();
                        }
                int field = source.FieldNumber;
                do
                {
                    Dictionary<int, global::BitmapGlyphData> newDict = oldVal;
                    KeyValuePair<int, global::BitmapGlyphData> pair = default(KeyValuePair<int, global::BitmapGlyphData>);
                    KeyValuePair<int, global::BitmapGlyphData> val = pair;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    KeyValuePair<int, global::BitmapGlyphData> newVal2 = Read(val, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    newDict.Add(newVal2.Key, newVal2.Value);
                } while(source.TryReadFieldHeader(field));
                newVal = ReferenceEquals(newVal, oldVal) ? null : oldVal;
                if (newVal != null) instance.Glyphs = newVal;
                break; }
            case 20: {
                if (instance == null) { instance = new global::BitmapFontData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                int newVal = source.ReadInt32();
                instance.LineHeight = newVal;
                break; }
            default: {
                if (instance == null) { instance = new global::BitmapFontData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break; }
        }
    }
    if (instance == null) { instance = new global::BitmapFontData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
}
/// <summary>
/// Writes name, md5, size and status as fields 10 to 40, after rejecting any subclass instance.
/// </summary>
private static void Write(global::VersionManagerItem instance, global::ProtoBuf.ProtoWriter dest)
{
    Type type;
    if((type = instance.GetType()) != typeof(global::VersionManagerItem))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::VersionManagerItem), type);
    }
    // The getters map null to an empty string, so this test always passes: an item without a name
    // is still written as a zero-length string under field 10, and md5 below behaves the same way.
    if(instance.name != null)
    {
        ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);ProtoWriter.WriteString(instance.name, dest);        
    }
    
    if(instance.md5 != null)
    {
        ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);ProtoWriter.WriteString(instance.md5, dest);        
    }
    
    {
        int value = instance.size;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        // None is the default and is not written. The switch maps enum values to wire numbers. An
        // alias such as DOWNLOADED has the value of Updated, so it hits that case and writes 2. A
        // value cast from any number outside 0 to 2 reaches ThrowEnumException.
        global::VersionManagerItem.Status value = instance.status;if(value != global::VersionManagerItem.Status.None)
        {
            ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
            switch(value)
                    {
                        case global::VersionManagerItem.Status.None:
                            ProtoWriter.WriteInt32((int)0, dest);
                            break;
                        case global::VersionManagerItem.Status.New:
                            ProtoWriter.WriteInt32((int)1, dest);
                            break;
                        case global::VersionManagerItem.Status.Updated:
                            ProtoWriter.WriteInt32((int)2, dest);
                            break;
                        default:
                            ProtoWriter.ThrowEnumException(dest, value);
                            break;
                    }
        }
    }

}
/// <summary>
/// Reads an item field by field; a null string from the reader leaves the current name or md5 as it
/// was.
/// </summary>
private static global::VersionManagerItem Read(global::VersionManagerItem instance, global::ProtoBuf.ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 10: {
                if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                string newVal = source.ReadString();
                if(newVal != null) instance.name = newVal;
                break; }
            case 20: {
                if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                string newVal = source.ReadString();
                if(newVal != null) instance.md5 = newVal;
                break; }
            case 30: {
                if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                int newVal = source.ReadInt32();
                instance.size = newVal;
                break; }
            case 40: {
                if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // The raw int is mapped back explicitly: 0, 1 and 2 give None, New and Updated,
                // and any other number throws instead of producing an undefined enum value.
                // Reading 2 yields Updated, which also equals DOWNLOADED, SKIP and
                // NEED_DOWNLOADING.
                int num3 = source.ReadInt32();
                global::VersionManagerItem.Status newVal;
                switch(num3)
                    {
                        case (int)0:
                            newVal = global::VersionManagerItem.Status.None;
                            break;
                        case (int)1:
                            newVal = global::VersionManagerItem.Status.New;
                            break;
                        case (int)2:
                            newVal = global::VersionManagerItem.Status.Updated;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::VersionManagerItem.Status), num3);
                            // C# requires newVal to be definitely assigned on every path, and the
                            // throwing call is an ordinary method call to the language, hence this
                            // assignment.
                            newVal = default(global::VersionManagerItem.Status);
                            break;
                    }
                instance.status = newVal;
                break; }
            default: {
                if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break; }
        }
    }
    if (instance == null) { instance = new global::VersionManagerItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
}
/// <summary>
/// ConfigTeamItemMeta declares no members of its own, so nothing is written after the exact type
/// test. The field 100 wrapper written by the ConfigTeamMetaBase overload is what marks an object
/// as this subtype.
/// </summary>
private static void Write(global::FOX3api.ConfigTeamItemMeta instance, global::ProtoBuf.ProtoWriter dest)
{
    Type type;
    if((type = instance.GetType()) != typeof(global::FOX3api.ConfigTeamItemMeta))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigTeamItemMeta), type);
    }
}
/// <summary>
/// Every field inside the subtype's wrapper is skipped because the type declares none; the result
/// is a ConfigTeamItemMeta, created here when none was passed in.
/// </summary>
private static global::FOX3api.ConfigTeamItemMeta Read(global::FOX3api.ConfigTeamItemMeta instance, global::ProtoBuf.ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            default: {
                if (instance == null) { instance = new global::FOX3api.ConfigTeamItemMeta(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break; }
        }
    }
    if (instance == null) { instance = new global::FOX3api.ConfigTeamItemMeta(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
}
/// <summary>
/// Writes the subtype wrapper first, then the base fields 1 to 15 in order.
/// </summary>
private static void Write(global::FOX3api.ConfigTeamMetaBase instance, global::ProtoBuf.ProtoWriter dest)
{
    {
        global::FOX3api.ConfigTeamItemMeta subItem;
        // For a ConfigTeamItemMeta, field 100 from ProtoInclude(100) is written as a nested
        // message that holds the subtype's own fields, of which there are none. The base fields
        // after it are still written at this level for both types.
        if ((subItem = instance as global::FOX3api.ConfigTeamItemMeta) != null)
        {
            global::ProtoBuf.SubItemToken token;
            ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, dest);token = ProtoWriter.StartSubItem(null, dest);
            Write(subItem, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        else
        {
            // Any other subclass of ConfigTeamMetaBase throws, since only ConfigTeamItemMeta has a
            // field number set aside for it.
            Type type;
            if((type = instance.GetType()) != typeof(global::FOX3api.ConfigTeamMetaBase))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigTeamMetaBase), type);
            }
        }
    }
    {
        // An autoBalance of None is the default and is skipped. The switch writes each named value
        // as its number, 1 to 6, and any value outside the enum throws through ThrowEnumException.
        global::FOX3api.ConfigBalance value = instance.autoBalance;if(value != global::FOX3api.ConfigBalance.None)
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch(value)
                    {
                        case global::FOX3api.ConfigBalance.None:
                            ProtoWriter.WriteInt32((int)0, dest);
                            break;
                        case global::FOX3api.ConfigBalance.G:
                            ProtoWriter.WriteInt32((int)1, dest);
                            break;
                        case global::FOX3api.ConfigBalance.F:
                            ProtoWriter.WriteInt32((int)2, dest);
                            break;
                        case global::FOX3api.ConfigBalance.M:
                            ProtoWriter.WriteInt32((int)3, dest);
                            break;
                        case global::FOX3api.ConfigBalance.D:
                            ProtoWriter.WriteInt32((int)4, dest);
                            break;
                        case global::FOX3api.ConfigBalance.FM:
                            ProtoWriter.WriteInt32((int)5, dest);
                            break;
                        case global::FOX3api.ConfigBalance.MD:
                            ProtoWriter.WriteInt32((int)6, dest);
                            break;
                        default:
                            ProtoWriter.ThrowEnumException(dest, value);
                            break;
                    }
        }
    }

    // As with VersionManagerItem, the string getters never return null, so autoGroupsCSV,
    // teamDescription and teamName are always written, as empty strings when unset.
    if(instance.autoGroupsCSV != null)
    {
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);ProtoWriter.WriteString(instance.autoGroupsCSV, dest);        
    }
    
    {
        // Each int field from 3 to 14 is written only when non-zero, so an id of 0 cannot be told
        // apart from an unset one after a round trip.
        int value = instance.autoLimitBreakLevel;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.autoSkillLevel;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.autoTargetPower;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.captainId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.clubId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.divisionId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.formationId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.leagueId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.managerId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    {
        int value = instance.nationalityId;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    if(instance.teamDescription != null)
    {
        ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);ProtoWriter.WriteString(instance.teamDescription, dest);        
    }
    
    {
        int value = instance.teamLvl;if(value != default(int))
        {
            ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
    }

    // teamName is the last field written, as number 15; any new base field would need a number
    // other than 100, which the subtype wrapper already uses.
    if(instance.teamName != null)
    {
        ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);ProtoWriter.WriteString(instance.teamName, dest);        
    }
    
}
}
