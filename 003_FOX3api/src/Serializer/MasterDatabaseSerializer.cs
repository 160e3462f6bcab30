/*
 * Converts two parts of the configuration model to and from the protobuf-net wire format. Read
 * rebuilds a ConfigBaseReward from a ProtoReader, and Write sends a ConfigBaseLocalization to a
 * ProtoWriter. Inheritance is carried as nesting: a derived type's own data sits inside a
 * length-delimited sub-message whose field number (100 and up) names the subtype, while base-class
 * fields use small numbers next to it. Both methods pass each nested object to the Read or Write
 * overload for its declared type and wrap it in StartSubItem/EndSubItem. Each start must be closed
 * by its end on the same reader or writer before the next field is handled.
 */
#pragma warning disable CS1591, CS0612, NV1051
    public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads field headers until ReadFieldHeader returns 0 and returns the populated object; p
        /// may be null or an existing instance to read into. Fields 1 to 5 add to the five reward
        /// lists, field 100 switches the result to ConfigRangeRewards, and any other field is
        /// skipped.
        /// </summary>
        private static global::FOX3api.ConfigBaseReward Read(global::FOX3api.ConfigBaseReward p, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // A header of 0 ends the loop; fields may arrive in any order, and a field number may
            // show up again later.
            while ((fieldNumber = source.ReadFieldHeader())>0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        // The instance is created only when the first field arrives, and
                        // NoteObject registers it with the reader before its contents are read.
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        // The existing list is reused, so reading into a pre-filled object, or
                        // meeting field 1 again later in the stream, adds to it instead of
                        // replacing it; a fresh list is made only when the property is null.
                        global::System.Collections.Generic.List<global::FOX3api.ConfigItemReward> __prev0 = p.configItemReward, __val0 = __prev0 ?? new global::System.Collections.Generic.List<global::FOX3api.ConfigItemReward>();
                        int num0 = source.FieldNumber;
                        // The do-while reads a run of consecutive field-1 entries: with three
                        // back-to-back entries it reads one, TryReadFieldHeader(1) then succeeds
                        // twice and fails on the next different header, which stays for the outer
                        // loop.
                        do
                        {
                            global::ProtoBuf.SubItemToken __pair0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element is decoded by the ConfigBaseObject overload; the cast
                            // throws InvalidCastException if the stream holds a different subtype
                            // at this position.
                            var __item0 = (global::FOX3api.ConfigItemReward)Read((global::FOX3api.ConfigBaseObject)null, source);
                            // Closes the nested message opened by StartSubItem and returns the
                            // reader to the fields of the enclosing message.
                            global::ProtoBuf.ProtoReader.EndSubItem(__pair0, source);
                            __val0.Add(__item0);
                        } while (source.TryReadFieldHeader(num0));
                        // When the list already lived on p it was filled in place, so null here
                        // means no assignment is needed; only a newly created list gets stored.
                        __val0 = __prev0 == __val0 ? null : __val0;
                        if (__val0 != null) p.configItemReward = __val0;
                        continue;
                    case 2:
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        // Same reuse-or-create and run-reading pattern as field 1, for the
                        // configItemRewards list.
                        global::System.Collections.Generic.List<global::FOX3api.ConfigItemRewards> __prev1 = p.configItemRewards, __val1 = __prev1 ?? new global::System.Collections.Generic.List<global::FOX3api.ConfigItemRewards>();
                        int num1 = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken __pair1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var __item1 = (global::FOX3api.ConfigItemRewards)Read((global::FOX3api.ConfigBaseObject)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(__pair1, source);
                            __val1.Add(__item1);
                        } while (source.TryReadFieldHeader(num1));
                        __val1 = __prev1 == __val1 ? null : __val1;
                        if (__val1 != null) p.configItemRewards = __val1;
                        continue;
                    case 3:
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        // Same pattern again, for configItemTableReward.
                        global::System.Collections.Generic.List<global::FOX3api.ConfigItemTableReward> __prev2 = p.configItemTableReward, __val2 = __prev2 ?? new global::System.Collections.Generic.List<global::FOX3api.ConfigItemTableReward>();
                        int num2 = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken __pair2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var __item2 = (global::FOX3api.ConfigItemTableReward)Read((global::FOX3api.ConfigBaseObject)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(__pair2, source);
                            __val2.Add(__item2);
                        } while (source.TryReadFieldHeader(num2));
                        __val2 = __prev2 == __val2 ? null : __val2;
                        if (__val2 != null) p.configItemTableReward = __val2;
                        continue;
                    case 4:
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        // Same pattern, for configPlayerRewards.
                        global::System.Collections.Generic.List<global::FOX3api.ConfigPlayerRewards> __prev3 = p.configPlayerRewards, __val3 = __prev3 ?? new global::System.Collections.Generic.List<global::FOX3api.ConfigPlayerRewards>();
                        int num3 = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken __pair3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var __item3 = (global::FOX3api.ConfigPlayerRewards)Read((global::FOX3api.ConfigBaseObject)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(__pair3, source);
                            __val3.Add(__item3);
                        } while (source.TryReadFieldHeader(num3));
                        __val3 = __prev3 == __val3 ? null : __val3;
                        if (__val3 != null) p.configPlayerRewards = __val3;
                        continue;
                    case 5:
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        // Same pattern, for configPlayerTableReward.
                        global::System.Collections.Generic.List<global::FOX3api.ConfigPlayerTableReward> __prev4 = p.configPlayerTableReward, __val4 = __prev4 ?? new global::System.Collections.Generic.List<global::FOX3api.ConfigPlayerTableReward>();
                        int num4 = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken __pair4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var __item4 = (global::FOX3api.ConfigPlayerTableReward)Read((global::FOX3api.ConfigBaseObject)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(__pair4, source);
                            __val4.Add(__item4);
                        } while (source.TryReadFieldHeader(num4));
                        __val4 = __prev4 == __val4 ? null : __val4;
                        if (__val4 != null) p.configPlayerTableReward = __val4;
                        continue;
                    case 100:
                        // Field 100 carries the ConfigRangeRewards part. If earlier base fields
                        // already produced a plain ConfigBaseReward, that object cannot change
                        // type, so a new ConfigRangeRewards is created, ProtoReader.Merge copies
                        // the state read so far into it, and p is replaced by it.
                        if(p != null && !(p is global::FOX3api.ConfigRangeRewards)) {
                             var __merged100 = new global::FOX3api.ConfigRangeRewards();
                             global::ProtoBuf.ProtoReader.NoteObject(__merged100, source);
                             p = (global::FOX3api.ConfigBaseReward)global::ProtoBuf.ProtoReader.Merge(source, p, __merged100);
                        }
                         // When p is null the cast gives null, which is passed on to the
                         // ConfigRangeRewards overload; when p already is a ConfigRangeRewards,
                         // its data is read into the same object.
                         var __type100 = (global::FOX3api.ConfigRangeRewards)p;
                         global::ProtoBuf.SubItemToken __pair100 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                         var __read100 = Read(__type100, source);
                         global::ProtoBuf.ProtoReader.EndSubItem(__pair100, source); 
                         // From here p is the subtype object, so any later fields 1 to 5 are added
                         // to it and the method returns a ConfigRangeRewards.
                         p = __read100;
                        continue;
                    default:
                        // Unknown fields still make sure an instance exists, then SkipField
                        // discards the value according to its wire type; break only leaves the
                        // switch, so the loop goes on.
                        if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
                        source.SkipField();
                        break;
                }
            }
            // An empty message reaches this point with p still null, so the result is a new, empty
            // ConfigBaseReward and never null.
            if(p == null) { p = new global::FOX3api.ConfigBaseReward(); global::ProtoBuf.ProtoReader.NoteObject(p, source); }
            return p;
        }
        
        /// <summary>
        /// Writes obj as a protobuf message: first its subtype data, if the runtime type is one of
        /// the listed subtypes, then the base list configLocalizedField as field 1.
        /// </summary>
        private static void Write(global::FOX3api.ConfigBaseLocalization obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Type patterns are tested top to bottom and the first match wins, so a class deriving
            // from a listed type is written under that ancestor's number unless it has its own
            // earlier case. For example, a ConfigShops goes out as a length-delimited field 113.
            switch (obj)
            {
                case global::FOX3api.ConfigBaseReward sub100:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem gets null here, unlike the per-element call below that passes
                    // the instance; the matching EndSubItem closes the length-prefixed block.
                    var __pair100 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Overload resolution picks the Write for ConfigBaseReward, so the subtype's
                    // fields are written inside this block.
                    Write(sub100, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair100, dest);
                break;
                case global::FOX3api.ConfigCardTable sub101:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                    var __pair101 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub101, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair101, dest);
                break;
                case global::FOX3api.ConfigDefaultUserNames sub102:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, dest);
                    var __pair102 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub102, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair102, dest);
                break;
                case global::FOX3api.ConfigFormation sub103:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, dest);
                    var __pair103 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub103, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair103, dest);
                break;
                case global::FOX3api.ConfigGame sub104:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.String, dest);
                    var __pair104 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub104, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair104, dest);
                break;
                case global::FOX3api.ConfigHelp sub105:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.String, dest);
                    var __pair105 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub105, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair105, dest);
                break;
                case global::FOX3api.ConfigItems sub106:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(106, global::ProtoBuf.WireType.String, dest);
                    var __pair106 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub106, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair106, dest);
                break;
                case global::FOX3api.ConfigKadaiSystem sub107:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(107, global::ProtoBuf.WireType.String, dest);
                    var __pair107 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub107, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair107, dest);
                break;
                case global::FOX3api.ConfigLinks sub108:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(108, global::ProtoBuf.WireType.String, dest);
                    var __pair108 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub108, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair108, dest);
                break;
                case global::FOX3api.ConfigMatchExperiences sub109:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(109, global::ProtoBuf.WireType.String, dest);
                    var __pair109 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub109, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair109, dest);
                break;
                case global::FOX3api.ConfigNavigators sub110:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.String, dest);
                    var __pair110 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub110, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair110, dest);
                break;
                case global::FOX3api.ConfigPlayers sub111:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(111, global::ProtoBuf.WireType.String, dest);
                    var __pair111 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub111, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair111, dest);
                break;
                case global::FOX3api.ConfigScenarioFlow sub112:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(112, global::ProtoBuf.WireType.String, dest);
                    var __pair112 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub112, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair112, dest);
                break;
                case global::FOX3api.ConfigShops sub113:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(113, global::ProtoBuf.WireType.String, dest);
                    var __pair113 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub113, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair113, dest);
                break;
                case global::FOX3api.ConfigSkill sub114:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(114, global::ProtoBuf.WireType.String, dest);
                    var __pair114 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub114, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair114, dest);
                break;
                case global::FOX3api.ConfigSound sub115:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(115, global::ProtoBuf.WireType.String, dest);
                    var __pair115 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub115, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair115, dest);
                break;
                case global::FOX3api.ConfigStore sub116:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(116, global::ProtoBuf.WireType.String, dest);
                    var __pair116 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub116, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair116, dest);
                break;
                case global::FOX3api.ConfigTeamStrategy sub117:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(117, global::ProtoBuf.WireType.String, dest);
                    var __pair117 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub117, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair117, dest);
                break;
                case global::FOX3api.ConfigTraining sub118:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(118, global::ProtoBuf.WireType.String, dest);
                    var __pair118 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub118, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair118, dest);
                break;
                case global::FOX3api.ConfigTransfer sub119:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(119, global::ProtoBuf.WireType.String, dest);
                    var __pair119 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub119, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair119, dest);
                break;
                case global::FOX3api.ConfigUser sub120:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(120, global::ProtoBuf.WireType.String, dest);
                    var __pair120 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(sub120, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair120, dest);
                break;
                default:
                    // Only an instance whose exact type is ConfigBaseLocalization may pass without
                    // a subtype field; any other unlisted derived type goes to
                    // ThrowUnexpectedSubtype instead of being written with its extra data dropped.
                    if(obj.GetType() != typeof(global::FOX3api.ConfigBaseLocalization))
                    {
                        ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigBaseLocalization), obj.GetType());
                    }
                break;
            }
            // A null list writes nothing, and so does an empty one, since the loop body never
            // runs.
            if (obj.configLocalizedField != null)
            {
                foreach (var item2 in obj.configLocalizedField)
                {
                    // Each element becomes its own field-1 record, so a list of three produces
                    // three consecutive field-1 headers, each followed by a length-prefixed body.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var __pair1 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    // The cast selects the ConfigBaseObject overload of Write for every element.
                    Write((global::FOX3api.ConfigBaseObject)item2, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__pair1, dest);
                }
            }
        }
        
    }
#pragma warning restore CS1591, CS0612, NV1051
