/*
 * Pairs of static Write and Read routines turn several config records, a team kit map, vector,
 * quaternion and color values, and stadium lighting data into protocol buffer fields and back, as
 * part of the MasterDatabaseSerializer type model. Each Write emits its fields in ascending
 * field-number order and leaves out zero floats and ints, null references and null maps, so a
 * round trip depends on the reader starting from defaults that match. Each Read loops over field
 * headers in whatever order they arrive, fills the matching member, skips unknown numbers, and
 * returns either the instance it was given or one it created. Nested values travel as
 * length-prefixed sub-items whose start and end tokens must be paired. Calls between overloads
 * carry the nesting: StadiumLightingData uses the UnityColor pair, and the dictionaries go through
 * KeyValuePair readers and writers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Emits group, id, itemId and weight as varint fields 1 to 4, each only when non-zero; an
    /// all-zero item produces no bytes at all, which the reader turns back into a default object.
    /// </summary>
    private static void Write(FOX3api.ConfigTransferBonusItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact class is accepted because this routine knows just these four fields; a
        // subclass would otherwise lose its extra data, so ThrowUnexpectedSubtype raises instead.
        if(instance.GetType() !=typeof(FOX3api.ConfigTransferBonusItem))
            TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTransferBonusItem), instance.GetType());
        // Zero is skipped because a protobuf reader leaves absent fields at their default; a
        // negative value is still written, and as an int32 varint it takes ten bytes on the wire.
        if(instance.group != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.group), dest);
        }
        if(instance.id != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.id), dest);
        }
        if(instance.itemId != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.itemId), dest);
        }
        if(instance.weight != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.weight), dest);
        }
    }
    /// <summary>
    /// Merges fields into the given instance, or into one created on the first field header, until
    /// ReadFieldHeader returns zero at the end of the message or sub-message. Fields not sent stay
    /// as they were, so an existing object passed in keeps its old values wherever the writer left
    /// a zero out.
    /// </summary>
    private static FOX3api.ConfigTransferBonusItem Read(FOX3api.ConfigTransferBonusItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 1:
                // Each case creates the object lazily and registers it with NoteObject before
                // setting data, so the reader's object tracking holds the same reference that is
                // returned.
                if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.group = ((int)source.ReadInt32());
                continue;
            case 2:
                if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.id = ((int)source.ReadInt32());
                continue;
            case 3:
                if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.itemId = ((int)source.ReadInt32());
                continue;
            case 4:
                if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.weight = ((int)source.ReadInt32());
                continue;
            // Unknown field numbers are skipped, not rejected; the object is still created, so the
            // result is not null.
            default:
                if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        // An empty message reaches this point with instance still null; creating it here means
        // Read returns an all-zero item instead of null.
        if(instance==null) { instance = new FOX3api.ConfigTransferBonusItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Same pattern for five int fields: dropRate 1, group 2, growthType 3, id 4 and rarety 5. The
    /// field numbers, not member order, define the format, so renumbering would break existing
    /// data.
    /// </summary>
    private static void Write(FOX3api.ConfigTransferDropRate instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() !=typeof(FOX3api.ConfigTransferDropRate))
            TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTransferDropRate), instance.GetType());
        if(instance.dropRate != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.dropRate), dest);
        }
        if(instance.group != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.group), dest);
        }
        if(instance.growthType != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.growthType), dest);
        }
        if(instance.id != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.id), dest);
        }
        if(instance.rarety != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.rarety), dest);
        }
    }
    /// <summary>
    /// Field values arrive in any order; for example, the bytes 08 05 20 07 set dropRate to 5 and
    /// id to 7, while group, growthType and rarety remain 0.
    /// </summary>
    private static FOX3api.ConfigTransferDropRate Read(FOX3api.ConfigTransferDropRate instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 1:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.dropRate = ((int)source.ReadInt32());
                continue;
            case 2:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.group = ((int)source.ReadInt32());
                continue;
            case 3:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.growthType = ((int)source.ReadInt32());
                continue;
            case 4:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.id = ((int)source.ReadInt32());
                continue;
            case 5:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.rarety = ((int)source.ReadInt32());
                continue;
            default:
                if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        if(instance==null) { instance = new FOX3api.ConfigTransferDropRate(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Two varint fields: masterBonusTP as 1 and raretyId as 2, each left out when zero.
    /// </summary>
    private static void Write(FOX3api.ConfigTransferKadaiTrainingPoints instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() !=typeof(FOX3api.ConfigTransferKadaiTrainingPoints))
            TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTransferKadaiTrainingPoints), instance.GetType());
        if(instance.masterBonusTP != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.masterBonusTP), dest);
        }
        if(instance.raretyId != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.raretyId), dest);
        }
    }
    /// <summary>
    /// Reads the two fields back; if a number appears twice, the last value wins, since each case
    /// overwrites the member.
    /// </summary>
    private static FOX3api.ConfigTransferKadaiTrainingPoints Read(FOX3api.ConfigTransferKadaiTrainingPoints instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 1:
                if(instance==null) { instance = new FOX3api.ConfigTransferKadaiTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.masterBonusTP = ((int)source.ReadInt32());
                continue;
            case 2:
                if(instance==null) { instance = new FOX3api.ConfigTransferKadaiTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.raretyId = ((int)source.ReadInt32());
                continue;
            default:
                if(instance==null) { instance = new FOX3api.ConfigTransferKadaiTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        if(instance==null) { instance = new FOX3api.ConfigTransferKadaiTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes baseTP, bonusPerLv and raretyLevel as varint fields 1, 2 and 3. A small value takes a
    /// tag byte plus one value byte: baseTP 1 gives 08 01.
    /// </summary>
    private static void Write(FOX3api.ConfigTransferTrainingPoints instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() !=typeof(FOX3api.ConfigTransferTrainingPoints))
            TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTransferTrainingPoints), instance.GetType());
        if(instance.baseTP != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.baseTP), dest);
        }
        if(instance.bonusPerLv != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.bonusPerLv), dest);
        }
        if(instance.raretyLevel != 0)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(((int)instance.raretyLevel), dest);
        }
    }
    /// <summary>
    /// Mirrors the writer above; unknown fields are skipped, so a stream carrying extra numbers
    /// still loads the three known ones.
    /// </summary>
    private static FOX3api.ConfigTransferTrainingPoints Read(FOX3api.ConfigTransferTrainingPoints instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 1:
                if(instance==null) { instance = new FOX3api.ConfigTransferTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.baseTP = ((int)source.ReadInt32());
                continue;
            case 2:
                if(instance==null) { instance = new FOX3api.ConfigTransferTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.bonusPerLv = ((int)source.ReadInt32());
                continue;
            case 3:
                if(instance==null) { instance = new FOX3api.ConfigTransferTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.raretyLevel = ((int)source.ReadInt32());
                continue;
            default:
                if(instance==null) { instance = new FOX3api.ConfigTransferTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        if(instance==null) { instance = new FOX3api.ConfigTransferTrainingPoints(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes the ClientKits dictionary as repeated field 1, one length-prefixed sub-message per
    /// entry, encoded by the KeyValuePair overload of Write. A null dictionary and an empty one
    /// both write nothing, so they read back the same way.
    /// </summary>
    private static void Write(ClientTeamKit instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() !=typeof(ClientTeamKit))
            TypeModel.ThrowUnexpectedSubtype(typeof(ClientTeamKit), instance.GetType());
        global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit> tmp = instance.ClientKits;
        if(tmp != null)
        {
        // Enumerating with the struct enumerator and an explicit Dispose in finally matches what
        // foreach does; changing the dictionary while this loop runs makes MoveNext throw.
        global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit>.Enumerator en_tmp = tmp.GetEnumerator();
        try {
        while(en_tmp.MoveNext()) { var kit = en_tmp.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        // Passing null instead of an object keeps the pair out of recursion tracking; the token
        // ties the length prefix to EndSubItem, so each StartSubItem needs exactly one matching
        // EndSubItem.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
        Write(kit, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        } } finally { en_tmp.Dispose(); }
        }
    }
    private static ClientTeamKit Read(ClientTeamKit instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            // One visit to this case consumes a whole run of consecutive field-1 entries through
            // the do/while on TryReadFieldHeader; if other fields interrupt the run, a later visit
            // appends to the dictionary already stored on the instance.
            case 1:
                if(instance==null) { instance = new ClientTeamKit(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit> kits = instance.ClientKits;
                global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit> originalKits = kits;
                // A null ClientKits gets a fresh dictionary here; an existing one is filled in
                // place.
                if(kits == null) kits = new global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit>();
                int key = source.FieldNumber;
                // Entries go through ICollection Add, which calls Dictionary.Add, so a key
                // repeated in the stream throws ArgumentException rather than overwriting.
                do { global::System.Collections.Generic.Dictionary<FOX3api.ConfigKitType, ClientKit> value = kits;
                 { global::System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit> kvp = default(global::System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit>);
                   // Each entry is its own length-delimited sub-message, decoded by the
                   // KeyValuePair Read overload starting from a default pair; EndSubItem checks
                   // the nested read stopped at the length boundary.
                   global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    kvp = Read(kvp, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<FOX3api.ConfigKitType, ClientKit>>)value).Add(kvp);} } while (source.TryReadFieldHeader(key));
                    // The property is assigned only when a new dictionary was created; if kits
                    // still references the original, it was updated in place and the setter is not
                    // called.
                    kits = originalKits == kits ? null : kits;
                    if(kits != null) instance.ClientKits = kits;
                continue;
            default:
                if(instance==null) { instance = new ClientTeamKit(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        // Guarantees a non-null result for a message with no fields.
        if(instance==null) { instance = new ClientTeamKit(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes x, y and z as fixed32 floats at fields 10, 20 and 30, omitting zeros, with no type or
    /// null check. Tag sizes differ: field 10 uses tag 85 in one byte, while fields 20 and 30 need
    /// two-byte tags (165 and 245), so (1,0,0) encodes as 5 bytes and (0,1,0) as 6.
    /// </summary>
    private static void Write(global::UnityVector3 instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Negative zero compares equal to 0, so it is not written and reads back as the starting
        // value; NaN compares unequal and is written.
        if((instance.x != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.x), dest);
        }
        if((instance.y != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.y), dest);
        }
        if((instance.z != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.z), dest);
        }
    }
    /// <summary>
    /// Updates the passed value field by field and returns it, so the caller must keep the return
    /// value. No object is created or noted, and absent fields keep their incoming values.
    /// </summary>
    private static global::UnityVector3 Read(global::UnityVector3 instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 10:
                instance.x = ((float)source.ReadSingle());
                continue;
            case 20:
                instance.y = ((float)source.ReadSingle());
                continue;
            case 30:
                instance.z = ((float)source.ReadSingle());
                continue;
            default:
                source.SkipField();
                continue;
        }
        }
        return instance;
    }
    /// <summary>
    /// Same layout as the vector, with w added at field 40 (tag 325, two bytes). The identity
    /// rotation (0,0,0,1) writes only w, six bytes in all.
    /// </summary>
    private static void Write(global::UnityQuaternion instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((instance.x != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.x), dest);
        }
        if((instance.y != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.y), dest);
        }
        if((instance.z != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.z), dest);
        }
        if((instance.w != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.w), dest);
        }
    }
    /// <summary>
    /// Starting from default components, a stream holding only field 40 yields (0,0,0,w); a caller
    /// passing an existing value gets a merge instead.
    /// </summary>
    private static global::UnityQuaternion Read(global::UnityQuaternion instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 10:
                instance.x = ((float)source.ReadSingle());
                continue;
            case 20:
                instance.y = ((float)source.ReadSingle());
                continue;
            case 30:
                instance.z = ((float)source.ReadSingle());
                continue;
            case 40:
                instance.w = ((float)source.ReadSingle());
                continue;
            default:
                source.SkipField();
                continue;
        }
        }
        return instance;
    }
    /// <summary>
    /// Writes the lighting record in ascending field order: color 10, render settings 250, lightmap
    /// settings 330, intensity 350, model lightmap map 500, crowd texture path 505 and realtime
    /// light map 520. Reference members and maps are skipped when null, but the color is written
    /// unconditionally.
    /// </summary>
    private static void Write(StadiumLightingData instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() !=typeof(StadiumLightingData))
            TypeModel.ThrowUnexpectedSubtype(typeof(StadiumLightingData), instance.GetType());
        global::UnityColor tmp = instance.BackgroundColor;
        // An all-zero BackgroundColor still produces field 10, with a zero-length sub-message: one
        // header byte and one length byte.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
        // StartSubItem gets null here but gets the object itself for RenderSettings and
        // LightmapSettings below, which puts those references into the writer's recursion
        // tracking.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
        Write(tmp, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        global::UnityRenderSettings renderSettings = instance.RenderSettings;
        if(renderSettings != null)
        {
        // Field 250 needs a two-byte tag (2002); the nested layout comes from the
        // UnityRenderSettings Write overload.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(250, global::ProtoBuf.WireType.String, dest);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(renderSettings, dest);
        Write(renderSettings, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::UnityLightmapSettings lightmapSettings = instance.LightmapSettings;
        if(lightmapSettings != null)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(330, global::ProtoBuf.WireType.String, dest);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(lightmapSettings, dest);
        Write(lightmapSettings, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Zero intensity is omitted, so it reads back as the object's initial value.
        if((instance.FXLightIntensity != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(350, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.FXLightIntensity), dest);
        }
        // Each model lightmap entry becomes one field-500 sub-message, encoded by the
        // string/ModelLightmapData KeyValuePair writer; the dictionary's enumeration order sets
        // the order on the wire.
        global::System.Collections.Generic.Dictionary<string, ModelLightmapData> modelLightmaps = instance.ModelLightmapDataSet;
        if(modelLightmaps != null)
        {
        global::System.Collections.Generic.Dictionary<string, ModelLightmapData>.Enumerator en_modelLightmaps = modelLightmaps.GetEnumerator();
        try {
        while(en_modelLightmaps.MoveNext()) { var entry = en_modelLightmaps.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(500, global::ProtoBuf.WireType.String, dest);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
        Write(entry, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        } } finally { en_modelLightmaps.Dispose(); }
        }
        // A null path is left out, while an empty string is still written as field 505 with length
        // zero.
        string crowdTexPath = instance.CrowdLightmapDataTexPath;
        if(crowdTexPath != null)
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(505, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(crowdTexPath, dest);
        }
        // Realtime lights map names to floats and are written as repeated field 520, in the same
        // per-entry way as field 500.
        global::System.Collections.Generic.Dictionary<string, float> realtimeLights = instance.ActiveRealtimeLights;
        if(realtimeLights != null)
        {
        global::System.Collections.Generic.Dictionary<string, float>.Enumerator en_realtimeLights = realtimeLights.GetEnumerator();
        try {
        while(en_realtimeLights.MoveNext()) { var entry = en_realtimeLights.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(520, global::ProtoBuf.WireType.String, dest);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
        Write(entry, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        } } finally { en_realtimeLights.Dispose(); }
        }
    }
    /// <summary>
    /// Accepts the seven fields in any order and creates and notes the object on the first header;
    /// sub-messages and maps follow the same token and merge rules as the ClientTeamKit reader.
    /// </summary>
    private static StadiumLightingData Read(StadiumLightingData instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { global::UnityRenderSettings renderSettings; global::ProtoBuf.SubItemToken token; global::UnityLightmapSettings lightmapSettings;
            switch(num) {
            case 10:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                 // The current BackgroundColor is the starting point and the result is stored
                 // back, so channels missing from the stream keep their previous values.
                 token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                {global::UnityColor x = Read(instance.BackgroundColor, source);
                instance.BackgroundColor = x;} global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                continue;
            case 250:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // An existing RenderSettings object is handed to its reader to be filled; only a
                // non-null result replaces the property.
                renderSettings = instance.RenderSettings;
                 token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                {renderSettings = Read(renderSettings, source);
                if(renderSettings != null) instance.RenderSettings = renderSettings;} global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                continue;
            case 330:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // LightmapSettings follows the same merge rule as field 250.
                lightmapSettings = instance.LightmapSettings;
                 token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                {lightmapSettings = Read(lightmapSettings, source);
                if(lightmapSettings != null) instance.LightmapSettings = lightmapSettings;} global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                continue;
            case 350:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // A fixed32 float; if field 350 appears twice, the later value overwrites the
                // earlier one.
                instance.FXLightIntensity = ((float)source.ReadSingle());
                continue;
            case 500:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Same accumulation as ClientTeamKit: a run of consecutive field-500 entries is
                // read in one pass, duplicate keys throw on Add, and the property is set only when
                // a new dictionary was made.
                global::System.Collections.Generic.Dictionary<string, ModelLightmapData> modelLightmaps = instance.ModelLightmapDataSet;
                global::System.Collections.Generic.Dictionary<string, ModelLightmapData> originalModelLightmaps = modelLightmaps;
                if(modelLightmaps == null) modelLightmaps = new global::System.Collections.Generic.Dictionary<string, ModelLightmapData>();
                // key is declared in this case and reused by case 520, since all sections of a
                // switch share one scope; case 520 assigns it before using it.
                int key = source.FieldNumber;
                do { global::System.Collections.Generic.Dictionary<string, ModelLightmapData> target = modelLightmaps;
                 { global::System.Collections.Generic.KeyValuePair<string, ModelLightmapData> kvp = default(global::System.Collections.Generic.KeyValuePair<string, ModelLightmapData>);
                   token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    kvp = Read(kvp, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, ModelLightmapData>>)target).Add(kvp);} } while (source.TryReadFieldHeader(key));
                    modelLightmaps = originalModelLightmaps == modelLightmaps ? null : modelLightmaps;
                    if(modelLightmaps != null) instance.ModelLightmapDataSet = modelLightmaps;
                continue;
            case 505:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                string crowdTexPath = source.ReadString();
                // The guard leaves the property untouched whenever no string comes back.
                if (crowdTexPath != null) instance.CrowdLightmapDataTexPath = crowdTexPath;
                continue;
            case 520:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Field 520 repeats the field-500 logic for a string-to-float map.
                global::System.Collections.Generic.Dictionary<string, float> realtimeLights = instance.ActiveRealtimeLights;
                global::System.Collections.Generic.Dictionary<string, float> originalRealtimeLights = realtimeLights;
                if(realtimeLights == null) realtimeLights = new global::System.Collections.Generic.Dictionary<string, float>();
                key = source.FieldNumber;
                do { global::System.Collections.Generic.Dictionary<string, float> target = realtimeLights;
                 { global::System.Collections.Generic.KeyValuePair<string, float> kvp = default(global::System.Collections.Generic.KeyValuePair<string, float>);
                   token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    kvp = Read(kvp, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, float>>)target).Add(kvp);} } while (source.TryReadFieldHeader(key));
                    realtimeLights = originalRealtimeLights == realtimeLights ? null : realtimeLights;
                    if(realtimeLights != null) instance.ActiveRealtimeLights = realtimeLights;
                continue;
            default:
                if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                continue;
        }
        }
        // An empty stream still yields a new StadiumLightingData.
        if(instance==null) { instance = new StadiumLightingData(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes r, g, b and a as fixed32 floats at fields 10 to 40 and leaves out zero channels;
    /// opaque black (0,0,0,1) becomes only field 40, six bytes.
    /// </summary>
    private static void Write(global::UnityColor instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((instance.r != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.r), dest);
        }
        if((instance.g != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.g), dest);
        }
        if((instance.b != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.b), dest);
        }
        if((instance.a != (float)0))
        {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(((float)instance.a), dest);
        }
    }
    /// <summary>
    /// Reads channels into the given color and returns it, skipping unknown fields. Any channel
    /// absent from the stream keeps the value passed in, which is why the stadium reader passes the
    /// current BackgroundColor.
    /// </summary>
    private static global::UnityColor Read(global::UnityColor instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        { switch(num) {
            case 10:
                instance.r = ((float)source.ReadSingle());
                continue;
            case 20:
                instance.g = ((float)source.ReadSingle());
                continue;
            case 30:
                instance.b = ((float)source.ReadSingle());
                continue;
            case 40:
                instance.a = ((float)source.ReadSingle());
                continue;
            default:
                source.SkipField();
                continue;
        }
        }
        return instance;
    }
}
