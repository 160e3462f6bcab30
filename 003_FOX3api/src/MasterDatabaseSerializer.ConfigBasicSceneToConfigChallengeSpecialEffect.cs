public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Serializes a ConfigBasicScene as a protobuf message. Any subtype data goes first, as a
  /// length-prefixed nested message under field 100 (ConfigInitialScene) or field 101
  /// (ConfigScene). The base-class fields 1 to 26 follow at the outer level. The matching Read
  /// treats 100 and 101 as the signal to switch the object to that subtype, so the numbers used
  /// here and there must stay in step.
  /// </summary>
  private static void Write(FOX3api.ConfigBasicScene obj, ProtoBuf.ProtoWriter writer)
  {
    FOX3api.ConfigInitialScene configInitialScene;
    ProtoBuf.SubItemToken token;
    // The ConfigInitialScene test runs before the ConfigScene test. An object that passes both
    // casts is therefore written only under field 100.
    if ((object) (configInitialScene = obj as FOX3api.ConfigInitialScene) == null)
    {
      FOX3api.ConfigScene configScene;
      if ((object) (configScene = obj as FOX3api.ConfigScene) == null)
      {
        // An object with no subtype wrapper must be exactly ConfigBasicScene. Any other derived
        // type has no field number in this method, so it is rejected instead of being written as
        // if it were the base type, which would lose its own fields.
        if ((object) ((object) obj).GetType() != (object) typeof (FOX3api.ConfigBasicScene))
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (FOX3api.ConfigBasicScene), ((object) obj).GetType());
      }
      else
      {
        // WireType.String is protobuf's length-delimited wire type, used here to carry a nested
        // message rather than text.
        ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
        // StartSubItem with a null instance opens a length-prefixed block. The returned token must
        // go to the matching EndSubItem so the block is closed, and blocks must close in strict
        // last-opened-first-closed order.
        token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        // The ConfigScene writer checks the exact type itself and emits only ConfigScene's own
        // fields (1 to 6) inside this block. The base fields are written afterwards, outside the
        // block.
        MasterDatabaseSerializer.Write(configScene, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    else
    {
      // Same wrapping as field 101, but for ConfigInitialScene, whose writer emits only its field
      // 1 inside the block.
      ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, writer);
      token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
      MasterDatabaseSerializer.Write(configInitialScene, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // BOTH is the default and is omitted. A missing field 1 reads back as BOTH because the object
    // starts at its default.
    FOX3api.ConfigSide allows = obj.allows;
    if (allows != FOX3api.ConfigSide.BOTH)
    {
      // Field 1 is a varint carrying the wire number chosen by the switch below.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      // Enum members map to fixed wire numbers (BOTH 0, DEFENSE 1, OFFENSE 2), not to their CLR
      // values. Any value outside these members throws rather than writing an unreadable number.
      switch (allows)
      {
        case FOX3api.ConfigSide.BOTH:
          ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case FOX3api.ConfigSide.DEFENSE:
          ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case FOX3api.ConfigSide.OFFENSE:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) allows);
          break;
      }
    }
    // String fields are skipped only when null. An empty string is not null, so it is written as a
    // zero-length field and comes back as an empty string. A null field is absent from the data
    // and keeps whatever value the object starts with on read.
    string d0 = obj.d0;
    if (d0 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d0, writer);
    }
    string d1 = obj.d1;
    if (d1 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d1, writer);
    }
    // d10 is field 4, directly after d1, so the field numbers follow the text sort order of the
    // names (d0, d1, d10, d2 … d9) rather than their numeric suffixes. The o-series (fields 14 to
    // 24) is numbered the same way. Renumbering any field makes existing data read into the wrong
    // member.
    string d10 = obj.d10;
    if (d10 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d10, writer);
    }
    string d2 = obj.d2;
    if (d2 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d2, writer);
    }
    string d3 = obj.d3;
    if (d3 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d3, writer);
    }
    string d4 = obj.d4;
    if (d4 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d4, writer);
    }
    string d5 = obj.d5;
    if (d5 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d5, writer);
    }
    string d6 = obj.d6;
    if (d6 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d6, writer);
    }
    string d7 = obj.d7;
    if (d7 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d7, writer);
    }
    string d8 = obj.d8;
    if (d8 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d8, writer);
    }
    string d9 = obj.d9;
    if (d9 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(d9, writer);
    }
    // Integer fields equal to zero are omitted. On read the field keeps the object's starting
    // value, so zero round-trips only when that starting value is zero.
    int failSceneId = obj.failSceneId;
    if (failSceneId != 0)
    {
      // Field 13 is a varint. A negative int32 written this way takes the full ten-byte varint
      // form.
      ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(failSceneId, writer);
    }
    string o0 = obj.o0;
    if (o0 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o0, writer);
    }
    string o1 = obj.o1;
    if (o1 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o1, writer);
    }
    string o10 = obj.o10;
    if (o10 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o10, writer);
    }
    string o2 = obj.o2;
    if (o2 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o2, writer);
    }
    string o3 = obj.o3;
    if (o3 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o3, writer);
    }
    string o4 = obj.o4;
    if (o4 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o4, writer);
    }
    string o5 = obj.o5;
    if (o5 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o5, writer);
    }
    string o6 = obj.o6;
    if (o6 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o6, writer);
    }
    string o7 = obj.o7;
    if (o7 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o7, writer);
    }
    string o8 = obj.o8;
    if (o8 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o8, writer);
    }
    string o9 = obj.o9;
    if (o9 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(o9, writer);
    }
    // Field 25 follows the o-series. Zero is omitted, as with the other integer fields.
    int sceneActionType = obj.sceneActionType;
    if (sceneActionType != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(sceneActionType, writer);
    }
    // sceneArea is the last field, so returning on zero skips only field 26. A field added later
    // must not be placed below this early return, or it would be lost whenever sceneArea is zero.
    int sceneArea = obj.sceneArea;
    if (sceneArea == 0)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(sceneArea, writer);
  }

  /// <summary>
  /// Reads field headers until ReadFieldHeader returns zero or less, which marks the end of the
  /// message or of the enclosing sub-item. obj may be null on entry. It is created on the first
  /// field and registered with NoteObject before its contents are filled in. Fields may arrive in
  /// any order, and a repeated field overwrites the earlier value. Fields 100 and 101 can replace
  /// obj with a subtype instance, which is why the method returns the object instead of filling the
  /// one passed in.
  /// </summary>
  private static FOX3api.ConfigBasicScene Read(FOX3api.ConfigBasicScene obj, ProtoBuf.ProtoReader reader)
  {
    // Holds the decoded value of field 1. Each path through the switch below either sets it or
    // throws before it is stored.
    FOX3api.ConfigSide configSide = new FOX3api.ConfigSide();
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          // Every case repeats this lazy creation, so a message whose first field is any base
          // field still gets a ConfigBasicScene instance to write into.
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          int int32_1 = reader.ReadInt32();
          // Reverses the mapping in Write. For example, wire value 2 becomes OFFENSE, while wire
          // value 3, or any negative value, reaches ThrowEnumException instead of storing an
          // undefined member.
          switch (int32_1)
          {
            case 0:
              configSide = FOX3api.ConfigSide.BOTH;
              break;
            case 1:
              configSide = FOX3api.ConfigSide.DEFENSE;
              break;
            case 2:
              configSide = FOX3api.ConfigSide.OFFENSE;
              break;
            default:
              reader.ThrowEnumException(typeof (FOX3api.ConfigSide), int32_1);
              break;
          }
          obj.allows = configSide;
          continue;
        case 2:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          // A zero-length string field yields an empty string, which is stored. The null check
          // only leaves the member unchanged when ReadString gives back null.
          string str1 = reader.ReadString();
          if (str1 != null)
          {
            obj.d0 = str1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str2 = reader.ReadString();
          if (str2 != null)
          {
            obj.d1 = str2;
            continue;
          }
          continue;
        case 4:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str3 = reader.ReadString();
          if (str3 != null)
          {
            obj.d10 = str3;
            continue;
          }
          continue;
        case 5:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str4 = reader.ReadString();
          if (str4 != null)
          {
            obj.d2 = str4;
            continue;
          }
          continue;
        case 6:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str5 = reader.ReadString();
          if (str5 != null)
          {
            obj.d3 = str5;
            continue;
          }
          continue;
        case 7:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str6 = reader.ReadString();
          if (str6 != null)
          {
            obj.d4 = str6;
            continue;
          }
          continue;
        case 8:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str7 = reader.ReadString();
          if (str7 != null)
          {
            obj.d5 = str7;
            continue;
          }
          continue;
        case 9:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str8 = reader.ReadString();
          if (str8 != null)
          {
            obj.d6 = str8;
            continue;
          }
          continue;
        case 10:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str9 = reader.ReadString();
          if (str9 != null)
          {
            obj.d7 = str9;
            continue;
          }
          continue;
        case 11:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str10 = reader.ReadString();
          if (str10 != null)
          {
            obj.d8 = str10;
            continue;
          }
          continue;
        case 12:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str11 = reader.ReadString();
          if (str11 != null)
          {
            obj.d9 = str11;
            continue;
          }
          continue;
        case 13:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          // failSceneId is assigned unconditionally, so an explicit zero on the wire also
          // overwrites an earlier value.
          int int32_2 = reader.ReadInt32();
          obj.failSceneId = int32_2;
          continue;
        case 14:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str12 = reader.ReadString();
          if (str12 != null)
          {
            obj.o0 = str12;
            continue;
          }
          continue;
        case 15:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str13 = reader.ReadString();
          if (str13 != null)
          {
            obj.o1 = str13;
            continue;
          }
          continue;
        case 16:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str14 = reader.ReadString();
          if (str14 != null)
          {
            obj.o10 = str14;
            continue;
          }
          continue;
        case 17:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str15 = reader.ReadString();
          if (str15 != null)
          {
            obj.o2 = str15;
            continue;
          }
          continue;
        case 18:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str16 = reader.ReadString();
          if (str16 != null)
          {
            obj.o3 = str16;
            continue;
          }
          continue;
        case 19:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str17 = reader.ReadString();
          if (str17 != null)
          {
            obj.o4 = str17;
            continue;
          }
          continue;
        case 20:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str18 = reader.ReadString();
          if (str18 != null)
          {
            obj.o5 = str18;
            continue;
          }
          continue;
        case 21:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str19 = reader.ReadString();
          if (str19 != null)
          {
            obj.o6 = str19;
            continue;
          }
          continue;
        case 22:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str20 = reader.ReadString();
          if (str20 != null)
          {
            obj.o7 = str20;
            continue;
          }
          continue;
        case 23:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str21 = reader.ReadString();
          if (str21 != null)
          {
            obj.o8 = str21;
            continue;
          }
          continue;
        case 24:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          string str22 = reader.ReadString();
          if (str22 != null)
          {
            obj.o9 = str22;
            continue;
          }
          continue;
        case 25:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          // Field 25 is read as a varint int32, the counterpart of the WriteInt32 in Write.
          int int32_3 = reader.ReadInt32();
          obj.sceneActionType = int32_3;
          continue;
        case 26:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          int int32_4 = reader.ReadInt32();
          obj.sceneArea = int32_4;
          continue;
        // Field 100 holds the ConfigInitialScene part. If base fields already created obj as
        // another type, a fresh ConfigInitialScene is created and registered, Merge carries the
        // existing object's data over, and obj becomes that new instance. If obj is null, the cast
        // below gives null and the nested Read creates the object itself.
        case 100:
          if (obj != null && !(obj is FOX3api.ConfigInitialScene))
          {
            FOX3api.ConfigInitialScene mergedInitialScene = new FOX3api.ConfigInitialScene();
            ProtoBuf.ProtoReader.NoteObject((object) mergedInitialScene, reader);
            obj = (FOX3api.ConfigBasicScene) ProtoBuf.ProtoReader.Merge(reader, (object) obj, (object) mergedInitialScene);
          }
          // After the step above, obj is either null or already a ConfigInitialScene, so this cast
          // succeeds.
          FOX3api.ConfigInitialScene obj1 = (FOX3api.ConfigInitialScene) obj;
          // The sub-item bounds the nested Read to the length prefix, so its ReadFieldHeader loop
          // stops at the end of the block instead of reading the outer base fields.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          FOX3api.ConfigInitialScene readInitialScene = MasterDatabaseSerializer.Read(obj1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // The result replaces obj, so base fields that come later in the stream (Write puts them
          // after the subtype block) are stored on the subtype instance.
          obj = (FOX3api.ConfigBasicScene) readInitialScene;
          continue;
        // Field 101 is handled the same way as field 100, but for ConfigScene. If obj is a
        // ConfigInitialScene at this point, it is also replaced by a merged ConfigScene.
        case 101:
          if (obj != null && !(obj is FOX3api.ConfigScene))
          {
            FOX3api.ConfigScene mergedScene = new FOX3api.ConfigScene();
            ProtoBuf.ProtoReader.NoteObject((object) mergedScene, reader);
            obj = (FOX3api.ConfigBasicScene) ProtoBuf.ProtoReader.Merge(reader, (object) obj, (object) mergedScene);
          }
          FOX3api.ConfigScene obj2 = (FOX3api.ConfigScene) obj;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          FOX3api.ConfigScene readScene = MasterDatabaseSerializer.Read(obj2, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          obj = (FOX3api.ConfigBasicScene) readScene;
          continue;
        // Unknown field numbers are skipped according to their wire type, so data carrying extra
        // fields still loads, minus those fields. An object is still created first, so the result
        // is never null once any field was seen.
        default:
          if (obj == null)
          {
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
          }
          reader.SkipField();
          continue;
      }
    }
    // An empty message, with no fields at all, still returns a new registered ConfigBasicScene
    // rather than null.
    if (obj == null)
    {
      ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBasicScene()), reader);
    }
    return obj;
  }

  /// <summary>
  /// Writes only ConfigScene's own fields. It is called inside the field 101 block opened by the
  /// ConfigBasicScene writer, which supplies the base fields. Any type other than exactly
  /// ConfigScene throws.
  /// </summary>
  private static void Write(FOX3api.ConfigScene obj, ProtoBuf.ProtoWriter writer)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (FOX3api.ConfigScene))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (FOX3api.ConfigScene), ((object) obj).GetType());
    int defKey = obj.defKey;
    if (defKey != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(defKey, writer);
    }
    // nextSceneActionType is a string here, while the base class's sceneActionType is an int. Null
    // is omitted, and an empty string is written.
    string nextSceneActionType = obj.nextSceneActionType;
    if (nextSceneActionType != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(nextSceneActionType, writer);
    }
    string nextSceneArea = obj.nextSceneArea;
    if (nextSceneArea != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(nextSceneArea, writer);
    }
    int offKey = obj.offKey;
    if (offKey != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(offKey, writer);
    }
    int offLast = obj.offLast;
    if (offLast != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(offLast, writer);
    }
    // The boolean is written only when true, always as the literal true. False is omitted and
    // reads back as the object's starting value.
    if (!obj.starting)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteBoolean(true, writer);
  }

  /// <summary>
  /// Called from the ConfigBasicScene reader for field 101, inside a sub-item. obj is then either
  /// null or the instance prepared there. Its loop ends at the sub-item boundary, and an empty
  /// block still produces a new ConfigScene.
  /// </summary>
  private static FOX3api.ConfigScene Read(FOX3api.ConfigScene obj, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          // Integer fields are assigned unconditionally, so an explicit zero on the wire also
          // overwrites.
          int int32_1 = reader.ReadInt32();
          obj.defKey = int32_1;
          continue;
        case 2:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          string str1 = reader.ReadString();
          if (str1 != null)
          {
            obj.nextSceneActionType = str1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          string str2 = reader.ReadString();
          if (str2 != null)
          {
            obj.nextSceneArea = str2;
            continue;
          }
          continue;
        case 4:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          int int32_2 = reader.ReadInt32();
          obj.offKey = int32_2;
          continue;
        case 5:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          int int32_3 = reader.ReadInt32();
          obj.offLast = int32_3;
          continue;
        case 6:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          // Field 6 is read as a varint boolean, the counterpart of WriteBoolean in Write.
          bool flag = reader.ReadBoolean();
          obj.starting = flag;
          continue;
        default:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
          reader.SkipField();
          continue;
      }
    }
    if (obj == null)
      ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigScene()), reader);
    return obj;
  }

  /// <summary>
  /// Writes the single ConfigInitialScene field inside the field 100 block. When follows is zero
  /// the block is empty but is still opened and closed by the caller, so the subtype is still
  /// recognized on read.
  /// </summary>
  private static void Write(FOX3api.ConfigInitialScene obj, ProtoBuf.ProtoWriter writer)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (FOX3api.ConfigInitialScene))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (FOX3api.ConfigInitialScene), ((object) obj).GetType());
    int follows = obj.follows;
    if (follows == 0)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(follows, writer);
  }

  /// <summary>
  /// Reads the body of the field 100 block. Even an empty block returns a ConfigInitialScene, which
  /// keeps the subtype identity of a scene whose follows is zero.
  /// </summary>
  private static FOX3api.ConfigInitialScene Read(FOX3api.ConfigInitialScene obj, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigInitialScene()), reader);
          int int32 = reader.ReadInt32();
          obj.follows = int32;
          continue;
        default:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigInitialScene()), reader);
          reader.SkipField();
          continue;
      }
    }
    if (obj == null)
      ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigInitialScene()), reader);
    return obj;
  }

  /// <summary>
  /// ConfigBGM has one string field. When name is null nothing is written and the message is empty.
  /// </summary>
  private static void Write(FOX3api.ConfigBGM obj, ProtoBuf.ProtoWriter writer)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (FOX3api.ConfigBGM))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (FOX3api.ConfigBGM), ((object) obj).GetType());
    string name = obj.name;
    if (name == null)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(name, writer);
  }

  /// <summary>
  /// An empty message still yields a new ConfigBGM whose name keeps its starting value. Unknown
  /// fields are skipped.
  /// </summary>
  private static FOX3api.ConfigBGM Read(FOX3api.ConfigBGM obj, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBGM()), reader);
          string str = reader.ReadString();
          if (str != null)
          {
            obj.name = str;
            continue;
          }
          continue;
        default:
          if (obj == null)
            ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBGM()), reader);
          reader.SkipField();
          continue;
      }
    }
    if (obj == null)
      ProtoBuf.ProtoReader.NoteObject((object) (obj = new FOX3api.ConfigBGM()), reader);
    return obj;
  }

  /// <summary>
  /// Writes a ConfigChallengeSpecialEffect as fields 1 to 6. Only the exact type is accepted, and
  /// each field is omitted when it holds its zero or null value.
  /// </summary>
  private static void Write(FOX3api.ConfigChallengeSpecialEffect obj, ProtoBuf.ProtoWriter writer)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (FOX3api.ConfigChallengeSpecialEffect))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (FOX3api.ConfigChallengeSpecialEffect), ((object) obj).GetType());
    float appliedCoeff = obj.appliedCoeff;
    // The float is compared as a double. Both 0.0f and -0.0f equal 0.0, so negative zero is
    // dropped and loses its sign. NaN compares unequal, so it is written. Fixed32 stores the value
    // in four bytes.
    if ((double) appliedCoeff != 0.0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(appliedCoeff, writer);
    }
    string description = obj.description;
    if (description != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(description, writer);
    }
    // Field 3 is a varint int32 and is omitted when zero.
    int duration = obj.duration;
    if (duration != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(duration, writer);
    }
    string effectTitle = obj.effectTitle;
    if (effectTitle != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(effectTitle, writer);
    }
    // XP_TRAIN_AND_MATCH is the default member and is not written. A reader that defaults the field gets
    // XP_TRAIN_AND_MATCH back.
    FOX3api.ChallengeSpecialEffectType effectType = obj.effectType;
    if (effectType != FOX3api.ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH)
    {
      // Members map to wire numbers 0 to 6 in the order listed; for example, GUARANTEED_EXCELLENT
      // writes 4 and EXTEND_TURN writes 6. Any value outside these members throws through
      // ThrowEnumException after the field header has already been written.
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      switch (effectType)
      {
        case FOX3api.ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH:
          ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.STAMINA_CONSUMPTION:
          ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.ACCIDENT_RATE_HALF:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO:
          ProtoBuf.ProtoWriter.WriteInt32(3, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.GUARANTEED_EXCELLENT:
          ProtoBuf.ProtoWriter.WriteInt32(4, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY:
          ProtoBuf.ProtoWriter.WriteInt32(5, writer);
          break;
        case FOX3api.ChallengeSpecialEffectType.EXTEND_TURN:
          ProtoBuf.ProtoWriter.WriteInt32(6, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) effectType);
          break;
      }
    }
    // shortTitle is the last field, so the null return skips only field 6. A field added later
    // must go above this return.
    string shortTitle = obj.shortTitle;
    if (shortTitle == null)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(shortTitle, writer);
  }
}
