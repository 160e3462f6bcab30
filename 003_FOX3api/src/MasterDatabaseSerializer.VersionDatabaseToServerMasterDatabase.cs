/*
 * Decodes a VersionDatabase from a protobuf-net stream and encodes a ServerMasterDatabase into
 * one, as two halves of a partial serializer type model; CS1591, the missing-XML-comment warning,
 * is silenced around them. Read loops over field headers, fills the two map fields 100 and 101
 * entry by entry through per-pair Read overloads, and skips all other fields. Write emits fields 1
 * to 25 in ascending order, writing nothing for null members. Dictionary members become one
 * length-delimited field per entry, and most object members are routed through the
 * ConfigBaseLocalization writer by a cast. Every StartSubItem is paired with an EndSubItem using
 * its returned token on the same reader or writer.
 */
#pragma warning disable CS1591

public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Accepts a null obj and creates the instance lazily, on the first field read or at the end,
    /// so the caller always gets a VersionDatabase back; a non-null obj is filled in place.
    /// </summary>
    private static global::VersionDatabase Read(global::VersionDatabase obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 when the current message or stream is exhausted, which ends
        // the loop; field 100 arrives as tag (100 << 3) | 2 = 802, a two-byte varint.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 100:
                    {
                        // The instance is created and handed to NoteObject before any member is
                        // touched, so the reader has registered it before the nested entries are
                        // decoded.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::VersionDatabase(), source);
                        var __typed_val = obj.versionList;
                        var __typed_tmp = __typed_val;
                        // An existing dictionary is kept and appended to; only when the member is
                        // null is a new one built. Adding through ICollection calls
                        // Dictionary.Add, so a key already present, from earlier input or an
                        // earlier entry, throws ArgumentException.
                        if (__typed_tmp == null) __typed_tmp = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<global::VersionManagerItem>>();
                        {
                            // The field number is captured so the do-while can consume a run of
                            // consecutive entries with that number in one pass; TryReadFieldHeader
                            // returns false on a different number, and the outer loop then handles
                            // that field.
                            int __fieldNumber = source.FieldNumber;
                            // A do-while is used because the outer loop has already read the
                            // header of the first entry.
                            do
                            {
                                var __key = default(string);
                                var __value = default(global::System.Collections.Generic.List<global::VersionManagerItem>);
                                // Each map entry is its own length-delimited sub-message; the
                                // token must go to the matching EndSubItem so the reader returns
                                // to the enclosing message's bounds.
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                var kvp = new global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<global::VersionManagerItem>>(__key, __value);
                                // The pair starts with a null key and null value and is replaced
                                // by the one decoded from the entry's own fields, so a missing key
                                // or value stays null.
                                kvp = Read(kvp, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<global::VersionManagerItem>>>)__typed_tmp).Add(kvp);
                            }
                            while (source.TryReadFieldHeader(__fieldNumber));
                        }
                        // If the entries went into the dictionary already on obj, nothing is
                        // reassigned; only a freshly created dictionary is stored. For example, a
                        // null versionList gets a new dictionary assigned, while an existing one
                        // is filled in place and left as is.
                        __typed_val = __typed_val == __typed_tmp ? null : __typed_tmp;
                        if (__typed_val != null) obj.versionList = __typed_val;
                    }
                    break;
                // Field 101 repeats the field 100 pattern with string-to-string entries, so the
                // same duplicate-key and in-place rules apply to additionalData.
                case 101:
                    {
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::VersionDatabase(), source);
                        var __typed_val = obj.additionalData;
                        var __typed_tmp = __typed_val;
                        // A new dictionary is created only when additionalData is null; otherwise
                        // the decoded pairs join the existing entries.
                        if (__typed_tmp == null) __typed_tmp = new global::System.Collections.Generic.Dictionary<string, string>();
                        {
                            int __fieldNumber = source.FieldNumber;
                            do
                            {
                                var __key = default(string);
                                var __value = default(string);
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                var kvp = new global::System.Collections.Generic.KeyValuePair<string, string>(__key, __value);
                                kvp = Read(kvp, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)__typed_tmp).Add(kvp);
                            }
                            while (source.TryReadFieldHeader(__fieldNumber));
                        }
                        __typed_val = __typed_val == __typed_tmp ? null : __typed_tmp;
                        if (__typed_val != null) obj.additionalData = __typed_val;
                    }
                    break;
                // Unknown field numbers still force creation of the instance, so a message that
                // holds only unrecognised fields yields an empty VersionDatabase rather than null.
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::VersionDatabase(), source);
                    // SkipField discards the payload according to the header's wire type, which
                    // keeps the reader aligned on the next header.
                    source.SkipField();
                    break;
            }
        }
        // Reached with obj still null only when the input had no fields at all; the result is then
        // a new, empty instance.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::VersionDatabase(), source);
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 25 in ascending order. No terminator follows, since protobuf messages are
    /// delimited by length, not by an end marker.
    /// </summary>
    private static void Write(global::ServerMasterDatabase obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact ServerMasterDatabase type is accepted; an instance of a subclass throws
        // through ThrowUnexpectedSubtype instead of being written with only these fields.
        if (obj.GetType() != typeof(global::ServerMasterDatabase)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ServerMasterDatabase), obj.GetType()); }
        {
            var __typed_val = obj.classHashValues;
            if (__typed_val != null) // dictionary
            {
                // Each entry becomes a separate field 1, tag (1 << 3) | 2 = 10. An empty
                // dictionary therefore writes nothing and looks the same on the wire as a null
                // one.
                foreach (var item in __typed_val)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // Null is passed as the instance here, whereas the object members below pass
                    // the member itself to StartSubItem.
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Overload resolution picks the Write for the pair type of classHashValues,
                    // which writes the key and value inside the sub-item opened above.
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            var __typed_val = obj.ConfigInitialTeam;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                // The cast selects the ConfigBaseLocalization overload at compile time, so the
                // member is encoded by that writer rather than one for its declared type.
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ClientTeamKits;
            if (__typed_val != null) // dictionary
            {
                foreach (var item in __typed_val)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    // ClientTeamKits follows the field 1 pattern: one field 3 sub-item per entry,
                    // with null passed as the sub-item instance.
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            var __typed_val = obj.ConfigSkill;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                // Fields 4 and 5 use the same cast, so they are encoded exactly like field 2 apart
                // from the field number.
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigTransfer;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ClientLocalizedStrings;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                // Field 6 is the only object member with no cast, so the Write overload for the
                // declared type of ClientLocalizedStrings handles it.
                Write(__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigLinks;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                // Fields 7 to 25 all repeat the field 2 pattern: skip when null, otherwise open a
                // sub-item and write through the ConfigBaseLocalization overload.
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigDefaultUserNames;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigSound;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigNavigators;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigUser;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigFormation;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigGame;
            if (__typed_val != null)
            {
                // Field 13 gets tag (13 << 3) | 2 = 106, which still fits in one varint byte;
                // field numbers from 16 up need two bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigItems;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigHelp;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigStore;
            if (__typed_val != null)
            {
                // Field 16 is the first whose tag, (16 << 3) | 2 = 130, exceeds 127 and is written
                // as a two-byte varint.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigCardTable;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigTeamStrategy;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigPvp;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigKadaiSystem;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigMatchExperiences;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigTraining;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigShops;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigScenarioFlow;
            if (__typed_val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var __typed_val = obj.ConfigPlayers;
            if (__typed_val != null)
            {
                // Field 25 is the last one written, with tag (25 << 3) | 2 = 202; because fields
                // go out in ascending order, a reader sees them in the order they are numbered.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(__typed_val, dest);
                Write((global::FOX3api.ConfigBaseLocalization)__typed_val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}

#pragma warning restore CS1591
