/*
 * Keeps one lazily created instance holding a VersionDatabase read from a binary file whose name
 * is the server prefix plus dataBaseName. GetDatabase and GetData go through GetInstance, which
 * runs Init on first use; Load reads only when nothing is loaded yet, while Reload always reads
 * again.
 */
using ProtoBuf;
using UnityEngine;

public class VersionData : RuntimeDatabase
{
    // ---------------------------------------------------------------------
    #region Definition

    // バイナリファイル名
    public const string	dataBaseName = "VersionData.bin";

    #endregion // Definition

    // ---------------------------------------------------------------------
    #region Variables

    private VersionDatabase m_database;


    #endregion // variables

    // インスタンス
    private static VersionData m_instance = null;

	// ---------------------------------------------------------------------
    #region Private

    public VersionData()
    {

    }

    #endregion

    #region Public

    // インスタンス取得
    public static VersionData GetInstance()
    {
		// A failed load still leaves an instance, so later calls return it with a null database
		// instead of retrying.
		if(m_instance == null)
		{
			Init();
		}
        return m_instance;
    }

	// 初期化
	public static void Init()
	{
		
		// Calling Init again replaces the instance and rereads the file.
		m_instance = new VersionData();
		
		m_instance.Load();
	}
	
	// データベースを取得
	public static VersionDatabase GetDatabase()
	{
		return GetInstance().m_database;
	}
	
    /// <summary>
    /// データベースをロード
    /// </summary>
    public bool Load()
    {
        if (m_database != null)
        {
            return true;
        }

        return Reload();
    }

    public bool Reload()
    {
		// A null result means the read failed, reported as false.
		m_database = LoadDatabase<VersionDatabase>(Torravan.FileUtils.GetServerPrefix() + dataBaseName, false);
        if (m_database == null)
        {
            return false;
        }

        return true;
    }

    public bool Save()
    {
        if (m_database == null)
        {
            return false;
        }

        SaveDatabase(m_database, Torravan.FileUtils.GetServerPrefix() + dataBaseName, false);
        return true;
    }

	/// <summary>
	/// テーブルを取得しますYO
	/// </summary>
	public static T GetData<T>() where T : class
	{
		// The database passed here is null if loading failed.
		return RuntimeDatabase.GetData<T>(GetDatabase());
	}

    #endregion // Public
}
