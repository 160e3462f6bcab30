/*
 * Prepares asset bundles. The first Update unmounts earlier mounts and starts mounting the home
 * bundles. Then the fixed match bundles, plus animation bundles derived from master data, are
 * checked on disk, and any missing ones are downloaded asynchronously. Each missing bundle's size
 * sits in downloadingItemSizes until its download callback removes it; Progress and RemainingSize
 * combine that remainder with PlayerItemTextureLoader. Once both downloads drain, the match
 * bundles are mounted, and the sequence finishes when the home mount has completed. Mounted match
 * bundles are kept in a static list, so a later instance can unmount them.
 */
using System.Collections.Generic;
using UnityEngine;
using Rest = FOX3api;
using Torravan;


public class PreloadSequence : SequenceBase
{
  enum Step
  {
    MountForHome,
    Download,
    WaitDownload,
    MountForJuegoScene,
    Wait,
    Finish,
  }

  private Step step = Step.Download;

  // 事前にマウントしておく Bundle 名（ホームにあとから進んでも必要になるため）
  // （JUEGO 開始時にアンマウントしておいて、ホームに戻るたびにマウントする）
  private static List<string> mountBundlesForHome = new List<string>()
  {
     "init/sound/se.unity3d",
  };

  // ゲーム開始時にマウントしておく Bundle 名（ストーリー以外で必要なもの）
  private static string[] mountBundlesForJuegoScenes = {
    "init/matchbundles/players/prefabs.unity3d",

    // やる前からほぼ必ず使うやつ
    "init/matchbundles/players/models/hair.unity3d",
    "init/matchbundles/players/models/body.unity3d",
    "init/matchbundles/players/textures/shoe.unity3d",
    "init/matchbundles/players/textures/glove.unity3d",
    "init/matchbundles/players/textures/normalmap/head.unity3d",
    "init/matchbundles/players/textures/normalmap/all.unity3d",
    "init/matchbundles/players/textures/hair.unity3d",
    "init/matchbundles/players/textures/body.unity3d",
    "init/matchbundles/players/materials.unity3d",

    // 今のところ必須扱い
    "init/matchbundles/balls.unity3d",

    // ゴール
    "init/matchbundles/goals.unity3d",

    // Match関連
    "init/matchbundles/match.unity3d",
    "init/matchbundles/matchsummary.unity3d",

    "init/matchbundles/stadiums/animatedmodels/adboard.unity3d",
    "init/matchbundles/stadiums/controllers/adboard.unity3d",
    "init/matchbundles/stadiums/models/common_model.unity3d",
    "init/matchbundles/stadiums/models/common_model/challenge_accesory.unity3d",
    "init/matchbundles/stadiums/models/common_model/spectators.unity3d",
    "init/matchbundles/stadiums/models/sky.unity3d",
  };

  /// <summary>
  /// Builds one animation bundle name per initial scene id, plus one per positive failSceneId, then
  /// a fixed extra entry. For example, id 5 with failSceneId 7 adds 5.unity3d and 7.unity3d.
  /// Without a ConfigScenarioFlow the list is empty, fixed entry included.
  /// </summary>
  private List<string> GetBundleNamesForJuegoScenesByMD()
  {
    List<string> activePlayers = new List<string>();

    ServerMasterDatabase database = ServerMasterData.GetDatabase();
    Rest.ConfigScenarioFlow configScenarioFlow = database.ConfigScenarioFlow;

    if (configScenarioFlow == null)
    {
      return activePlayers;
    }

    List<Rest.ConfigInitialScene> infos = configScenarioFlow.configInitialScene;
    for(int i=0; i < infos.Count; i++)
    {
      Rest.ConfigBasicScene bs = infos[i];
      activePlayers.Add ("init/matchbundles/juegoanimations/" + bs.id + ".unity3d");
      if (bs.failSceneId > 0)
      {
        activePlayers.Add ("init/matchbundles/juegoanimations/" + bs.failSceneId + ".unity3d");
      }
    }

    activePlayers.Add ("init/matchbundles/juegoanimations/103000000.unity3d");	// breakinintro

    return activePlayers;
  }

  // 対象Bundle名（ストーリー以外でJUEGO Scene導入時にマウントしたもの）
  private static List<string> mountedAssetBundlesForJuegoScenes = null;

  // JUEGO Scene 用の Bundle のマウントが終わったかどうか
  public static bool IsMountFinishedForJuegoScenes
  {
    // Becomes true only in the MountForJuegoScene callback and false again in UnmountAll.
    get { return mountedAssetBundlesForJuegoScenes != null; }
  }

