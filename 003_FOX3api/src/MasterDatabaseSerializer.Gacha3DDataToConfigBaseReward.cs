/*
 * Encodes and decodes several master-data types in the protobuf wire format by hand, with one
 * static Read and Write overload per type chosen by the value's static type. Each Read loops over
 * field headers until ReadFieldHeader returns zero, creates its target lazily, registers it with
 * NoteObject, and decodes nested messages by calling another Read overload between StartSubItem
 * and EndSubItem. The config types form an inheritance chain: ConfigBaseReward, then
 * ConfigRangeRewards, then ConfigBaseMatch, then ConfigInitialTeam or ConfigPvp. Each derived
 * level travels as a nested field 100 or 101, written before the base level's own fields. The
 * key-value overloads encode one map entry each, with the key as field 1 and the value as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;

public sealed partial class MasterDatabaseSerializer : TypeModel {
    /// <summary>
    /// Builds or fills a Gacha3DData from the current message. Field 10 is a repeated lighting
    /// list, field 30 is a nested ambient lighting record, and any other field is skipped. A null
    /// value is replaced by a new instance on the first field, or after the loop for an empty
    /// message, so the result is never null.
    /// </summary>
    static Gacha3DData Read(Gacha3DData value, ProtoReader source){
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            // Even an unknown field forces the instance into being, so it is registered with the
            // reader before the field is discarded.
            if (value == null) { value = new Gacha3DData(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
            break;
          case 10:
            if (value == null) { value = new Gacha3DData(); ProtoReader.NoteObject(value, source); }
            // Items are appended to the existing list when there is one; a new list is made only
            // when the property is null.
            List<Gacha3DLightingData> lightingDataList = value.LightingDataList;
            List<Gacha3DLightingData> originalList = lightingDataList;
            if (lightingDataList == null) lightingDataList = new List<Gacha3DLightingData>();
            // Remembers the field number so the loop below consumes consecutive entries of the
            // same repeated field, one nested message each. For example, three back-to-back
            // field-10 headers yield three list items in one pass.
            int fieldNumber = source.FieldNumber;
            do
            {
              List<Gacha3DLightingData> list = lightingDataList;
              SubItemToken subItemToken = ProtoReader.StartSubItem(source);
              // Each element is decoded into a fresh object, so null is passed rather than an
              // existing item.
              Gacha3DLightingData gacha3DLightingData = MasterDatabaseSerializer.Read((Gacha3DLightingData) null, source);
              ProtoReader.EndSubItem(subItemToken, source);
              list.Add(gacha3DLightingData);
            }while (source.TryReadFieldHeader(fieldNumber));
            // The property is assigned only when a new list was created here; an existing list has
            // already been filled in place.
            List<Gacha3DLightingData> LightingDataList = originalList == lightingDataList ? null : lightingDataList;
            if (LightingDataList == null)
              break;
            value.LightingDataList = LightingDataList;
            break;
          case 30:
            if (value == null) { value = new Gacha3DData(); ProtoReader.NoteObject(value, source); }
            AmbientLightingData ambientLightingData = value.GachaAmbientLightingEventData;
            SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
            // The existing ambient record, if any, is passed in, so the nested fields merge into
            // it instead of replacing it.
            AmbientLightingData readAmbientLightingData = MasterDatabaseSerializer.Read(ambientLightingData, source);
            ProtoReader.EndSubItem(subItemToken1, source);
            // A null result leaves the property as it was.
            if (readAmbientLightingData == null)
              break;
            value.GachaAmbientLightingEventData = readAmbientLightingData;
            break;
          } // switch
        } // while

        // An empty message with no fields still yields a default instance rather than null.
        if (value == null) {
          value = new Gacha3DData();
          ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes one string-to-font map entry, with the key as field 1 and the value as nested field
    /// 2. A null key or null value is left out, so the reader keeps whatever key or value it starts
    /// from.
    /// </summary>
    static void Write(KeyValuePair<string, BitmapFontData> value, ProtoWriter dest)
    {
        string key = value.Key;
        if (key != null){
          ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
          ProtoWriter.WriteString(key, dest);
        }
        BitmapFontData data = value.Value;
        if (data == null)
          return;
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        // The nested record is length-delimited between StartSubItem and EndSubItem; these two
        // calls must stay paired around the recursive Write.
        SubItemToken subItemToken = ProtoWriter.StartSubItem((object) data, dest);
        MasterDatabaseSerializer.Write(data, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
    }

    /// <summary>
    /// Decodes one map entry, starting from the key and value of the incoming pair and overriding
    /// each only when its field appears. KeyValuePair is immutable, so a new pair is built at the
    /// end instead of changing value.
    /// </summary>
    static KeyValuePair<string, BitmapFontData> Read(KeyValuePair<string, BitmapFontData> value, ProtoReader source){
        string liself = value.Key;
        BitmapFontData data = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
          switch (num) {
            default:
              source.SkipField();
              break;
            case 1:
              string str = source.ReadString();
              // A null string leaves the previous key in place.
              if (str == null)
                break;
              liself = str;
              break;
            case 2:
              BitmapFontData data2 = data;
              SubItemToken subItemToken = ProtoReader.StartSubItem(source);
              // Passes the current value, so a repeated field 2 merges into the record already
              // read instead of starting over.
              BitmapFontData bitmapFontData = MasterDatabaseSerializer.Read(data2, source);
              ProtoReader.EndSubItem(subItemToken, source);
              if (bitmapFontData == null)
                break;
              data = bitmapFontData;
              break;
            }
        }
        value = new KeyValuePair<string,BitmapFontData>(liself, data);
        return value;
    }

    /// <summary>
    /// Writes a map entry whose value is a list. Each item becomes its own nested field-2 message,
    /// so an empty list and a null list produce the same bytes after the key.
    /// </summary>
    static void Write(KeyValuePair<string, List<VersionManagerItem>> value, ProtoWriter dest)
    {
        string key = value.Key;
        if (key != null){
          ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
          ProtoWriter.WriteString(key, dest);
        }
        List<VersionManagerItem> managerItemList = value.Value;
        if (managerItemList == null)
          return;
        // The enumerator is disposed in the finally block; changing the list while this loop runs
        // makes MoveNext throw.
        List<VersionManagerItem>.Enumerator enumerator = managerItemList.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            VersionManagerItem current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            MasterDatabaseSerializer.Write(current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
    }

    /// <summary>
    /// Decodes a list-valued map entry. Items from field 2 are appended to the incoming pair's list
    /// when it has one, and otherwise to a new list.
    /// </summary>
    static KeyValuePair<string, List<VersionManagerItem>> Read(KeyValuePair<string, List<VersionManagerItem>> value, ProtoReader source)
    {
        string index0 = value.Key;
        List<VersionManagerItem> index1 = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
          switch (num) {
            default:
              source.SkipField();
              break;
            case 1:
              string str = source.ReadString();
              if (str == null)
                break;
              index0 = str;
              break;
            case 2:
              List<VersionManagerItem> managerItemList = index1;
              if (index1 == null)
                index1 = new List<VersionManagerItem>();
              // Consumes all consecutive field-2 headers in one pass. A later, non-adjacent run of
              // field 2 re-enters this case and appends to the same list.
              int fieldNumber = source.FieldNumber;
              do
              {
                List<VersionManagerItem> list = index1;
                SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                VersionManagerItem versionManagerItem = MasterDatabaseSerializer.Read((VersionManagerItem) null, source);
                ProtoReader.EndSubItem(subItemToken, source);
                list.Add(versionManagerItem);
              }while (source.TryReadFieldHeader(fieldNumber));
              List<VersionManagerItem> versionManagerItemList = !(managerItemList != index1) ? (List<VersionManagerItem>) null : index1;
              if (versionManagerItemList == null)
                break;
              index1 = versionManagerItemList;
              break;
            }
        }
        value = new KeyValuePair<string,List<VersionManagerItem>>(index0, index1);
        return value;
    }

    /// <summary>
    /// Writes a string-to-string entry as fields 1 and 2, leaving out either one when it is null.
    /// </summary>
    static void Write(KeyValuePair<string, string> value, ProtoWriter dest)
    {
      string key = value.Key;
      if (key != null){
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(key, dest);
      }
      string str = value.Value;
      if (str == null)
        return;
      ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
      ProtoWriter.WriteString(str, dest);
    }

    /// <summary>
    /// Reads a string-to-string entry. A missing or null field keeps the matching part of the
    /// incoming pair, and unknown fields are skipped.
    /// </summary>
    static KeyValuePair<string, string> Read(KeyValuePair<string, string> value, ProtoReader source){
      string index0 = value.Key;
      string index1 = value.Value;
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            source.SkipField();
            break;
          case 1:
            string str1 = source.ReadString();
            if (str1 == null)
              break;
            index0 = str1;
            break;
          case 2:
            string str2 = source.ReadString();
            if (str2 == null)
              break;
            index1 = str2;
            break;
          }
      }
      value = new KeyValuePair<string, string>(index0, index1);
      return value;
    }

    /// <summary>
    /// Unlike the string values above, the int value has no null state, so it is always written as
    /// a varint field 2, including zero.
    /// </summary>
    static void Write(KeyValuePair<string, int> value, ProtoWriter dest)
    {
      string key = value.Key;
      if (key != null){
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(key, dest);
      }
      int num = value.Value;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      // In protobuf encoding, a negative int32 written as a varint takes the full ten-byte form.
      ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// Reads a string-to-int entry; if field 2 is absent, the incoming pair's int is kept.
    /// </summary>
    static KeyValuePair<string, int> Read(KeyValuePair<string, int> value, ProtoReader source){
      string index0 = value.Key;
      int index1 = value.Value;
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            source.SkipField();
            break;
          case 1:
            string str = source.ReadString();
            if (str == null)
              break;
            index0 = str;
            break;
          case 2:
            index1 = source.ReadInt32();
            break;
          }
      }
      value = new KeyValuePair<string,int>(index0, index1);
      return value;
    }

    /// <summary>
    /// ConfigInitialTeam has no fields of its own, so writing only checks that the runtime type is
    /// exactly ConfigInitialTeam and throws through ThrowUnexpectedSubtype for any further derived
    /// type.
    /// </summary>
    static void Write(ConfigInitialTeam value, ProtoWriter dest) {
      if ((object) value.GetType() != typeof (ConfigInitialTeam)) TypeModel.ThrowUnexpectedSubtype(typeof (ConfigInitialTeam), value.GetType());
    }

    /// <summary>
    /// Reads a field-less ConfigInitialTeam: every field is skipped, and a null value becomes a new
    /// registered instance.
    /// </summary>
    static ConfigInitialTeam Read(ConfigInitialTeam value, ProtoReader source){
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            if (value == null) { value = new ConfigInitialTeam(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
            break;
        } // switch
      } // while
      if (value == null) { value = new ConfigInitialTeam(); ProtoReader.NoteObject(value, source); }
      return value;
    }

    /// <summary>
    /// Writes a ConfigBaseMatch. A ConfigInitialTeam is nested under field 100, a ConfigPvp under
    /// field 101, and a plain ConfigBaseMatch gets no subtype block; any other runtime type throws.
    /// The base lists follow as fields 1 and 2, so a ConfigPvp is written as field 101 with its
    /// derived fields, then field 1, then field 2.
    /// </summary>
    static void Write(ConfigBaseMatch value, ProtoWriter dest){
      ConfigInitialTeam configInitialTeam = value as ConfigInitialTeam;
      if (value is ConfigInitialTeam) {
        ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
        // No instance is passed because the nested block belongs to the same object as the
        // enclosing message, not to a separately referenced object.
        SubItemToken subItemToken = ProtoWriter.StartSubItem((object) null, dest);
        MasterDatabaseSerializer.Write(configInitialTeam, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
      }
      else {
        ConfigPvp configPvp = value as ConfigPvp;
        if (value is ConfigPvp) {
        ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
        SubItemToken subItemToken = ProtoWriter.StartSubItem((object) null, dest);
        MasterDatabaseSerializer.Write(configPvp, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
        }
        else if ((object) value.GetType() != typeof (ConfigBaseMatch)) TypeModel.ThrowUnexpectedSubtype(typeof (ConfigBaseMatch), value.GetType());
      }
      List<ConfigTeamItemMeta> configTeamItemMeta = value.configTeamItemMeta;
      if (configTeamItemMeta != null){
        List<ConfigTeamItemMeta>.Enumerator enumerator = configTeamItemMeta.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            ConfigTeamItemMeta current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            // Each element goes through the ConfigBaseObject overload; the reader mirrors this by
            // reading a ConfigBaseObject and casting it back.
            MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      List<ConfigTeamItemPlayers> configTeamItemPlayers = value.configTeamItemPlayers;
      // A null players list ends the write, after the meta list has already been written.
      if (configTeamItemPlayers == null)
        return;
      List<ConfigTeamItemPlayers>.Enumerator enumerator1 = configTeamItemPlayers.GetEnumerator();
      try
      {
        while (enumerator1.MoveNext()){
          ConfigTeamItemPlayers current = enumerator1.Current;
          ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
          SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
          MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
          ProtoWriter.EndSubItem(subItemToken, dest);
        }
      }
      finally
      {
        enumerator1.Dispose();
      }
    }

    /// <summary>
    /// Decodes a ConfigBaseMatch that may turn out to be a ConfigInitialTeam (field 100) or a
    /// ConfigPvp (field 101). Because Write emits the subtype block before fields 1 and 2, the
    /// subtype usually fixes the concrete type before any list is read.
    /// </summary>
    static ConfigBaseMatch Read(ConfigBaseMatch value, ProtoReader source){
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            if (value == null) { value = new ConfigBaseMatch(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
            break;
          case 1:
            if (value == null) { value = new ConfigBaseMatch(); ProtoReader.NoteObject(value, source); }
            List<ConfigTeamItemMeta> configTeamItemMeta1 = value.configTeamItemMeta;
            List<ConfigTeamItemMeta> configTeamItemMetaList = configTeamItemMeta1;
            if (configTeamItemMeta1 == null) configTeamItemMeta1 = new List<ConfigTeamItemMeta>();
            int fieldNumber1 = source.FieldNumber;
            do
            {
              List<ConfigTeamItemMeta> list = configTeamItemMeta1;
              SubItemToken subItemToken = ProtoReader.StartSubItem(source);
              // The element is read as a ConfigBaseObject and cast back, so the decoded object
              // must actually be a ConfigTeamItemMeta or the cast throws InvalidCastException.
              ConfigTeamItemMeta configTeamItemMeta2 = (ConfigTeamItemMeta) MasterDatabaseSerializer.Read((ConfigBaseObject) null, source);
              ProtoReader.EndSubItem(subItemToken, source);
              list.Add(configTeamItemMeta2);
            }while (source.TryReadFieldHeader(fieldNumber1));
            // The list is assigned only when a new one was created; an existing list was filled in
            // place.
            List<ConfigTeamItemMeta> configTeamItemMeta3 = configTeamItemMetaList == configTeamItemMeta1 ? null : configTeamItemMeta1;
            if (configTeamItemMeta3 == null)
              break;
            value.configTeamItemMeta = configTeamItemMeta3;
            break;
          case 2:
            if (value == null) { value = new ConfigBaseMatch(); ProtoReader.NoteObject(value, source); }
            List<ConfigTeamItemPlayers> configTeamItemPlayers1 = value.configTeamItemPlayers;
            List<ConfigTeamItemPlayers> configTeamItemPlayersList = configTeamItemPlayers1;
            if (configTeamItemPlayers1 == null) configTeamItemPlayers1 = new List<ConfigTeamItemPlayers>();
            int fieldNumber2 = source.FieldNumber;
            do
            {
              List<ConfigTeamItemPlayers> list = configTeamItemPlayers1;
              SubItemToken subItemToken = ProtoReader.StartSubItem(source);
              // This uses the same read-and-cast pattern as the meta list, so each decoded element
              // must be a ConfigTeamItemPlayers.
              ConfigTeamItemPlayers configTeamItemPlayers2 = (ConfigTeamItemPlayers) MasterDatabaseSerializer.Read((ConfigBaseObject) null, source);
              ProtoReader.EndSubItem(subItemToken, source);
              list.Add(configTeamItemPlayers2);
            }while (source.TryReadFieldHeader(fieldNumber2));
            List<ConfigTeamItemPlayers> teamItemPlayers = configTeamItemPlayersList == configTeamItemPlayers1 ? null : configTeamItemPlayers1;
            if (teamItemPlayers == null)
              break;
            value.configTeamItemPlayers = teamItemPlayers;
            break;
          case 100:
            // If an instance of a different type already exists, a ConfigInitialTeam is created
            // and registered, and ProtoReader.Merge carries the fields gathered so far into it.
            // The object thus changes type without losing data already read.
            if (value != null && !(value is ConfigInitialTeam)) {
              ConfigInitialTeam newInitialTeam = new ConfigInitialTeam();
              ProtoReader.NoteObject(newInitialTeam, source);
              value = (ConfigBaseMatch) ProtoReader.Merge(source, (object) value, (object) newInitialTeam);
            }
            // When value is still null, the cast yields null and the nested Read creates the
            // ConfigInitialTeam itself.
            ConfigInitialTeam configInitialTeam = (ConfigInitialTeam) value;
            SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
            ConfigInitialTeam configInitialTeam1 = MasterDatabaseSerializer.Read(configInitialTeam, source);
            ProtoReader.EndSubItem(subItemToken1, source);
            // The returned subtype instance replaces value, so any base fields read after this
            // land on it.
            value = (ConfigBaseMatch)configInitialTeam1;
            break;
          case 101:
            // Performs the same type change as field 100, but for ConfigPvp.
            if (value != null && !(value is ConfigPvp)) {
              ConfigPvp newPvp = new ConfigPvp();
              ProtoReader.NoteObject(newPvp, source);
              value = (ConfigBaseMatch) ProtoReader.Merge(source, (object) value, (object) newPvp);
            }
            ConfigPvp configPvp1 = (ConfigPvp) value;
            SubItemToken subItemToken2 = ProtoReader.StartSubItem(source);
            ConfigPvp configPvp2 = MasterDatabaseSerializer.Read(configPvp1, source);
            ProtoReader.EndSubItem(subItemToken2, source);
            value = (ConfigBaseMatch)configPvp2;
            break;
          }
      }
        // An empty message yields a plain ConfigBaseMatch.
        if (value == null) {
          value = new ConfigBaseMatch();
          ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes one level up the chain. Any ConfigBaseMatch, including its own subtypes, is nested
    /// under field 100 and handed to the ConfigBaseMatch writer, which adds the next level. The
    /// reward tables then follow as repeated field 1.
    /// </summary>
    static void Write(ConfigRangeRewards value, ProtoWriter dest){
      ConfigBaseMatch configBaseMatch = value as ConfigBaseMatch;
      if (value is ConfigBaseMatch) {
        ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
        SubItemToken subItemToken = ProtoWriter.StartSubItem((object) null, dest);
        MasterDatabaseSerializer.Write(configBaseMatch, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
      }
      else if ((object) value.GetType() != typeof (ConfigRangeRewards)) TypeModel.ThrowUnexpectedSubtype(typeof (ConfigRangeRewards), value.GetType());
      List<ConfigRangeRewardTable> configRangeRewardTable = value.configRangeRewardTable;
      // A null table list ends the write with nothing after the subtype block.
      if (configRangeRewardTable == null)
        return;
      List<ConfigRangeRewardTable>.Enumerator enumerator = configRangeRewardTable.GetEnumerator();
      try
      {
        while (enumerator.MoveNext()){
          ConfigRangeRewardTable current = enumerator.Current;
          ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
          SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
          MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
          ProtoWriter.EndSubItem(subItemToken, dest);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }

    /// <summary>
    /// Decodes a ConfigRangeRewards and turns it into a ConfigBaseMatch when field 100 appears. The
    /// nested Read can go further to ConfigInitialTeam or ConfigPvp, and the result is cast back to
    /// this type.
    /// </summary>
    static ConfigRangeRewards Read(ConfigRangeRewards value, ProtoReader source){
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          default:
            if (value == null) { value = new ConfigRangeRewards(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
            break;
          case 1:
            if (value == null) { value = new ConfigRangeRewards(); ProtoReader.NoteObject(value, source); }
            List<ConfigRangeRewardTable> rewardTableList1 = value.configRangeRewardTable;
            List<ConfigRangeRewardTable> rewardTableList2 = rewardTableList1;
            if (rewardTableList1 == null) rewardTableList1 = new List<ConfigRangeRewardTable>();
            int fieldNumber1 = source.FieldNumber;
            do
            {
              List<ConfigRangeRewardTable> list = rewardTableList1;
              SubItemToken subItemToken = ProtoReader.StartSubItem(source);
              // Elements are cast from the ConfigBaseObject reader's result, as in the other list
              // readers.
              ConfigRangeRewardTable rewardTable = (ConfigRangeRewardTable) MasterDatabaseSerializer.Read((ConfigBaseObject) null, source);
              ProtoReader.EndSubItem(subItemToken, source);
              list.Add(rewardTable);
            }while (source.TryReadFieldHeader(fieldNumber1));
            List<ConfigRangeRewardTable> rewardTableList3 = rewardTableList2 == rewardTableList1 ? null : rewardTableList1;
            if (rewardTableList3 == null)
              break;
            value.configRangeRewardTable = rewardTableList3;
            break;
          case 100:
            // Going through Merge keeps any tables already read when field 1 comes before field
            // 100 in the stream.
            if (value != null && !(value is ConfigBaseMatch)) {
              ConfigBaseMatch newBaseMatch = new ConfigBaseMatch();
              ProtoReader.NoteObject(newBaseMatch, source);
              value = (ConfigRangeRewards) ProtoReader.Merge(source, (object) value, (object) newBaseMatch);
            }
            ConfigBaseMatch configBaseMatch = (ConfigBaseMatch) value;
            SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
            ConfigBaseMatch configBaseMatch1 = MasterDatabaseSerializer.Read(configBaseMatch, source);
            ProtoReader.EndSubItem(subItemToken1, source);
            value = (ConfigRangeRewards) configBaseMatch1;
            break;
        } // switch
      } // while
      // An empty message yields a plain ConfigRangeRewards.
      if (value == null) { value = new ConfigRangeRewards(); ProtoReader.NoteObject(value, source); }
      return value;
    }

    /// <summary>
    /// Writes the root of the reward chain. A ConfigRangeRewards or anything derived from it nests
    /// under field 100, a plain ConfigBaseReward writes no subtype block, and any other runtime
    /// type throws. Five element lists then follow as fields 1 to 5. For example, a ConfigPvp
    /// passed here becomes field 100 holding field 100 holding field 101, and each level closes
    /// with its own base lists.
    /// </summary>
    static void Write(ConfigBaseReward value, ProtoWriter dest){
      ConfigRangeRewards configRangeRewards = value as ConfigRangeRewards;
      if (value is ConfigRangeRewards) {
        ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
        SubItemToken subItemToken = ProtoWriter.StartSubItem((object) null, dest);
        MasterDatabaseSerializer.Write(configRangeRewards, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
      }
      else if ((object) value.GetType() != typeof (ConfigBaseReward)) TypeModel.ThrowUnexpectedSubtype(typeof (ConfigBaseReward), value.GetType());
      List<ConfigItemReward> configItemReward = value.configItemReward;
      // Each list is skipped when null and adds nothing when empty; its elements go through the
      // ConfigBaseObject overload.
      if (configItemReward != null){
        List<ConfigItemReward>.Enumerator enumerator = configItemReward.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            ConfigItemReward current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      List<ConfigItemRewards> configItemRewards = value.configItemRewards;
      if (configItemRewards != null){
        List<ConfigItemRewards>.Enumerator enumerator = configItemRewards.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            ConfigItemRewards current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      List<ConfigItemTableReward> configItemTableReward = value.configItemTableReward;
      if (configItemTableReward != null){
        List<ConfigItemTableReward>.Enumerator enumerator = configItemTableReward.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            ConfigItemTableReward current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      List<ConfigPlayerRewards> configPlayerRewards = value.configPlayerRewards;
      if (configPlayerRewards != null){
        List<ConfigPlayerRewards>.Enumerator enumerator = configPlayerRewards.GetEnumerator();
        try
        {
          while (enumerator.MoveNext()){
            ConfigPlayerRewards current = enumerator.Current;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
            MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
      }
      List<ConfigPlayerTableReward> playerTableReward = value.configPlayerTableReward;
      // Returning here skips nothing, because this list is the final field.
      if (playerTableReward == null)
        return;
      List<ConfigPlayerTableReward>.Enumerator enumerator1 = playerTableReward.GetEnumerator();
      try
      {
        while (enumerator1.MoveNext()){
          ConfigPlayerTableReward current = enumerator1.Current;
          ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
          SubItemToken subItemToken = ProtoWriter.StartSubItem((object) current, dest);
          MasterDatabaseSerializer.Write((ConfigBaseObject) current, dest);
          ProtoWriter.EndSubItem(subItemToken, dest);
        }
      }
      finally
      {
        enumerator1.Dispose();
      }
    }
}
