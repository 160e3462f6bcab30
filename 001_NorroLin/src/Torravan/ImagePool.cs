using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Torravan
{
/// <summary>
/// 画像用のプール.
/// </summary>
public class ImagePool: SingletonMono<ImagePool>
{
    // 通信用タイマー時間(秒)
    private static readonly int timeOutSecond = 60;

    // 画像のキャッシュパス
    const string IMAGEPOOL_PATH = "imagepool/";

    // エラー定数
    public const int STAT_NOERR   = 0;
    /// <summary>
    /// status holds the state of the latest operation, while lastError keeps the latest error until
    /// GetLastError reads and clears it.
    /// </summary>
    public const int STAT_DOWNLOADING = 1;
    public const int STAT_ERR_COMM = 2;
    public const int STAT_ERR_IO = 3;

    // ベースパス
    string              basePath;

    // ダウンロード一覧
    List<string>        downloadFiles = new List<string>();

    // 現在のダウンロード
    int                 currentDownload;

    // 最後のエラー
    int                 lastError;

    // 最後に読んだ画像
    Texture2D           lastTexture;
    /// <summary>
    /// Name of the image held in memory from a download started by GetTexture, used by GetTexture
    /// when that file is not found on disk.
    /// </summary>
    string              lastTextureName;

    // 現在のステータス
    int                 status;

    // 中断フラグ
    bool                isAbort;

    // ダウンロード中のフラグ
    bool                isDownloading;

    // ダウンロード完了時のコールバック一覧.
    List<CallbackAllDownloaded> downloadedCallbackList = new List<CallbackAllDownloaded>();
    public delegate void CallbackAllDownloaded();

    public static ImagePool Create(GameObject go)
    {
        // Adds a new component on each call; Init sets the cache path that every other method
        // builds on.
        ImagePool instance = go.AddComponent<ImagePool>();
        instance.Init();
        return instance;
    }

    // 初期化処理
    void Init()
    {
        basePath    = FileUtils.CacheDir + IMAGEPOOL_PATH;
        lastError   = status = 0;
    }

    void Start()
    {
    }

    bool IsAlreadyDownloading(string fileName)
    {
        for (int i = 0; i < downloadFiles.Count; i++)
        {
            if (fileName == downloadFiles[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 一括ダウンロード予定リストに入れる
    /// </summary>
    /// <param name="fileNames"></param>
    public int PrepareDownload(string[] fileNames)
    {
        // Skips files already in the cache or already queued, and returns the whole queue length,
        // entries from earlier calls included.
        for (int fileNameIdx = 0; fileNameIdx < fileNames.Length; fileNameIdx++)
        {
            string fileName = fileNames[fileNameIdx];
            string localName = URL2Local(fileName);

            // 同名ファイルが無かったらダウンロードリストに追加する
            if (File.Exists(basePath + localName))
            {
                continue;
            }
            else if (IsAlreadyDownloading(fileName))
            {
                continue;
            }

            downloadFiles.Add(fileName);
        }
        return downloadFiles.Count;
    }

    /// <summary>
    /// 一括ダウンロード開始.
    /// </summary>
    public void StartDownload(CallbackAllDownloaded callbackAllDownloaded = null)
    {
        StartDownloadInner( false, callbackAllDownloaded );
    }

    /// <summary>
    /// 指定したダウンロードが終了した際に行われる処理.
    /// </summary>
    private void OnComplete()
    {
        // The callbacks are copied and the list cleared before any runs, so each callback fires
        // once.
        CallbackAllDownloaded[] callbacks = downloadedCallbackList.ToArray();
        downloadedCallbackList.Clear();
        for (int i = 0, max = callbacks.Length; i < max; ++i)
        {
            // The list is copied at the start, so callbacks added during this loop wait for
            // the next completion.
            callbacks[i]();
        }
    }

    /// <summary>
    /// ダウンロードリストに登録されているファイルを一括ダウンロード.
    /// </summary>
    /// <param name="isUseLastTexture">自動ダウンロードを開始した際の画像.</param>
    private void StartDownloadInner(bool isUseLastTexture, CallbackAllDownloaded callbackAllDownloaded)
    {

        if (callbackAllDownloaded != null)
        {
            downloadedCallbackList.Add(callbackAllDownloaded);
        }

        isAbort = false;
        currentDownload = 0;

        if (0 < downloadFiles.Count)
        {
            // Only one download coroutine runs at a time; when one is already running the new
            // callback waits for that run to complete.
            if (!isDownloading)
            {
                StartCoroutine(DownloadFiles( isUseLastTexture ));
            }
        }
        else
        {
            // With nothing queued the callbacks run at once, inside this call.
            OnComplete();
        }
    }

    /// <summary>
    /// ファイルパスからhttp[s]:// を除いた値を返します.
    /// </summary>
    private string URL2Local(string url)
    {
        // Drops the first 7 or 8 characters so host and path remain as a relative cache path;
        // other strings are used unchanged.
        if (url.StartsWith("http://"))
        {
            return url.Substring(7);
        }
        else if (url.StartsWith("https://"))
        {
            return url.Substring(8);
        }
        else
        {
            return url;
        }
    }

    /// <summary>
    /// ダウンロードリスト登録されているファイルなどダウンロード.
    /// </summary>
    /// <param name="isUseLastTexture">自動ダウンロードを開始した際の画像.</param>
    IEnumerator DownloadFiles(bool isUseLastTexture)
    {
        isDownloading = true;

        // Count is read on each pass, so files added during a run are downloaded in the same run;
        // an abort is seen only between files.
        while ((currentDownload < downloadFiles.Count) && !isAbort)
        {
            status = STAT_DOWNLOADING;
            string fileName = downloadFiles[currentDownload];
            string localFileName = URL2Local(fileName);
            Timer waitTimer = Timer.Create(gameObject, timeOutSecond, true);
            using (WWW www = new WWW(fileName))
            {
                // 通信用タイマーの有無を確認します.
                if (waitTimer == null)
                {
                    // Without a timer the file is moved to the end of the queue and
                    // currentDownload stays put, so the next file in line is tried.
                    www.Dispose();
                    downloadFiles.RemoveAt(currentDownload);
                    downloadFiles.Add(fileName);
                    status = lastError = STAT_ERR_COMM;
                    yield return www;
                    continue;
                }

                // Waits until the request has finished before the result is read.
                yield return www;
                {
                    // タイム削除.
                    if (waitTimer)
                    {
                        GameObject.Destroy(waitTimer);
                        waitTimer = null;
                    }

                    if (www.error != null)
                    {
                        DebugUtils.LogWarning("www download occur error:" + fileName + "\n" + www.error);
                        status = lastError = STAT_ERR_COMM;
                        // The file that failed is passed over, as one that fails to write is.
                        currentDownload++;
                    }
                    else
                    {
                        if (isUseLastTexture)
                        {
                            // Only the first image to download after the flag was set is kept in
                            // memory, then the flag is cleared.
                            lastTextureName = fileName;
                            lastTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                            lastTexture.LoadImage(www.bytes);
                            lastTexture.wrapMode = TextureWrapMode.Clamp;
                            isUseLastTexture = false;
                        }

                        // status stays STAT_ERR_IO unless the write below completes.
                        status = lastError = STAT_ERR_IO;
                        try
                        {
                            if (!Directory.Exists(basePath))
                            {
                                Directory.CreateDirectory(basePath);
                            }

                            // Builds the subdirectories taken from the URL path, so nested names
                            // such as host/dir/name.png can be written.
                            string dirPath = basePath + Path.GetDirectoryName(localFileName);
                            if (!Directory.Exists(dirPath))
                            {
                                Directory.CreateDirectory(dirPath);
                            }

                            File.WriteAllBytes(basePath + localFileName, www.bytes);
                            status = STAT_NOERR;
                        }
                        catch (IOException ex)
                        {
                            // Only IOException is caught; the file is still passed over by the
                            // increment below.
                            DebugUtils.Log("file write error: " + ex.GetType());
                        }
                        currentDownload++;
                    }
                }
            }
        }

        // The whole queue is cleared after the loop, including files not reached when the run was
        // aborted, so these must be queued again.
        downloadFiles.Clear();
        isDownloading = false;
        OnComplete();
    }

    public int CheckDownload()
    {
        // During a run, the number of queued files not yet processed; for example 5 queued with 2
        // done gives 3.
        return downloadFiles.Count - currentDownload;
    }

    public Texture2D GetTexture(string fileName)
    {
        string localName = URL2Local(fileName);

        string filePath = basePath + localName;
        if (File.Exists(filePath))
        {
            // A cached file wins, and each call builds a new texture from the file bytes;
            // LoadImage sets its real size.
            byte[] data = File.ReadAllBytes(filePath);
            Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
            texture.LoadImage(data);
            texture.wrapMode = TextureWrapMode.Clamp;
            status = STAT_NOERR;
            return texture;
        }

        // The file is not on disk but this image is in memory from an earlier download, so it is
        // returned with an IO status.
        if (lastTextureName == fileName)
        {
            status = lastError = STAT_ERR_IO;
            return lastTexture;
        }

        // On a miss the file is queued and a download started that also keeps the image in memory;
        // null is returned and the status reports downloading.
        if (!IsAlreadyDownloading(fileName))
        {
            downloadFiles.Add(fileName);
            StartDownloadInner(true, null);
            status = STAT_DOWNLOADING;
        }

        return null;
    }

    public bool TextureExists(string fileName)
    {
        string localName = URL2Local(fileName);
        string path = basePath + localName;
        return File.Exists(path);
    }

    public int GetStatus()
    {
        return status;
    }

    public int GetLastError()
    {
        int ret = lastError;
        // Reading the last error clears it, so each error is reported once.
        lastError = STAT_NOERR;
        return ret;
    }

    // ディレクトリ配下のファイルを削除
    private int DeleteFiles(string path, ref string[] stayFiles)
    {
        // Walks the cache below path, a relative folder ending in "/", deepest folders first, and
        // returns how many files were deleted.
        int deleteCount = 0;
        string realPath = basePath + path;

        if (!Directory.Exists(realPath))
        {
            return 0;
        }

        string[] dirs = Directory.GetDirectories(realPath);
        for (int dirIdx = 0; dirIdx < dirs.Length; dirIdx++)
        {
            deleteCount += DeleteFiles(path + Path.GetFileName(dirs[dirIdx]) + "/", ref stayFiles);
        }

        string[] files = Directory.GetFiles(realPath);
        for (int fileIdx = 0; fileIdx < files.Length; fileIdx++)
        {
            string file = path + Path.GetFileName(files[fileIdx]);
            bool isDelete = true;
            if (stayFiles != null)
            {
                for (int i = 0; i < stayFiles.Length; i++)
                {
                    // A matched keep entry is blanked, so each entry protects one file; this
                    // changes the caller's array.
                    if (stayFiles[i] == file)
                    {
                        stayFiles[i] = string.Empty;
                        isDelete = false;
                        break;
                    }
                }
            }

            if (isDelete)
            {
                File.Delete(basePath + file);
                deleteCount++;
            }
        }

        try
        {
            // Deletes the folder only when empty; a folder still holding kept files throws
            // IOException and is left in place.
            Directory.Delete(realPath);
        }
        catch (IOException)
        {
            // Nothing to do
        }

        return deleteCount;
    }

    public int ClearOtherFiles(string[] fileNames)
    {
        if (fileNames != null)
        {
            for (int i = 0; i < fileNames.Length; i++)
            {
                fileNames[i] = URL2Local(fileNames[i]);
            }
        }

        return DeleteFiles(string.Empty, ref fileNames);
    }

    public int ClearAllFiles()
    {
        // A null keep list deletes every cached file.
        return ClearOtherFiles(null);
    }

    /// <summary>
    /// ダウンロードをクリアします.
    /// </summary>
    public int CancelDownload()
    {
        // Sets the flag that the download loop checks before each file, and returns the index
        // reached so far.
        isAbort = true;
        return currentDownload;
    }
}
}
