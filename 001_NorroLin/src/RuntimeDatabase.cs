/*
 * Base for databases cached as serialized files under FileUtils.CacheDir, optionally encrypted
 * through CryptedFileStream. isNewData tells whether the last load actually read a file.
 */
using UnityEngine;
using System.IO;
using System;
using System.Reflection;
using FOX3api;
using Torravan;
using ProtoBuf.Meta;

public abstract class RuntimeDatabase {
  protected bool _isNewData = true;

  protected RuntimeDatabase() {
  }

  public bool isNewData {
    get { return _isNewData; }
  }

  /// <summary>
  /// Writes with FileMode.Create, replacing any earlier file. The path is CacheDir and the name
  /// joined with no separator added.
  /// </summary>
  public bool SaveDatabase(object database, string dataBaseName, bool isCrypted = false) {
    if (database == null) return false;

    var model = MasterDatabaseUtility.GetSerializer();

    var cacheDir = FileUtils.CacheDir;
    string path = cacheDir + dataBaseName;

    try {
      Stream stream;
      if (isCrypted) {
        stream = new CryptedFileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
      }
      else {
        stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
      }

      // An exception while serializing is logged and the method returns false.
      using (stream) {
        model.Serialize(stream, database);
      }
    }
    catch (Exception e) {
      DebugUtils.Log(e.ToString());
      return false;
    }

    return true;
  }


  public T LoadDatabase<T>(string dataBaseName, bool isCrypted = false) where T : class, new() {
    var model = MasterDatabaseUtility.GetSerializer();

    var cacheDir = FileUtils.CacheDir;

    string path = cacheDir + dataBaseName;

    // A missing file yields an empty object and leaves isNewData true.
    if (!File.Exists(path)) {
      return new T();
    }

    T database = null;
    try {
      Stream stream;
      if (isCrypted) {
        stream = new CryptedFileStream(path, FileMode.Open, FileAccess.Read);
      }
      else {
        stream = new FileStream(path, FileMode.Open, FileAccess.Read);
      }

      using (stream) {
        // A result that is not a T becomes null through the as cast, and that null is returned.
        database = model.Deserialize(stream, null, typeof(T)) as T;
      }

      _isNewData = false;
    }
    catch (Exception) {
      // A read failure also yields an empty object, without clearing isNewData.
      database = new T();
    }

    return database;
  }

  /// <summary>
  /// Scans the public fields of database and returns the first whose declared type is exactly T, or
  /// null if none matches; a field typed as a subclass of T does not count.
  /// </summary>
  public static T GetData<T>(object database) where T : class {
    Type type = database.GetType();
    var fields = type.GetFields();

    foreach (var field in fields) {
      if (field.FieldType == typeof(T)) {
        var ret = (T)field.GetValue(database);
        return ret;
      }
    }
    return null;
  }
}
