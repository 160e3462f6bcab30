/*
 * Queues asset bundle downloads, runs them as coroutines on the owner MonoBehaviour with at most
 * MAX_DOWNLOAD in flight, and hands the downloaded bytes to a low-priority worker thread that
 * saves them through BundleResource. A request moves from Download into m_requestsList and
 * m_requestsDic, then through ProcessDownloadRequests into DownloadFile, where
 * m_processingRequests tracks it. On success it goes to m_toSaveRequests for the thread, then to
 * m_finishedRequests, which Update drains on the main thread to run the callbacks. Only those two
 * queues are shared across threads, and each is locked on itself. Update must be called each
 * frame, and Destroy interrupts the thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Torravan
{
    public class AssetBundleDownloader
    {
        /// <summary>
        /// Seconds one download may run, measured with Time.time from the start of its coroutine;
        /// past this it counts as a timeout and is put back at the front of the list.
        /// </summary>
        private const float TIMEOUT_SECOUNDS = 20f;
        /// <summary>
        /// Limit on entries in m_processingRequests; with 1, each download finishes or times out
        /// before the next one starts.
        /// </summary>
        private const int MAX_DOWNLOAD = 1;

        /// <summary>
        /// 背景ダウンロード
        /// </summary>
        private bool bgDownloadEnabled;
        /// <summary>
        /// エラー時にBG中のアイテムでユーザーに通知するか
        /// </summary>
        public bool NotifyUserOnErrorForBackGroundItems { private get; set; }


        /// <summary>
        /// The same instance travels through the request list, the processing dictionary, the save
        /// queue and the finished queue. When the same url is requested again, callback collects
        /// the extra delegates.
        /// </summary>
        private class DownloadRequest
        {
            public string   assetBundleName;
            /// <summary>
            /// Key in m_requestsDic and m_processingRequests, used to detect duplicate requests.
            /// </summary>
            public string   url;
            public Action   callback;
            public byte[]   data;
            public bool     backGroundItem;
        };

        //****************************************
        // State
        //****************************************
        private enum State
        {
            Update,
            WaitErrorDialog,
        };
        /// <summary>
        /// While this is WaitErrorDialog, Update returns at once, so no download starts, no
        /// background item is issued and no finished request is finalized until OnClickDialogOk.
        /// </summary>
        private State m_state = State.Update;

        //****************************************
        // Member
        //****************************************
        /// <summary>
        /// ダウンロード中のデータサイズ
        /// </summary>
        int sizeDownloading;

        MonoBehaviour m_owner;
        Thread m_thread;
        /// <summary>
        /// The list holds the order, and its front starts next; m_requestsDic indexes the same
        /// requests by url. AddRequest and DequeueRequest keep the two in step.
        /// </summary>
        LinkedList<DownloadRequest>             m_requestsList        = new LinkedList<DownloadRequest>();
        Dictionary<string, DownloadRequest>     m_requestsDic         = new Dictionary<string, DownloadRequest>();
        Dictionary<string, DownloadRequest>     m_processingRequests  = new Dictionary<string, DownloadRequest>();
        /// <summary>
        /// This queue and m_finishedRequests are shared with the worker thread, and every access
        /// locks the queue itself.
        /// </summary>
        Queue<DownloadRequest>                  m_toSaveRequests      = new Queue<DownloadRequest>();
        Queue<DownloadRequest>                  m_finishedRequests    = new Queue<DownloadRequest>();
        Func<string, string>                    m_getAssetBundleURLFunc;

        //****************************************
        // 背景ダウンロード
        //****************************************
        private HashSet<string> bgDownloadItems = new HashSet<string>();

        //****************************************
        // 他クラスへの通知
        //****************************************
        /// <summary>
        /// ダウンロード完了時、すぐにLoadAssetBundleを呼ばれるのは困るために目的のAssetBundleをダウンロード
        /// した時の通知用デリゲート
        /// </summary>
        public Action<string>                   OnExecuteCallback;

        //****************************************
        // Function
        //****************************************
        public AssetBundleDownloader(MonoBehaviour owner, Func<string, string> getAssetBundleURLFunc)
        {
            m_thread = new Thread( () => ThreadLoop() );
            m_thread.Priority   = System.Threading.ThreadPriority.Lowest;
            m_thread.IsBackground = true;
            m_thread.Start();

            m_owner                 = owner;
            m_getAssetBundleURLFunc = getAssetBundleURLFunc;
        }

        public void Destroy()
        {
            if (m_thread != null)
            {
                // Interrupt raises ThreadInterruptedException at the thread's next Sleep, which
                // ThreadLoop catches to leave its loop; requests still in the queues are then
                // never saved or finalized.
                m_thread.Interrupt();
                m_thread = null;
            }
        }

        public void Update()
        {
            if (m_state == State.WaitErrorDialog)
            {
                return;
            }

            ProfilerUtility.BeginSample("AssetBundleDownloader::Update() Process Download Requests");

            int numOfRequests = m_requestsList.Count;
            // Reachability is checked only when a request waits and a slot is free. With no
            // network an error dialog pauses Update and the requests stay queued.
            if( numOfRequests > 0 && m_processingRequests.Count < MAX_DOWNLOAD )
            {
                ProfilerUtility.BeginSample("AssetBundleLoader::Update::internetReachability");
                NetworkReachability reache = Application.internetReachability;
                ProfilerUtility.EndSample();
                if (reache == NetworkReachability.NotReachable)
                {
                    ShowErrorDialog(true);
                }
                else
                {
                    ProcessDownloadRequests();
                }
            }

            ProfilerUtility.EndSample();

            ProfilerUtility.BeginSample("AssetBundleDownloader::Update() BG download");
            // Background items enter the list only when it is empty. The loop takes an arbitrary
            // set item until one lands in the list, so in one call it can drop several names:
            // those with no base URL, and those merged into the download in progress.
            if( bgDownloadEnabled && m_requestsList.Count == 0 )
            {
                // 登録管理中の背景ダウンロード要求を１件発行
                while (bgDownloadItems.Count > 0 && m_requestsList.Count < 1)
                {
                    var enumerator = this.bgDownloadItems.GetEnumerator();
                    enumerator.MoveNext();
                    var assetName = enumerator.Current;
                    this.bgDownloadItems.Remove(assetName);
                    this.Download(assetName, null, true);
                }
            }
            ProfilerUtility.EndSample();

            ProfilerUtility.BeginSample("Finalizing request");
            DownloadRequest req = null;
            // One finished request is finalized per Update call, so several completions spread
            // over frames.
            lock (m_finishedRequests)
            {
                if (m_finishedRequests.Count > 0) req = m_finishedRequests.Dequeue();
            }
            if (req != null)
            {
                DebugUtils.Assert(null != req.data, string.Empty);
                // Reached only after the worker thread has saved the data.
                BundleResource.SetNoBackupFlag(req.assetBundleName);
                if (OnExecuteCallback != null)
                {
                    OnExecuteCallback.Invoke(req.assetBundleName);
                }
                if (req.callback != null)
                {
                    ProfilerUtility.BeginSample("Processing callback");
                    req.callback();
                    ProfilerUtility.EndSample();
                }
            }
            ProfilerUtility.EndSample();
        }

        private void    ProcessDownloadRequests()
        {
            ProfilerUtility.BeginSample("AssetBundleDownloader::ProcessDownloadQueue()");
            // StartCoroutine runs DownloadFile up to its first yield at once, so its Add to
            // m_processingRequests is done before this condition is checked again.
            while (m_requestsList.Count > 0 && m_processingRequests.Count < MAX_DOWNLOAD)
            {
                DownloadRequest request = DequeueRequest();
                m_owner.StartCoroutine( DownloadFile(request) );
            }

            ProfilerUtility.EndSample();
        }

        /// <summary>
        /// Runs on the worker thread created in the constructor until Destroy interrupts it.
        /// </summary>
        private void    ThreadLoop()
        {
            while(true)
            {
                DownloadRequest req = null;
                try
                {
                    // Polls every 33 ms and saves at most one request per pass.
                    System.Threading.Thread.Sleep(33);
                    lock (m_toSaveRequests)
                    {
                        if (m_toSaveRequests.Count > 0) req = m_toSaveRequests.Dequeue();
                    }
                    if( req != null )
                    {
                        DebugUtils.Assert(null != req.data, string.Empty);
                        BundleResource.Save( req.assetBundleName, req.data );
                        lock (m_finishedRequests) m_finishedRequests.Enqueue(req);
                    }
                }
                catch (Exception ex)
                {
                    // Unityのthread.Abort()はこれらを発行した後にAbortする
                    if (ex is ThreadInterruptedException || ex is ThreadAbortException)
                    {   
                        break;
                    }
                    DebugUtils.LogError("AssetBundleDownloader::ThreadLoop exception " + ex.ToString());
                    // A save that failed is tried again on a later pass, so its callbacks still run.
                    if (req != null) lock (m_toSaveRequests) m_toSaveRequests.Enqueue(req);
                }
            }
        }

        public int GetNumDownloadRemaining()
        {
            // Counts background items and queued requests, but not the one downloading or those
            // waiting to be saved or finalized. For example, 3 background, 2 queued and 1
            // downloading gives 5.
            return this.bgDownloadItems.Count + m_requestsList.Count;
        }

        public int GetSizeDownloadRemaining()
        {
            return sizeDownloading;
        }

        public bool IsDownloadingFileRemaining()
        {
            return GetNumDownloadRemaining() > 0;
        }

        public void EnableBackGroundDownload(bool bgDownloadEnabled)
        {
            this.bgDownloadEnabled = bgDownloadEnabled;
        }

        public void DownloadOnBackground(List<string> assetBundleNames)
        {
            // Names already in the request list are removed again so that none is counted or
            // issued twice; names in the processing dictionary stay in the set.
            this.bgDownloadItems.UnionWith(assetBundleNames);
            var enumerator = m_requestsList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                this.bgDownloadItems.Remove(enumerator.Current.assetBundleName);
            }
            this.RefreshDownloadSize();
        }

        public void Download(string assetBundleName, Action onDownload, bool backGroundItem)
        {
            // The same "/name" is passed to the URL function and appended to its result. A base B
            // and bundle a give the url B/a.
            string path = "/" + assetBundleName;
            string baseUrl = m_getAssetBundleURLFunc(path);
            if( string.IsNullOrEmpty( baseUrl ) )
            {
                DebugUtils.LogError("Can't find the base URL for : " + assetBundleName);
                // The callback still runs even though nothing was fetched, so a caller waiting on
                // it is released.
                if (onDownload != null)
                {
                    onDownload();
                }
                return;
            }

            // m_requestsDic/m_processingRequestsの両方を確認
            DownloadRequest     alreadyRequest = null;
            string  url = baseUrl + path;
            // Only queued and in-progress requests are checked. A url whose data waits in the save
            // or finished queue gets a second request.
            if( !m_requestsDic.TryGetValue( url, out alreadyRequest ) )
            {
                m_processingRequests.TryGetValue( url, out alreadyRequest );
            }

            if (alreadyRequest != null)
            {
                // Delegate combination appends onDownload, and a null onDownload adds nothing.
                alreadyRequest.callback += onDownload;
                // BG指定なしの場合はBGを解除する
                if (!backGroundItem)
                {
                    alreadyRequest.backGroundItem = false;
                }
                return;
            }

            DownloadRequest request = new DownloadRequest();
            request.assetBundleName = assetBundleName;
            request.url             = url;
            request.callback        = onDownload;
            request.backGroundItem  = backGroundItem;
            request.data            = null;

            AddRequest(request);

            this.RefreshDownloadSize();
        }
        public DialogBase CreateNotEnoughStorageDialog(GameObject go, SimpleButtonBase.buttonCallBack callback)
        {
            DialogOk.InitParam param = DialogOk.InitParam.Create(
                DialogBase.InitParam.defaultSize,
                SingletonMono<LocalizationProxy>.instance.GetKey("Download.NotEnoughStorage.Title"),
                SingletonMono<LocalizationProxy>.instance.GetKey("Download.NotEnoughStorage.Message").Replace(@"\n", "\n"),
                callback);
            return DialogOk.Create(go, param); 
        }

        private void RefreshDownloadSize()
        {
            this.sizeDownloading = 0;
            // 処理中のもの
            var enumerator = m_processingRequests.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // ダウンロード中のもののサイズを計算
                string assetBundleName = enumerator.Current.Value.assetBundleName;
                sizeDownloading += SingletonMono<AssetBundleLoader>.instance.GetAssetBundleSize(assetBundleName);
            }
            // まだ処理中ではないが予約しているもの
            {
                var enumerator2 = m_requestsList.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    string assetBundleName = enumerator2.Current.assetBundleName;
                    sizeDownloading += SingletonMono<AssetBundleLoader>.instance.GetAssetBundleSize(assetBundleName);
                }
            }

            // そもそも優先度が低いBG用のアイテム達も測定しておく
            // 対象（優先度がまだ上がっていないもの）が多い場合は、DLに必要なサイズが大きく表示される
            {
                var enumerator3 = this.bgDownloadItems.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    string assetBundleName = enumerator3.Current;
                    sizeDownloading += SingletonMono<AssetBundleLoader>.instance.GetAssetBundleSize(assetBundleName);
                }
            }
        }

        //****************************************
        private IEnumerator DownloadFile(DownloadRequest req)
        {
            m_processingRequests.Add( req.url, req );

            float timeOut = Time.time + TIMEOUT_SECOUNDS;
            using (WWW www = new WWW(req.url))
            {
                www.threadPriority = UnityEngine.ThreadPriority.Low;
                while( !www.isDone && Time.time < timeOut ) // isDone == false -> 処理継続中
                {
                    yield return null;
                }
                // Removed before the result is checked, so the slot frees on success, failure and
                // timeout alike.
                m_processingRequests.Remove( req.url );

                // On success sizeDownloading is not adjusted, and finalization happens later in
                // Update after the thread saves.
                if( www.isDone && www.error == null && www.bytes != null )
                {
                    req.data = www.bytes;
                    lock (m_toSaveRequests) m_toSaveRequests.Enqueue(req);
                }
                else
                {
                    if (www.isDone)
                    {
                        DebugUtils.Log("Download failed: " + req.assetBundleName);
                    }
                    else
                    {
                        DebugUtils.Log("Download timeout: " + req.assetBundleName);
                    }
                    // 復活
                    AddRequest(req, false);

                    // ユーザー限定アイテムの場合のみの通知
                    if (!req.backGroundItem || this.NotifyUserOnErrorForBackGroundItems)
                    {
                        ShowErrorDialog(false);
                    }
                }
            }
        }

        private void ShowErrorDialog(bool isNetworkDisabled)
        {
            if( m_state == State.WaitErrorDialog )
            {   // ダイアログ表示中は再度出さないように。
                // ダウンロードリトライ復帰と同時のダイアログ表示を防ぐ
                return;
            }
            // The flag picks the message key: true when Update found no network, false for a
            // failed or timed-out download.
            string key = isNetworkDisabled ? "Http.Error.Disabled.Message" : "Http.Error.Timeout.Message";
            DialogOk.InitParam param = DialogOk.InitParam.Create(
                DialogBase.InitParam.defaultSize,
                SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
                SingletonMono<LocalizationProxy>.instance.GetKey(key),
                this.OnClickDialogOk);
            var dialod = DialogOk.Create(m_owner.gameObject, param);
            dialod.ChangeParentResident();
            m_state = State.WaitErrorDialog;
        }
        void OnClickDialogOk(object param)
        {
            // Returning to Update resumes downloads, including any request put back at the front.
            DialogBase.CurrentClose();
            m_state = State.Update;
        }

        private void AddRequest(DownloadRequest req, bool last=true)
        {
            // The indexer overwrites an entry with the same url instead of throwing.
            m_requestsDic[req.url] = req;
            
            if( last )
            {
                m_requestsList.AddLast(req);
            }
            else
            {
                m_requestsList.AddFirst(req);
            }
        }

        private DownloadRequest DequeueRequest()
        {
            // Callers check that the list is not empty first; an empty list leaves First null and
            // this line throws.
            DownloadRequest ret = m_requestsList.First.Value;
            m_requestsList.RemoveFirst();
            m_requestsDic.Remove(ret.url);
            return ret;
        }
    }
}
