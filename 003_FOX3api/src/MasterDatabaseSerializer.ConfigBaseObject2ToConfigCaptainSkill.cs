/*
 * Reads and writes protobuf messages for a family of configuration types built on
 * ConfigBaseObject2, as one part of a TypeModel serializer spread over partial files. Reading the
 * base type walks field headers. Field 1 is the shared string id, and fields 100 to 105 each wrap
 * one subtype's own fields in a nested length-delimited sub-item, so which of those fields appears
 * decides the concrete class of the result. When a subtype field arrives after the object already
 * exists as another class, the object's data is merged into a new instance of that subtype, which
 * then replaces it. Each Write overload checks the exact runtime type, then emits its fields in
 * ascending field number, skipping zero, false and null values; each Read overload creates its
 * object on the first field it meets, or at the end if there were none.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

#pragma warning disable 612, 618
public sealed partial class MasterDatabaseSerializer : TypeModel {

    /// <summary>
    /// Rebuilds a ConfigBaseObject2 or one of its subtypes from the reader's current message;
    /// instance may be null or an existing object to fill. The return value is the object to keep,
    /// and it can differ from the argument because subtype fields replace it. Trace: field 1 "a"
    /// then field 101 first builds a base object holding "a", then a ConfigCaptainSkill copied from
    /// it. Field 101 then field 1 builds the ConfigCaptainSkill first and sets id on it directly.
    /// </summary>
    private static global::FOX3api.ConfigBaseObject2 Read(global::FOX3api.ConfigBaseObject2 instance, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop; every case must consume its field's payload so that the next call lands on a
        // header.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                // Unknown field numbers are skipped rather than rejected, but the object is still
                // created first, so a message holding only unknown fields still yields an
                // instance.
                default: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigBaseObject2();
                            // NoteObject registers the freshly built object with the reader before
                            // any of its fields are filled; every creation point in this file
                            // pairs construction with this call.
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        source.SkipField();
                        break;
                    }
                case 1: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigBaseObject2();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Only a non-null result replaces id, so a null read leaves the previous
                        // value; a second field 1 overwrites the first.
                        global::System.String id = source.ReadString();
                        if (id != null)
                            instance.id = id;
                        break;
                    }
                // Field 100 carries ConfigAppleItem data; the same four-step pattern of switch
                // class, open sub-item, recurse and close repeats for fields 101 to 105.
                case 100: {
                        // If the object exists as some other class, its state moves into a new
                        // ConfigAppleItem through ProtoReader.Merge, which runs the old object
                        // through the model into the new one, so the base id survives the switch.
                        // If instance is null nothing is built here, because the cast below passes
                        // null and the subtype's Read creates the object itself.
                        if (instance != null && !(instance is global::FOX3api.ConfigAppleItem)) {
                            global::FOX3api.ConfigAppleItem appleItem = new global::FOX3api.ConfigAppleItem();
                            global::ProtoBuf.ProtoReader.NoteObject(appleItem, source);
                            // Merge returns object, so the result is cast back; from here on the
                            // local holds the subtype and the old instance is no longer referenced
                            // by this method.
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, appleItem);
                        }
                        
                        // StartSubItem limits the reader to this field's length-delimited payload,
                        // so the nested Read stops at the payload's end instead of consuming
                        // fields of the outer message; the token must be handed back to
                        // EndSubItem.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The cast always succeeds because instance is now null or already a
                        // ConfigAppleItem; the result is stored back because the nested Read may
                        // have created the object.
                        instance = Read((global::FOX3api.ConfigAppleItem)instance, source);
                        // EndSubItem restores the outer message's limit, after which the loop
                        // continues with the next header of the base message, such as a field 1
                        // that follows the subtype data.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
                case 101: {
                        // Field 101 switches to ConfigCaptainSkill; inside its sub-item the fields
                        // use their own numbering, so for example its targetId sits at field 4 as
                        // the ConfigCaptainSkill writer below shows.
                        if (instance != null && !(instance is global::FOX3api.ConfigCaptainSkill)) {
                            global::FOX3api.ConfigCaptainSkill captainSkill = new global::FOX3api.ConfigCaptainSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(captainSkill, source);
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, captainSkill);
                        }
                        
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Recurses into the ConfigCaptainSkill overload, bounded by the sub-item
                        // opened just before.
                        instance = Read((global::FOX3api.ConfigCaptainSkill)instance, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
                case 102: {
                        // Field 102 switches the object to ConfigChallengeCoeff in the same way as
                        // the other subtype fields.
                        if (instance != null && !(instance is global::FOX3api.ConfigChallengeCoeff)) {
                            global::FOX3api.ConfigChallengeCoeff challengeCoeff = new global::FOX3api.ConfigChallengeCoeff();
                            global::ProtoBuf.ProtoReader.NoteObject(challengeCoeff, source);
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, challengeCoeff);
                        }
                        
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        instance = Read((global::FOX3api.ConfigChallengeCoeff)instance, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
                case 103: {
                        // Field 103 switches to ConfigGoogleItem, whose nested payload holds cost
                        // at field 1 and gameItemId at field 2, read by the ConfigGoogleItem
                        // overload below.
                        if (instance != null && !(instance is global::FOX3api.ConfigGoogleItem)) {
                            global::FOX3api.ConfigGoogleItem googleItem = new global::FOX3api.ConfigGoogleItem();
                            global::ProtoBuf.ProtoReader.NoteObject(googleItem, source);
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, googleItem);
                        }
                        
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested payload of field 103 is consumed entirely by the
                        // ConfigGoogleItem overload; unknown nested fields are skipped there, not
                        // here.
                        instance = Read((global::FOX3api.ConfigGoogleItem)instance, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
                case 104: {
                        // A second subtype field switches again: after field 103 the object is a
                        // ConfigGoogleItem, and unless that object is also a ConfigLink, field 104
                        // merges it into a new ConfigLink, whose nested payload holds only url at
                        // field 1.
                        if (instance != null && !(instance is global::FOX3api.ConfigLink)) {
                            global::FOX3api.ConfigLink link = new global::FOX3api.ConfigLink();
                            global::ProtoBuf.ProtoReader.NoteObject(link, source);
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, link);
                        }
                        
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        instance = Read((global::FOX3api.ConfigLink)instance, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
                case 105: {
                        // Field 105 switches to ConfigPersonalSkill, whose nested payload has
                        // eighteen fields read by its overload below.
                        if (instance != null && !(instance is global::FOX3api.ConfigPersonalSkill)) {
                            global::FOX3api.ConfigPersonalSkill personalSkill = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(personalSkill, source);
                            instance = (global::FOX3api.ConfigBaseObject2)global::ProtoBuf.ProtoReader.Merge(source, instance, personalSkill);
                        }
                        
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The ConfigPersonalSkill overload can throw on an out-of-range enum
                        // number, which ends this whole read with the exception.
                        instance = Read((global::FOX3api.ConfigPersonalSkill)instance, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        break;
                    }
            }
        }
        // Reached when the stream held no fields at all, for example an empty message; the caller
        // then receives a plain ConfigBaseObject2 rather than null.
        if (instance == null) {
            instance = new global::FOX3api.ConfigBaseObject2();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }
    /// <summary>
    /// Emits the two fields that the ConfigGoogleItem Read overload expects; the shared id is not
    /// written here.
    /// </summary>
    private static void Write(global::FOX3api.ConfigGoogleItem instance, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact class is accepted; an instance of a class derived from ConfigGoogleItem
        // throws here, since this method knows only these two fields.
        if (instance.GetType() != typeof(global::FOX3api.ConfigGoogleItem))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigGoogleItem), instance.GetType());

        global::System.Single cost = ((global::FOX3api.ConfigGoogleItem)instance).cost;
        // Zero is not written, so on reading an absent cost simply leaves whatever value the new
        // instance starts with; -0f compares equal to 0f and is also skipped, while NaN is not
        // equal and is written.
        if (cost != 0f) {
            // The header packs field number and wire type as (1 << 3) | 5 = 13, followed by the
            // four bytes of the float.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(cost, dest);
        }
        global::System.Int32 gameItemId = ((global::FOX3api.ConfigGoogleItem)instance).gameItemId;
        if (gameItemId != 0) {
            // Header (2 << 3) | 0 = 16, then a varint; as with standard int32 encoding, a negative
            // gameItemId takes ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(gameItemId, dest);
        }
    }
    /// <summary>
    /// Fills a ConfigGoogleItem from its nested payload; both fields are assigned without checks,
    /// so a repeated field overwrites the earlier one, e.g. cost 2.5 then cost 3 leaves 3.
    /// </summary>
    private static global::FOX3api.ConfigGoogleItem Read(global::FOX3api.ConfigGoogleItem instance, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigGoogleItem();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        source.SkipField();
                        break;
                    }
                case 1: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigGoogleItem();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // ReadSingle matches the Fixed32 wire type the writer uses for field 1.
                        global::System.Single cost = source.ReadSingle();
                        instance.cost = cost;
                        break;
                    }
                case 2: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigGoogleItem();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // ReadInt32 decodes the varint written by WriteInt32, including the
                        // ten-byte form of negative values.
                        global::System.Int32 gameItemId = source.ReadInt32();
                        instance.gameItemId = gameItemId;
                        break;
                    }
            }
        }
        // An empty payload, as produced when both fields are zero, still returns a new
        // ConfigGoogleItem here.
        if (instance == null) {
            instance = new global::FOX3api.ConfigGoogleItem();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }
    /// <summary>
    /// Writes all eighteen ConfigPersonalSkill fields in ascending order, each guarded by its
    /// default value so that only non-default data reaches the stream.
    /// </summary>
    private static void Write(global::FOX3api.ConfigPersonalSkill instance, global::ProtoBuf.ProtoWriter dest) {
        // A subclass instance throws here rather than being written with only these fields.
        if (instance.GetType() != typeof(global::FOX3api.ConfigPersonalSkill))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPersonalSkill), instance.GetType());

        global::System.String activateCondition = ((global::FOX3api.ConfigPersonalSkill)instance).activateCondition;
        // Null strings are omitted; an empty string is not null and is written as a zero-length
        // value, so empty and null stay distinct on readback.
        if (activateCondition != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(activateCondition, dest);
        }
        global::System.String description = ((global::FOX3api.ConfigPersonalSkill)instance).description;
        if (description != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(description, dest);
        }
        global::FOX3api.ConfigSkillEffectType effectType = ((global::FOX3api.ConfigPersonalSkill)instance).effectType;
        // The guard compares with zero, so an effectType whose underlying value is 0 is never
        // written and reads back as absent.
        if (effectType != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // Known underlying values 1 and 2 are written as the same integers; any other value,
            // such as (ConfigSkillEffectType)7 made by a cast, makes ThrowEnumException abort the
            // write.
            switch ((int)effectType) {
                case 0: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case 1: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                case 2: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    }
                default: {
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, effectType);
                        break;
                    }
            }
        }
        global::System.Boolean isBallRequired = ((global::FOX3api.ConfigPersonalSkill)instance).isBallRequired;
        // Booleans are written only when true; false is omitted and a reader leaves the field at
        // the instance's starting value.
        if (isBallRequired) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isBallRequired, dest);
        }
        global::System.Boolean isForDefense = ((global::FOX3api.ConfigPersonalSkill)instance).isForDefense;
        if (isForDefense) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isForDefense, dest);
        }
        global::System.Boolean isForOffense = ((global::FOX3api.ConfigPersonalSkill)instance).isForOffense;
        if (isForOffense) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isForOffense, dest);
        }
        global::System.Boolean isMatchUp = ((global::FOX3api.ConfigPersonalSkill)instance).isMatchUp;
        if (isMatchUp) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isMatchUp, dest);
        }
        global::System.Single maxEffectValue = ((global::FOX3api.ConfigPersonalSkill)instance).maxEffectValue;
        // Floats compare with 0f, so 0f and -0f are omitted and any other value, NaN included, is
        // written as four Fixed32 bytes under header (8 << 3) | 5 = 69.
        if (maxEffectValue != 0f) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxEffectValue, dest);
        }
        global::System.Int32 maxLevel = ((global::FOX3api.ConfigPersonalSkill)instance).maxLevel;
        // maxLevel is a plain varint under field 9; negative values are written, taking ten bytes.
        if (maxLevel != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxLevel, dest);
        }
        global::System.Single maxProbability = ((global::FOX3api.ConfigPersonalSkill)instance).maxProbability;
        if (maxProbability != 0f) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxProbability, dest);
        }
        global::System.Single minEffectValue = ((global::FOX3api.ConfigPersonalSkill)instance).minEffectValue;
        // No ordering between minEffectValue and maxEffectValue is checked here; each is written
        // on its own.
        if (minEffectValue != 0f) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(minEffectValue, dest);
        }
        global::System.Single minProbability = ((global::FOX3api.ConfigPersonalSkill)instance).minProbability;
        // The same holds for minProbability and maxProbability: each is guarded only against zero.
        if (minProbability != 0f) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(minProbability, dest);
        }
        global::System.String rank = ((global::FOX3api.ConfigPersonalSkill)instance).rank;
        // rank is field 13 in this message, while ConfigCaptainSkill stores its rank at field 3;
        // numbers are local to each type's payload.
        if (rank != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(rank, dest);
        }
        global::System.Int32 stamina = ((global::FOX3api.ConfigPersonalSkill)instance).stamina;
        // stamina is written only when non-zero, like the other integers.
        if (stamina != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(stamina, dest);
        }
        global::FOX3api.ConfigSkillTargetAreaType targetArea = ((global::FOX3api.ConfigPersonalSkill)instance).targetArea;
        // targetArea accepts underlying values 1 to 5 here; zero is filtered by the guard and any
        // other value throws in the switch below.
        if (targetArea != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)targetArea) {
                case 0: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case 1: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                case 2: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    }
                case 3: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        break;
                    }
                case 4: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                        break;
                    }
                case 5: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                        break;
                    }
                default: {
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetArea);
                        break;
                    }
            }
        }
        global::System.Int32 targetId = ((global::FOX3api.ConfigPersonalSkill)instance).targetId;
        // targetId is field 16 here but field 4 in ConfigCaptainSkill.
        if (targetId != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(targetId, dest);
        }
        global::FOX3api.ConfigSkillParameterType targetParameter = ((global::FOX3api.ConfigPersonalSkill)instance).targetParameter;
        // targetParameter accepts underlying values 1 to 8; for example
        // (ConfigSkillParameterType)8 writes the varint 8, while 9 throws.
        if (targetParameter != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)targetParameter) {
                case 0: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case 1: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                case 2: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    }
                case 3: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        break;
                    }
                case 4: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                        break;
                    }
                case 5: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                        break;
                    }
                case 6: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                        break;
                    }
                case 7: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                        break;
                    }
                case 8: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                        break;
                    }
                default: {
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetParameter);
                        break;
                    }
            }
        }
        global::FOX3api.ConfigSkillTargetPlayerType targetPlayer = ((global::FOX3api.ConfigPersonalSkill)instance).targetPlayer;
        // targetPlayer has only one non-zero value that can be written, 1; any other non-zero
        // value throws.
        if (targetPlayer != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)targetPlayer) {
                case 0: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case 1: {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                default: {
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, targetPlayer);
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Fills a ConfigPersonalSkill from its nested payload, one case per field number from 1 to 18;
    /// each case creates the object first if needed, so fields can arrive in any order and a
    /// repeated field replaces the earlier value.
    /// </summary>
    private static global::FOX3api.ConfigPersonalSkill Read(global::FOX3api.ConfigPersonalSkill instance, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        source.SkipField();
                        break;
                    }
                case 1: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Strings are stored only when non-null, so a null read keeps the previous
                        // value.
                        global::System.String activateCondition = source.ReadString();
                        if (activateCondition != null)
                            instance.activateCondition = activateCondition;
                        break;
                    }
                case 2: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.String description = source.ReadString();
                        if (description != null)
                            instance.description = description;
                        break;
                    }
                case 3: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Enum fields start from default and are set only through the known
                        // mapping; e.g. varint 2 gives (ConfigSkillEffectType)2, while 3 reaches
                        // ThrowEnumException and the read fails instead of storing 3.
                        global::FOX3api.ConfigSkillEffectType effectType = default;
                        global::System.Int32 effectTypeValue = source.ReadInt32();
                        switch (effectTypeValue) {
                            case 0: {
                                    effectType = default;
                                    break;
                                }
                            case 1: {
                                    effectType = (global::FOX3api.ConfigSkillEffectType)1;
                                    break;
                                }
                            case 2: {
                                    effectType = (global::FOX3api.ConfigSkillEffectType)2;
                                    break;
                                }
                            default: {
                                    source.ThrowEnumException(typeof(global::FOX3api.ConfigSkillEffectType), effectTypeValue);
                                    break;
                                }
                        }
                        // Reached only for values 0 to 2, since the default branch throws.
                        instance.effectType = effectType;
                        break;
                    }
                case 4: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // ReadBoolean turns the varint into true or false; the writer sends only
                        // true, so a false here comes from another producer.
                        global::System.Boolean isBallRequired = source.ReadBoolean();
                        instance.isBallRequired = isBallRequired;
                        break;
                    }
                case 5: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.Boolean isForDefense = source.ReadBoolean();
                        instance.isForDefense = isForDefense;
                        break;
                    }
                case 6: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.Boolean isForOffense = source.ReadBoolean();
                        instance.isForOffense = isForOffense;
                        break;
                    }
                case 7: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.Boolean isMatchUp = source.ReadBoolean();
                        instance.isMatchUp = isMatchUp;
                        break;
                    }
                case 8: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Field 8 is read as a Fixed32 float, matching the writer; NaN and -0f
                        // pass through unchanged.
                        global::System.Single maxEffectValue = source.ReadSingle();
                        instance.maxEffectValue = maxEffectValue;
                        break;
                    }
                case 9: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // maxLevel is taken as written, negative or not; no range is applied.
                        global::System.Int32 maxLevel = source.ReadInt32();
                        instance.maxLevel = maxLevel;
                        break;
                    }
                case 10: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.Single maxProbability = source.ReadSingle();
                        instance.maxProbability = maxProbability;
                        break;
                    }
                case 11: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.Single minEffectValue = source.ReadSingle();
                        instance.minEffectValue = minEffectValue;
                        break;
                    }
                case 12: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // minProbability is stored independently of maxProbability, with no check
                        // between them.
                        global::System.Single minProbability = source.ReadSingle();
                        instance.minProbability = minProbability;
                        break;
                    }
                case 13: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        global::System.String rank = source.ReadString();
                        if (rank != null)
                            instance.rank = rank;
                        break;
                    }
                case 14: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // stamina is stored as read, with no bounds check.
                        global::System.Int32 stamina = source.ReadInt32();
                        instance.stamina = stamina;
                        break;
                    }
                case 15: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Trace: varint 4 yields (ConfigSkillTargetAreaType)4, while 6 falls to
                        // the default branch and throws.
                        global::FOX3api.ConfigSkillTargetAreaType targetArea = default;
                        global::System.Int32 targetAreaValue = source.ReadInt32();
                        switch (targetAreaValue) {
                            case 0: {
                                    targetArea = default;
                                    break;
                                }
                            case 1: {
                                    targetArea = (global::FOX3api.ConfigSkillTargetAreaType)1;
                                    break;
                                }
                            case 2: {
                                    targetArea = (global::FOX3api.ConfigSkillTargetAreaType)2;
                                    break;
                                }
                            case 3: {
                                    targetArea = (global::FOX3api.ConfigSkillTargetAreaType)3;
                                    break;
                                }
                            case 4: {
                                    targetArea = (global::FOX3api.ConfigSkillTargetAreaType)4;
                                    break;
                                }
                            case 5: {
                                    targetArea = (global::FOX3api.ConfigSkillTargetAreaType)5;
                                    break;
                                }
                            default: {
                                    source.ThrowEnumException(typeof(global::FOX3api.ConfigSkillTargetAreaType), targetAreaValue);
                                    break;
                                }
                        }
                        instance.targetArea = targetArea;
                        break;
                    }
                case 16: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // targetId is stored as read; zero is a valid stored value but the writer
                        // never sends it.
                        global::System.Int32 targetId = source.ReadInt32();
                        instance.targetId = targetId;
                        break;
                    }
                case 17: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Accepts 0 to 8; for example 8 yields (ConfigSkillParameterType)8, and 9
                        // throws.
                        global::FOX3api.ConfigSkillParameterType targetParameter = default;
                        global::System.Int32 targetParameterValue = source.ReadInt32();
                        switch (targetParameterValue) {
                            case 0: {
                                    targetParameter = default;
                                    break;
                                }
                            case 1: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)1;
                                    break;
                                }
                            case 2: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)2;
                                    break;
                                }
                            case 3: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)3;
                                    break;
                                }
                            case 4: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)4;
                                    break;
                                }
                            case 5: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)5;
                                    break;
                                }
                            case 6: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)6;
                                    break;
                                }
                            case 7: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)7;
                                    break;
                                }
                            case 8: {
                                    targetParameter = (global::FOX3api.ConfigSkillParameterType)8;
                                    break;
                                }
                            default: {
                                    source.ThrowEnumException(typeof(global::FOX3api.ConfigSkillParameterType), targetParameterValue);
                                    break;
                                }
                        }
                        instance.targetParameter = targetParameter;
                        break;
                    }
                case 18: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigPersonalSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Only 0 and 1 are accepted for targetPlayer; any other number throws.
                        global::FOX3api.ConfigSkillTargetPlayerType targetPlayer = default;
                        global::System.Int32 targetPlayerValue = source.ReadInt32();
                        switch (targetPlayerValue) {
                            case 0: {
                                    targetPlayer = default;
                                    break;
                                }
                            case 1: {
                                    targetPlayer = (global::FOX3api.ConfigSkillTargetPlayerType)1;
                                    break;
                                }
                            default: {
                                    source.ThrowEnumException(typeof(global::FOX3api.ConfigSkillTargetPlayerType), targetPlayerValue);
                                    break;
                                }
                        }
                        instance.targetPlayer = targetPlayer;
                        break;
                    }
            }
        }
        // An empty payload, as written when every field is at its default, still returns a new
        // ConfigPersonalSkill.
        if (instance == null) {
            instance = new global::FOX3api.ConfigPersonalSkill();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }
    /// <summary>
    /// Writes the single url field of a ConfigLink, under header (1 &lt;&lt; 3) | 2 = 10 followed
    /// by the length and the string bytes.
    /// </summary>
    private static void Write(global::FOX3api.ConfigLink instance, global::ProtoBuf.ProtoWriter dest) {
        // A subclass instance throws here instead of being written with only url.
        if (instance.GetType() != typeof(global::FOX3api.ConfigLink))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigLink), instance.GetType());

        global::System.String url = ((global::FOX3api.ConfigLink)instance).url;
        // A null url writes nothing, giving an empty payload; an empty string is still written.
        if (url != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(url, dest);
        }
    }
    /// <summary>
    /// Fills a ConfigLink from its nested payload; only field 1 is understood and any other field
    /// is skipped.
    /// </summary>
    private static global::FOX3api.ConfigLink Read(global::FOX3api.ConfigLink instance, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigLink();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        source.SkipField();
                        break;
                    }
                case 1: {
                        if (instance == null) {
                            instance = new global::FOX3api.ConfigLink();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                            
                        // Only a non-null url replaces the current value, and a later field 1
                        // overwrites an earlier one.
                        global::System.String url = source.ReadString();
                        if (url != null)
                            instance.url = url;
                        break;
                    }
            }
        }
        // An empty payload, as written for a null url, still returns a new ConfigLink.
        if (instance == null) {
            instance = new global::FOX3api.ConfigLink();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }
    /// <summary>
    /// Writes the four ConfigCaptainSkill fields: three strings at fields 1 to 3 and the integer
    /// targetId at field 4, each skipped when null or zero.
    /// </summary>
    private static void Write(global::FOX3api.ConfigCaptainSkill instance, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact class passes; a derived instance throws here.
        if (instance.GetType() != typeof(global::FOX3api.ConfigCaptainSkill))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigCaptainSkill), instance.GetType());

        global::System.String activateCondition = ((global::FOX3api.ConfigCaptainSkill)instance).activateCondition;
        // activateCondition and description share numbers 1 and 2 with ConfigPersonalSkill, but
        // that is only within each type's own sub-item.
        if (activateCondition != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(activateCondition, dest);
        }
        global::System.String description = ((global::FOX3api.ConfigCaptainSkill)instance).description;
        if (description != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(description, dest);
        }
        global::System.String rank = ((global::FOX3api.ConfigCaptainSkill)instance).rank;
        // rank is field 3 in this payload, unlike field 13 in ConfigPersonalSkill.
        if (rank != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(rank, dest);
        }
        global::System.Int32 targetId = ((global::FOX3api.ConfigCaptainSkill)instance).targetId;
        // targetId is omitted when zero and otherwise written as a varint under header (4 << 3) |
        // 0 = 32, with a negative value taking ten bytes.
        if (targetId != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(targetId, dest);
        }
    }
}
#pragma warning restore 612, 618
