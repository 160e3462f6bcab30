/*
 * Runs the match scene through the SceneTop hooks. InitScene starts a coroutine that downloads
 * scenes for the start-match scenarios, initialises the prefab, UI and transition managers, and
 * creates MatchManager, setting isInit only when the scene managers report ready. After that, each
 * update forwards to MatchManager until it finishes, and FinishScene removes the debug pages and
 * moves to the match result scene.
 */
using UnityEngine;
using System.IO;
using System.Collections;

using FOX3api;

using Torravan;

using NorroLin;

public class SceneNorroLin : SceneTop<SceneNorroLin>
{
    public DebugPlayListMenu debugPlayListMenu;
    public DebugQualityMenu debugQualityMenu;

    private bool isInit = false;

    private Step step = Step.Init;
    private enum Step {
        Init,   // 初期化ステップ
        Update, // 動的更新
        End,    // 終了
    }
    public override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Replaces MatchProxy's start-match data with JSON read from the cache directory; if the file
    /// is missing, the StreamReader constructor throws.
    /// </summary>
    private void Overwrite()
    {
        const string fileName = "startmatch.json";
        using (StreamReader r = new StreamReader(FileUtils.CacheDir + fileName)) {
            string str = r.ReadToEnd();
            StartMatchOutDto smo = JsonParser.Deserialize<StartMatchOutDto>(str);
            r.Close();
            MatchProxy.instance.StartMatchOutDto = smo;
        }
    }

    /// <summary>
    /// Each stage waits on the previous one through yield, so isInit becomes true only after
    /// JuegoSceneManager.isInit and MatchSceneManager.isFirstPlay are both set.
    /// </summary>
    private IEnumerator InitSceneCoroutine()
    {
        var smod = MatchProxy.instance.StartMatchOutDto.scenarios;
        JuegoSceneDownloader downloader = new JuegoSceneDownloader();
        yield return StartCoroutine(downloader.DownloadNeedScene(smod));
        
        var spawnPool = GetComponent<PathologicalGames.SpawnPool>();


        var prefabManager = gameObject.GetComponent<PrefabManager>();
        prefabManager.Init();
        TurnSummary.Create(gameObject, gameObject, null);

        yield return null;

        var matchUIManager = GetComponent<MatchUIManager>();
        matchUIManager.Init();
        // Polls once per frame; if IsInit never turns true, initialisation never finishes.
        while (!matchUIManager.IsInit)
        {
            yield return null;
        }

        var transitionParent = transform.FindChild("Transition");
        var matchTransitionManager = gameObject.GetComponent<MatchTransitionManager>();
        matchTransitionManager.Init(transitionParent, spawnPool);

        yield return null;
        MatchManager.Create(gameObject);
        while(!JuegoSceneManager.instance.isInit){
            yield return null;
        }
        
        while(!MatchSceneManager.instance.isFirstPlay){
            yield return null;
        }
        isInit = true;
    }
    protected override void InitScene()
    {
        PlayerModeCacheManager.instance.StopAllCreateModel();
        // Set false here and back to true in FinishScene.
        CommonUtils.LockFrameRate(false);
        TransitionManager.instance.PlayLoadingAnimation();
        StartCoroutine(InitSceneCoroutine());
    }

    protected override bool IsFinishInitScene()
    {
        return this.isInit;
    }

    protected override bool UpdateScene()
    {
        switch (this.step){
            case Step.Init:
            
            break;
            case Step.Update:
            break;
            case Step.End:

            break;
        }

        MatchManager.instance.UpdateScene();
        
        // The scene keeps updating until MatchManager reports isFinish.
        return MatchManager.instance.isFinish;
    }

    protected override void FinishScene()
    {
        // Unity's boolean test skips menus that are unassigned or already destroyed.
        if (debugPlayListMenu)
        {
            DebugScrollMenu.instance.DelPage(debugPlayListMenu.gameObject);
        }
        if (debugQualityMenu)
        {
            DebugScrollMenu.instance.DelPage(debugQualityMenu.gameObject);
        }
        
        nextSceneName = SceneManager.SceneName.MatchResult;
        CommonUtils.LockFrameRate(true);
        SceneManager.instance.ChangeScene(nextSceneName, true);
    }
}
