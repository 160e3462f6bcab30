/*
 * Keeps the server's master tables in one ServerMasterDatabase, cached in an encrypted file whose
 * name carries the server prefix. Load reads the file and nulls every table whose stored class
 * hash no longer matches its current type, so GetEmptyMemberCommands can list the commands needed
 * to fetch those tables again. SetDataFromJSON fills tables from a server response, then runs the
 * registered conversion methods for tables that need reshaping on the client. Save stamps fresh
 * hashes before writing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using FOX3api;
using Torravan;
using ProtoBuf.Meta;

public class ServerMasterData : RuntimeDatabase {

  public const string dataBaseName = "ServerMasterData.bin";

  /// <summary>
  /// Name of the property holding the saved hashes; that property is itself never hashed or
  /// compared.
  /// </summary>
  private const string classHashMembername = "classHashValues";

  // IOS向けMTX対応2014/06/11
  private const string IOS_MTX_PREFIX = "com.ea.mtx.";

  /// <summary>
  /// Maps table names in a server response to the type each table is read into and the method run
  /// afterwards.
  /// </summary>
  private static readonly System.Collections.Generic.Dictionary<string, DictConversionInfo> m_dictConvertedTables;
  private struct DictConversionInfo {
    public System.Type ServerDataType;
    public Action<object> ConversionMethod;

    public DictConversionInfo(System.Type type, Action<object> method) {
      ServerDataType = type;
      ConversionMethod = method;
    }
  }

  static ServerMasterData m_instance = null;
  ServerMasterDatabase m_database;

  static ServerMasterData() {
    m_dictConvertedTables = new System.Collections.Generic.Dictionary<string, DictConversionInfo>();
    m_dictConvertedTables.Add("ConfigTeamKits", new DictConversionInfo(typeof(FOX3api.ConfigTeamKits), SetClientTeamKits));
    // 交差特訓設定用特殊型変換用
    m_dictConvertedTables.Add("ConfigNavigators", new DictConversionInfo(typeof(FOX3api.ConfigNavigators), PatchConfigNavigators));
    // IOSMTX対応用
    m_dictConvertedTables.Add("ConfigStore", new DictConversionInfo(typeof(FOX3api.ConfigStore), PatchConfigStore));
  }

  /// <summary>
  /// Creates and loads the instance on first use.
  /// </summary>
  public static ServerMasterData GetInstance() {
    if (m_instance == null)
      Init();

    return m_instance;
  }

  /// <summary>
  /// Always builds a new instance and reads the file again, dropping any earlier instance along
  /// with its unsaved data.
  /// </summary>
  public static void Init() {
    m_instance = new ServerMasterData();

    m_instance.Load();
  }

  public static ServerMasterDatabase GetDatabase() {
    return GetInstance().m_database;
  }

  /// <summary>
  /// Returns true at once if already loaded, and false only when LoadDatabase returned null.
  /// </summary>
  public bool Load() {
    if (this.m_database != null) return true;

    this.m_database = base.LoadDatabase<ServerMasterDatabase>(FileUtils.GetServerPrefix() + ServerMasterData.dataBaseName, true);
    if (this.m_database == null) return false;
    if (this.m_database.classHashValues == null) {
      this.m_database.classHashValues = new Dictionary<string, int>();
    }

    CheckHashData();

    return true;
  }

  /// <summary>
  /// A property with no saved hash is compared against 0, so it is nulled unless its hash is 0. A
  /// nulled table is then reported by GetEmptyMemberCommands if it has a command entry.
  /// </summary>
  void CheckHashData() {
    Torravan.DebugUtils.Log("CheckHashData");
    var propertyList = m_database.GetType().GetProperties();
    for (int i = 0, l = propertyList.Length; i < l; ++i) {
      var field = propertyList[i];
      if (field.Name == ServerMasterData.classHashMembername) continue;
      int newHashValue = JsonParser.GetClassHash(field.PropertyType);
      int savedHashValue = this.m_database.classHashValues.ContainsKey(field.Name) ? this.m_database.classHashValues[field.Name] : 0;
      if (newHashValue != savedHashValue) {
        Torravan.DebugUtils.Log("hashValue not match:current=" + newHashValue.ToString("X8") + " :saved=" + savedHashValue.ToString("X8") + ": " + field.Name);
        field.SetValue(m_database, null, null);
      }
      else {
        Torravan.DebugUtils.Log("hashValue match    :current=" + newHashValue.ToString("X8") + " :saved=" + savedHashValue.ToString("X8") + ": " + field.Name);
      }
    }
  }

  void CalcHashData() {
    Torravan.DebugUtils.Log("CalcHashData");
    var propertyList = m_database.GetType().GetProperties();
    for (int i = 0, l = propertyList.Length; i < l; ++i) {
      var field = propertyList[i];
      if (field.Name == ServerMasterData.classHashMembername) continue;
      int newHashValue = JsonParser.GetClassHash(field.PropertyType);
      Torravan.DebugUtils.Log("hashValue:" + newHashValue.ToString("X8") + " : " + field.Name);
      if (this.m_database.classHashValues.ContainsKey(field.Name)) {
        this.m_database.classHashValues[field.Name] = newHashValue;
      }
      else {
        this.m_database.classHashValues.Add(field.Name, newHashValue);
      }
    }
  }

  public bool Save() {
    if (this.m_database == null) return false;
    if (this.m_database.classHashValues == null) {
      this.m_database.classHashValues = new Dictionary<string, int>();
    }
    // Hashes are recomputed just before writing so the next Load accepts every table in its
    // current form.
    CalcHashData();

    SaveDatabase(this.m_database, FileUtils.GetServerPrefix() + ServerMasterData.dataBaseName, true);
    return true;
  }


  /// <summary>
  /// Writes a freshly constructed database, so the next load starts from that empty state.
  /// </summary>
  public void ClearAndSave() {
    m_database = new ServerMasterDatabase();
    Save();
  }

  /// <summary>
  /// Reads from the current database through RuntimeDatabase.GetData, which matches a public field
  /// of exactly type T.
  /// </summary>
  public static T GetData<T>() where T : class {
    return RuntimeDatabase.GetData<T>(ServerMasterData.GetDatabase());

  }


  /// <summary>
  /// For each property that is null, adds its command from classToCommand; null properties without
  /// an entry are left out.
  /// </summary>
  public List<string> GetEmptyMemberCommands() {
    List<string> commands = new List<string>();
    PropertyInfo[] Properties = m_database.GetType().GetProperties();

    int FieldCount = Properties.Length;
    for (int i = 0; i < FieldCount; ++i) {
      PropertyInfo field = Properties[i];
      if ((field.GetValue(m_database, null) == null)) {
        if (ServerMasterDatabase.classToCommand.ContainsKey(field.Name)) {
          commands.Add(ServerMasterDatabase.classToCommand[field.Name]);
        }
      }
    }
    return commands;
  }

  /// <summary>
  /// JSON文字列からサーバーデータを詰める
  /// JSON文字列内のデシリアライズ対象が数値になっている可能性があるため
  /// 型を決めて変換する処理の部分だけ分離
  /// ServerMasterDatabaseからかぶせるアクセスしやすいように
  /// とりあえずJSON文字列はオリジナルの書式にしておく
  /// ResponceDump.containerが何周もすると、vars[$container].response のように入れ子になるので、
  /// それに対応しないとだめ
  /// </summary>
  public static bool SetDataFromJSON(string jsonStr) {
    var database = GetDatabase();
    bool ret = true;
    try {
      // サーバーが改行コードを文字列に変換して送ってくるので変換しなおす
      jsonStr = jsonStr.Replace(@"\n", "\n");
      var decodedMessage = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize(jsonStr);
      var dictMessage = decodedMessage as Dictionary<string, object>;

      {
        object database2 = database;
        // First fills every matching table straight into the database; it is held as an object
        // because SetFromDictionary takes it by ref.
        JsonParser.SetFromDictionary(ref database2, dictMessage);

        // 特殊型変換後の型でデシリアライズする
        foreach (var convert in m_dictConvertedTables) {
          var convertedTableName = convert.Key;
          if (dictMessage.ContainsKey(convertedTableName)) {

            // Only tables that arrive as a JSON object are converted; other shapes are skipped.
            if (typeof(Dictionary<string, object>) == dictMessage[convertedTableName].GetType()) {
              var tableInfo = convert.Value;
              var convertedType = tableInfo.ServerDataType;
              var constructor = convertedType.GetConstructor(Type.EmptyTypes);
              // A fresh instance of the registered type, built with its parameterless constructor,
              // receives the same table and is passed on. PatchConfigNavigators and
              // PatchConfigStore ignore it and rework the tables already in the database.
              var serverData = constructor.Invoke(null);
              object serverData2 = serverData;
              JsonParser.SetFromDictionary(ref serverData2, dictMessage[convertedTableName] as Dictionary<string, object>);

              // 特殊型変換を行う。
              tableInfo.ConversionMethod(serverData2);
            }
          }
        }
      }
    }
    catch (Exception e) {
      // Any failure in parsing, filling or conversion, including a bad number in the CSV helpers,
      // is logged and reported as false.
      ret = false;
      DebugUtils.LogError(e.ToString());
    }

    return ret;
  }

  /// <summary>
  /// TeamKitのマスタデータをクライアントの型に変換
  ///  </summary>
  private static void SetClientTeamKits(object obj) {
    GetDatabase().SetClientTeamKits(obj);
  }

  /// <summary>
  /// クライアントとjsonのやりとりで型を変えたものを、サーバー型に戻す
  /// </summary>

  private static List<long> CsvToLong(string csv) {
    // Splits on commas and drops empty entries, so "10,,20" gives [10, 20]. A token that is not a
    // number throws FormatException.
    var tokens = csv.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
    var ret = new List<long>();
    for (int i = 0; i < tokens.Length; i++) {
      ret.Add(Convert.ToInt64(tokens[i]));
    }
    return ret;
  }

  /// <summary>
  /// Splits the same way as CsvToLong but parses to int, so values outside the int range throw
  /// OverflowException.
  /// </summary>
  public static List<int> CsvToInt(string csv) {
    var tokens = csv.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
    var ret = new List<int>();
    for (int i = 0; i < tokens.Length; i++) {
      ret.Add(int.Parse(tokens[i]));
    }
    return ret;
  }

  /// <summary>
  /// コンフィグ交差の特訓の設定で型をパッチする
  /// </summary>
  private static void PatchConfigNavigators(object obj) {
    // Moves each condition's CSV value into values and each detail's conditionIdCsv into
    // conditionIds, clearing the string. Rows whose string is null or empty are skipped, so a
    // second run changes nothing.
    DebugUtils.Log("PatchConfigNavigators");
    var configNavigators = GetDatabase().ConfigNavigators;
    var cond = configNavigators.configNaviCondition;
    var detail = configNavigators.configNavigatorDetail;

    for (int i = 0; i < cond.Count; i++) {
      var line = cond[i];
      if (string.IsNullOrEmpty(line.value)) {
        continue;
      }
      line.values = CsvToLong(line.value);
      line.value = null;
    }

    for (int i = 0; i < detail.Count; i++) {
      var line = detail[i];
      if (string.IsNullOrEmpty(line.conditionIdCsv)) {
        continue;
      }
      line.conditionIds = CsvToInt(line.conditionIdCsv);
      line.conditionIdCsv = null;
    }
    DebugUtils.Log("PatchConfigNavigators;done");
  }

  /// <summary>
  /// サーバードキュメントの型からクライアント使用時の型に調整するパッチ
  /// </summary>
  private static void PatchConfigStore(object obj) {
    // Adds IOS_MTX_PREFIX to each Apple product id that does not already start with it. Ids
    // shorter than the prefix are prefixed too, and a repeat run leaves ids unchanged.
    DebugUtils.Log("PatchConfigStore");
    var database = GetDatabase();

    if (database.ConfigStore != null && database.ConfigStore.configAppleItem != null) {
      for (int i = 0; i < database.ConfigStore.configAppleItem.Count; i++) {
        var product = database.ConfigStore.configAppleItem[i];
        if (product.id.Length < IOS_MTX_PREFIX.Length || product.id.Substring(0, IOS_MTX_PREFIX.Length) != IOS_MTX_PREFIX) {
          product.id = IOS_MTX_PREFIX + product.id;
        }
      }
    }
    DebugUtils.Log("PatchConfigStore:done");
  }
}
