/*
 * Builds the game's resident systems on one GameObject when Create is called, initialising each
 * one in a fixed sequence inside Init. Along the way it creates one pair of disabled UI cameras
 * per PlayerItemFlatTexturesType, wraps each pair in a PlayerItemFlatTextures and keeps them for
 * lookup by type. OnDestroy destroys every pair.
 */
using UnityEngine;
using System;
using Torravan;
using FOX3api;

public class Resident : SingletonMono<Resident> {

  /// <summary>
  /// プレイヤーアイテム撮影用のテクスチャの種類
  /// </summary>
  public enum PlayerItemFlatTexturesType : int
  {
    TEAM_DECK = 0,
    /// <summary>
    /// MAX counts the types and sizes the texture array.
    /// </summary>
    MAX
  }

  /// <summary>
  /// Base position for the capture cameras. Each further type moves WIDTH along x, and a type's
  /// background camera sits HEIGHT above its item camera.
  /// </summary>
  private const float PLAYER_ITEM_FLAT_TEXTURES_START_X = -900000;

  private const float PLAYER_ITEM_FLAT_TEXTURES_START_Y = -900000;

  private const float PLAYER_ITEM_FLAT_TEXTURES_WIDTH = 10000;

  private const float PLAYER_ITEM_FLAT_TEXTURES_HEIGHT = 10000;

  private const int NUM_PLAYER_ITEM_FLAT_TEXTURES = (int)PlayerItemFlatTexturesType.MAX;

  private PlayerItemFlatTextures[] m_playerItemFlatTextures;

  //---------------------------------------------------------

  static public Resident Create(GameObject go) {
    Resident r = go.AddComponent<Resident>();
    r.Init();
    return r;
  }

  private void Init() {

    // DBロード
    MasterData.Init();

    // iOS Mulit Touch対策
    Input.multiTouchEnabled = false;

    // プレイヤーアイテム用のテクスチャ
    PlayerItemTextureLoader.Create(base.gameObject);

    // プレイヤーアイテム表示に使うキャプチャ用テクスチャの準備
    this.m_playerItemFlatTextures = new PlayerItemFlatTextures[NUM_PLAYER_ITEM_FLAT_TEXTURES];
    // With TEAM_DECK at index 0, the item camera sits at (-900000, -900000) and the background
    // camera at (-900000, -890000).
    for (int i = 0; i < NUM_PLAYER_ITEM_FLAT_TEXTURES; ++i) {
      string name = ((PlayerItemFlatTexturesType)i).ToString();
      float posX  = PLAYER_ITEM_FLAT_TEXTURES_START_X + i * PLAYER_ITEM_FLAT_TEXTURES_WIDTH;
      float posY  = PLAYER_ITEM_FLAT_TEXTURES_START_Y;

      Camera itemCamera = InstantiateUICamera(
        "ResidentPlayerItemCamera " + name, new Vector3(posX, posY, 0));
      posY += PLAYER_ITEM_FLAT_TEXTURES_HEIGHT;

      Camera bgCamera = InstantiateUICamera(
        "ResidentPlayerItemBGCamera" + name, new Vector3(posX, posY, 0));

      PlayerItemFlatTextures playerItemFlatTextures = 
        new PlayerItemFlatTextures( itemCamera, bgCamera );

      // 名前を指定して初期化　派生クラスとかで名前を差し替えられればそっちに該当する
      playerItemFlatTextures.Init( name );

      this.m_playerItemFlatTextures[i] = playerItemFlatTextures;
    }


    // NGUIDialog
    NGUIDialogManager.Create(base.gameObject);

    // Load Animateion
    LoadingAnimation.Create(base.gameObject);

    // CommMark
    CommMarkPanel.Create(base.gameObject);
    CommMarkPanel.instance.SetDisp(false);

    // TouchEffect
    TouchEffect.Create(base.gameObject);

    // RadarChartManager
    RadarChartManager.Create(base.gameObject);

    GameObject proxyParentGO = new GameObject("Proxy");
    proxyParentGO.transform.SetParent(this.transform);

    // Proxy
    MainProxy.Create(proxyParentGO);

    // TutorialHelp
    TutorialHelper.Create(base.gameObject);

    // Append↓ 
    NGUIUtil.Create();

    //MatchWork
    NorroLin.MatchWork.Create(base.gameObject);

    Menu.MenuBG.Create(base.gameObject);
    Menu.MenuCollisionMask.Create(base.gameObject);

    // ServerMaster
    ServerMasterData.Init();

    ImagePool.Create(base.gameObject);


    NorroLin.MatchResident.Create(base.gameObject);

    // PrefabをInstantiateして常駐させる
    GameObject obj = BundleResource.Load<GameObject>("Prefabs/MainPool.prefab");
    UnityEngine.Object.Instantiate(obj);

    // PrefabをInstantiateして常駐させる
    obj = BundleResource.Load<GameObject>("Prefabs/MainUIPool.prefab");
    UnityEngine.Object.Instantiate(obj);

    // Thread使用のため
    ThreadManager.Create(this.gameObject);

    // JSONレスポンスDebug表示用
    JsonParser.LogFunc = ThreadManager.Log;
    JsonParser.LogWarningFunc = ThreadManager.LogWarning;
    JsonParser.LogErrorFunc = ThreadManager.LogError;

    // プレイヤーモードのキャッシュ
    NorroLin.PlayerModeCacheManager.Create(base.gameObject);

    // プレイヤーアイテム表示の管理
    PlayerItemManager.Create(this.gameObject);

    NimbleInformationProxy.Create(base.gameObject);
  }

  public PlayerItemFlatTextures GetPlayerItemFlatTextures( PlayerItemFlatTexturesType texturesType ) {
    // Indexes the array by enum value, so MAX itself is out of range.
    return this.m_playerItemFlatTextures[(int)texturesType];
  }

  void Update() {
    CommonUtils.PlaySEIfPressedNothingExists();
  }

  private void OnDestroy() {
    for (int i = 0; i < NUM_PLAYER_ITEM_FLAT_TEXTURES; ++i) {
      this.m_playerItemFlatTextures[i].Destroy();
    }
  }
    
    // NGUIのカメラを生成する
  private Camera InstantiateUICamera( string objName, Vector3 pos )
  {
     // UIManager's singleton and its uiRoot must exist before Resident.Init runs.
     Transform parent = SingletonMono<UIManager>.instance.uiRoot.transform;

      // 新規のNGUICameraを、UIRoot以下に配置
     GameObject newRender = BundleResource.Load<GameObject>("Prefabs/NGUICamera.prefab");
     GameObject newObj = GameObject.Instantiate(newRender, pos, Quaternion.identity) as GameObject;
     newObj.name = objName;
     // With worldPositionStays set to false, pos becomes the local position under uiRoot.
     newObj.transform.SetParent(parent, false);
     Camera render = newObj.GetComponent<Camera>();
      // A disabled camera draws only when it is rendered explicitly.
      render.enabled = false;
      return render;
    }
}
