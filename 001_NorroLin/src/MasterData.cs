/*
 * Lazily loads the protobuf master database once and serves it, or any of its public fields looked
 * up by type, through static accessors.
 */
using System;
using System.Reflection;

public class MasterData
{
    public static readonly string MASTER_DATABASE_FILE = "ProtoBufDatabase";

    public static readonly string MASTER_DATABASE_PATH = "Assets/Resources/" + MASTER_DATABASE_FILE + ".bytes";

    private static MasterData m_instance = null;

    private MasterDatabase m_database;

    public static MasterData GetInstance()
    {
        if (m_instance == null)
        {
            Init();
        }
        return m_instance;
    }

    /// <summary>
    /// Always builds a fresh instance, replacing any earlier one. The instance is stored even when
    /// loading failed, so GetDatabase then returns null rather than retrying.
    /// </summary>
    public static void Init()
    {
        MasterData masterData = new MasterData();
        masterData.Load();
        m_instance = masterData;
    }

    public static MasterDatabase GetDatabase()
    {
        return GetInstance().m_database;
    }

    public bool Load()
    {
        if (m_database == null)
        {
            return Reload();
        }
        return true;
    }

    public bool Reload()
    {
        m_database = MasterDatabaseUtility.LoadDatabase(MASTER_DATABASE_FILE);
        return !(null == m_database);
    }

    /// <summary>
    /// Returns the first public field of MasterDatabase whose type is exactly T, or null if none
    /// matches. The reflection scan repeats on every call.
    /// </summary>
    public static T GetData<T>() where T : class
    {
        Type typeFromHandle = typeof(MasterDatabase);
        FieldInfo[] fields = typeFromHandle.GetFields();
        foreach (FieldInfo fieldInfo in fields)
        {
            if (fieldInfo.FieldType == typeof(T))
            {
                return (T)((object)fieldInfo.GetValue(GetDatabase()));
            }
        }
        return null;
    }
}