  // DL 処理中の Bundle 名（ブロックの途中で変化したとき用にリストで持っておく）
  private List<string> processingAssetBundles = null;
  // ホーム用 Bundle のマウントが終わったかどうか
  private bool mountFinishedForHome = false;
  // DL サイズ（進捗率の計算に使用）
  private int totalDownloadSize = 0;
  private Dictionary<string, int> downloadingItemSizes = new Dictionary<string, int>();

  public PreloadSequence(GameObject gameObject) : base(gameObject, 1)
  {
    // Overrides the field initializer so the first Update runs MountForHome, not Download.
    step = Step.MountForHome;
  }

  public float Progress
  {
    get
    {
      // Fraction done, from the bytes still pending: a total of 1000 with 250 left gives 0.75.
      float progress = 1f - ((float)SingletonMono<PlayerItemTextureLoader>.instance.DownloadingSize + (float)downloadingSize) / (float)totalDownloadSize;
      return progress;
    }
  }

  public int RemainingSize
  {
    get
    {
      return SingletonMono<PlayerItemTextureLoader>.instance.DownloadingSize + downloadingSize;	
    }
  }
  
  public override void Update()
  {
    switch (step)
    {
      case Step.MountForHome:
      {
        UnmountAll();
        MountForHome();
        step = Step.Download;
        break;
      }
      
      case Step.Download:
      {
        message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.Prepare");
        
        step = Step.WaitDownload;
        // The fixed array is copied so the MD-derived names can be appended without touching the
        // static array.
        processingAssetBundles = new List<string>(mountBundlesForJuegoScenes);
        processingAssetBundles.AddRange(GetBundleNamesForJuegoScenesByMD());

        for (int i=0; i<processingAssetBundles.Count; i++) {
          // Only bundles missing on disk count toward downloadingSize. The total also takes in the
          // texture loader's pending bytes at this moment.
          if(BundleResource.AssetBundleFileExists(processingAssetBundles[i]) == false){

            string name = processingAssetBundles[i];

            int size = SingletonMono<AssetBundleLoader>.instance.GetAssetBundleSize(name);
            downloadingItemSizes[name] = size;
            downloadingSize += size;
          }
        }
        totalDownloadSize = downloadingSize + SingletonMono<PlayerItemTextureLoader>.instance.DownloadingSize;

        // Iterating a copy of the keys means a callback that removes an entry, even one that runs
        // during the loop, cannot break the enumeration. ContainsKey makes a repeated callback for
        // a name subtract nothing.
        foreach(string name in new List<string>(downloadingItemSizes.Keys))
        {
          BundleResource.EnsureAssetBundleExistsAsync(name,
            delegate {
              if(downloadingItemSizes.ContainsKey(name)){
                int size = downloadingItemSizes[name];
                downloadingItemSizes.Remove(name);
                downloadingSize -= size;
              }
            }
          );
        }

        break;
      }

      case Step.WaitDownload:
      {
        // Both the texture loader and this class's own downloads must drain before mounting.
        if (SingletonMono<PlayerItemTextureLoader>.instance.DownloadingCount == 0){
          if(downloadingItemSizes.Count == 0){
            step = Step.MountForJuegoScene;
          }
        }
        break;
      }

      case Step.MountForJuegoScene:
      {
        MountForJuegoScene();
        step = Step.Wait;
        break;
      }

      case Step.Wait: {
        // Finish waits only for the home mount; the match mount reports through
        // IsMountFinishedForJuegoScenes.
        if(mountFinishedForHome){
          step = Step.Finish;
        }
        break;
      }

      case Step.Finish: {
        isReady = true;
        isFinish = true;
        isSuccess = true;
        break;
      }
    }
  }

  private void MountForJuegoScene()
  {
    BundleResource.MountAssetBundles(processingAssetBundles, delegate {
      // マウントが完了したらディレクトリ名を持っておく
      mountedAssetBundlesForJuegoScenes = processingAssetBundles;
    });
  }

  private void MountForHome()
  {
    BundleResource.MountAssetBundles(mountBundlesForHome, delegate {
      // マウントが完了したらフラグを立てる
      mountFinishedForHome = true;
    });
  }

  private void UnmountAll()
  {
    // Home bundles are unmounted unconditionally. Match bundles are unmounted only if a previous
    // mount completed, after which the static list is cleared.
    BundleResource.UnmountAssetBundles(mountBundlesForHome);
    if(mountedAssetBundlesForJuegoScenes != null)
    {
      BundleResource.UnmountAssetBundles(mountedAssetBundlesForJuegoScenes);
      mountedAssetBundlesForJuegoScenes = null;
    }
    mountFinishedForHome = false;
  }
}
