/*
 * Drives a scene through a fixed per-frame sequence. It waits for the transition and the scene
 * change, initialises and fades in, runs the scene until it asks to leave, fades out, then
 * finishes. Subclasses plug in through the protected virtual hooks, which Update calls in that
 * order; the private step advances only when the TransitionManager status allows it. Scene music
 * starts when the scene becomes active and fades on exit, by comparing the BGM labels mapped from
 * the previous, current and next scene names. JumpScene only records the destination and raises
 * isFinish; the scene is left when an UpdateScene override returns true.
 */
using UnityEngine;

namespace Torravan {
    /// <summary>
    /// Inherits singleton registration from SingletonMono.Awake, so at most one instance per
    /// concrete T is expected.
    /// </summary>
    public class SceneTop<T> : SingletonMono<T> where T : Component {

        /// <summary>
        /// States are visited strictly in declaration order by Update. End is terminal, and only
        /// Restart moves the step backwards, to FadeIn.
        /// </summary>
        private enum Step
        {
            Init,

            FadeIn,

            UpdateScene,

            FadeOut,

            Finish,

            End,
        }
		/// <summary>
		/// Starts at Init, the first enum value, so a newly created scene waits for the transition
		/// before any hook runs.
		/// </summary>
		private Step step;

		/// <summary>
		/// Raised by JumpScene and cleared by Restart; this class never reads it, so acting on it
		/// is left to subclasses.
		/// </summary>
		protected bool isFinish;

		/// <summary>
		/// Read by StopSceneBGM to look up the next scene's BGM label, so JumpScene must set it
		/// before the scene leaves UpdateScene.
		/// </summary>
		protected SceneManager.SceneName nextSceneName;

		/// <summary>
		/// Seconds passed to SoundManager.FadeOutBgm; a track at volume 1.0 then loses about 3.33
		/// volume per second.
		/// </summary>
		const float FADE_OUT_SCENE_TIME = 0.3f;

		/// <summary>
		/// シーンの終わる時のBGMを強制で止める
		/// </summary>
		protected bool isBGMForceFadeOut;
		
		/// <summary>
		/// When true, PlaySceneBGM returns after its label lookups without starting or checking any
		/// music.
		/// </summary>
		protected bool isBGMNotStart;

		public SceneTop()
		{
		}
		
		/// <summary>
		/// Overrides must call base.Awake or the static instance is never registered.
		/// </summary>
		public override void Awake() {
			base.Awake();
		}
		
		public virtual void Start() {
		}

        /// <summary>
        /// Called once in the Finish step; EndTransitionTime stops the timer when a fade-in
        /// completes. Both calls do nothing when no MetricsManager instance exists.
        /// </summary>
        private void StartTransitionTime()
        {
			//シーン開始後、FadeOut後のFinishまで
            if(global::MetricsManager.instance != null)
                global::MetricsManager.instance.StartTransitionTime();
        }

        public void EndTransitionTime()
        {
            if(global::MetricsManager.instance != null)
                global::MetricsManager.instance.EndTransitionTime();
        }
		
		/// <summary>
		/// Every case brackets its work with BeginSample/EndSample so profiler samples stay
		/// balanced. Each frame runs at most one step, so a state change takes effect on the next
		/// frame.
		/// </summary>
		public virtual void Update() {

			switch(step) {
				case Step.Init:
                    global::ProfilerUtility.BeginSample("SceneTop::Update() Init");
					// Both the transition status (loop or finished) and the scene manager's change
					// flag must be ready before initialisation starts.
					if(SingletonMono<TransitionManager>.instance.GetTransitionStatus() == TransitionBase.Status.TransitionLoop || 
						SingletonMono<TransitionManager>.instance.GetTransitionStatus() == TransitionBase.Status.TransitionFinish) {

                        if(SingletonMono<SceneManager>.instance.IsFinishChangeScene())
                        {
                            // Lighting is reset before InitScene so the hook can override the
                            // default. The first FadeInScene call and the BGM start happen in the
                            // same frame as InitScene.
                            global::EnvironmentLighting.SetDefaultLighting();
                            InitScene();
                            
                            FadeInScene();
                            
                            PlaySceneBGM();
                            step = Step.FadeIn;
                        }
					}
                    global::ProfilerUtility.EndSample();
					break;
				case Step.FadeIn:
                    global::ProfilerUtility.BeginSample("SceneTop::Update() FadeIn");
                    // FadeInScene is called on every FadeIn frame, on top of the call made in
                    // Init, so overrides must tolerate repeated calls.
                    FadeInScene();
                    // FinishInitScene is signalled on every frame for as long as IsFinishInitScene
                    // is true, not just once.
                    if(IsFinishInitScene())
                        SingletonMono<TransitionManager>.instance.FinishInitScene();

                    // Leaves FadeIn only when both the scene's own init and the transition are
                    // finished; the metrics timer stops before FinishedFadeInScene runs.
                    if(IsFinishInitScene() && SingletonMono<TransitionManager>.instance.GetTransitionStatus() == TransitionBase.Status.TransitionFinish) {
                        EndTransitionTime();
						FinishedFadeInScene();
						step = Step.UpdateScene;
					}
                    global::ProfilerUtility.EndSample();
					break;
				case Step.UpdateScene:
                    global::ProfilerUtility.BeginSample("SceneTop::Update() UpdateScene");
					// A true result starts the outgoing transition, the fade hook and the BGM
					// fade-out all in the same frame.
					if(UpdateScene()) {
						SingletonMono<TransitionManager>.instance.StartTransition();
						FadeOutScene();
						StopSceneBGM();
						step = Step.FadeOut;
					}
                    global::ProfilerUtility.EndSample();
					break;
				case Step.FadeOut:
                    global::ProfilerUtility.BeginSample("SceneTop::Update() FadeOut");
					FadeOutScene();
					// FadeOutScene keeps running every frame until the new transition reaches its
					// loop state.
					if(SingletonMono<TransitionManager>.instance.GetTransitionStatus() == TransitionBase.Status.TransitionLoop) {
						step = Step.Finish;
					}
                    global::ProfilerUtility.EndSample();
					break;
				case Step.Finish:
                    {
                        global::ProfilerUtility.BeginSample("SceneTop::Update() Finish");
                        // Finish runs once: it starts the metrics timer, calls FinishScene, then
                        // parks the scene in End, where Update does nothing.
                        StartTransitionTime();
                        FinishScene();
                        step = Step.End;
                        global::ProfilerUtility.EndSample();
                        break;
                    }
				case Step.End:
					break;
			}
		}

		/// <summary>
		/// 巻戻すメソッドは必要に応じて実装してください。
		/// </summary>
		public virtual void Restart() {
			// Returns to FadeIn rather than Init, so InitScene, the lighting reset and
			// PlaySceneBGM are not run again.
			isFinish = false;
			
			step = Step.FadeIn;
		}

		protected virtual void InitScene() {
		}
		/// <summary>
		/// Defaulting to true lets scenes without asynchronous setup leave FadeIn as soon as the
		/// transition finishes.
		/// </summary>
		protected virtual bool IsFinishInitScene() {
			return true;
		}
		protected virtual void FadeInScene() {
		}
		
		protected virtual void FinishedFadeInScene() {
		}

		protected virtual bool UpdateScene() {
			// Defaulting to false keeps a scene in UpdateScene indefinitely unless an override
			// returns true.
			return false;
		}

		protected virtual void FadeOutScene() {
		}

		protected virtual void FinishScene() {
		}

        //シーン終了時なのでシーン名が元になる
        public void StopSceneBGM()
        {
            // The implicit bool conversion of a Unity object treats a destroyed component as
            // missing too.
            if(!SingletonMono<SceneManager>.instance)
                return;

            if(!SingletonMono<SoundProxy>.instance)
                return;

            // Compares the BGM label of the current scene with that of nextSceneName.
            global::SoundLabel.BGMLabel labelBgmBefore = SingletonMono<SoundProxy>.instance.GetSceneNameToBGMLabel(SingletonMono<SceneManager>.instance.GetNowSceneName());
            global::SoundLabel.BGMLabel labelBgmNext = SingletonMono<SoundProxy>.instance.GetSceneNameToBGMLabel(nextSceneName);
            
            //BGMの強制的に止める場合
            if(isBGMForceFadeOut) {
                SingletonMono<SoundManager>.instance.FadeOutBgm(FADE_OUT_SCENE_TIME);
                
            } else {
                
                //BGMが変わらない場合は、FadeOut必要ないのでreturn
                if(labelBgmBefore == labelBgmNext)
                    return;
                
                //次のBGMが無い場合
                if(labelBgmNext == global::SoundLabel.BGMLabel.BGM_NONE)
                    return;
               
                //元のBGMが無い場合
                if(labelBgmBefore == global::SoundLabel.BGMLabel.BGM_NONE) {
                    // When the current scene has no label of its own, the playing track is kept
                    // only if it is already the next scene's clip; anything else fades.
                    string bgmClip = global::SoundLabel.GetBgmClipName(labelBgmNext);
                    if(SingletonMono<SoundManager>.instance.IsBgmPlaying(bgmClip)) {
                        return;
                    } else {
                        SingletonMono<SoundManager>.instance.FadeOutBgm(FADE_OUT_SCENE_TIME);
                    }
                } else {
                    // Two different real labels: the current track fades.
                    SingletonMono<SoundManager>.instance.FadeOutBgm(FADE_OUT_SCENE_TIME);
                }
            }
        }
        
        //シーンが始まる時になるので、前シーン名が元になる
        public void PlaySceneBGM()
        {
            if(!SingletonMono<SceneManager>.instance)
                return;

            if(!SingletonMono<SoundProxy>.instance)
                return;

			// Unlike StopSceneBGM, this compares the previous scene's label with the current
			// one's.
			global::SoundLabel.BGMLabel labelBgmBefore = SingletonMono<SoundProxy>.instance.GetSceneNameToBGMLabel(SingletonMono<SceneManager>.instance.GetPrevSceneName());
			global::SoundLabel.BGMLabel labelBgmNow = SingletonMono<SoundProxy>.instance.GetSceneNameToBGMLabel(SingletonMono<SceneManager>.instance.GetNowSceneName());

            if(isBGMNotStart)
            {
                return;
            }
			
			// When the current label's clip is not registered as playing, it starts unless the
			// label is BGM_NONE.
			bool isPlaying = SingletonMono<SoundManager>.instance.IsBgmPlaying(labelBgmNow);
			
			if(!isPlaying) {
				if(labelBgmNow != global::SoundLabel.BGMLabel.BGM_NONE)
					SingletonMono<SoundManager>.instance.PlayBgm(labelBgmNow);
			} else {
			
		    	//BGMが変わらない場合はreturn
		    	if(labelBgmBefore == labelBgmNow)
		            return;
		                
		        //今のBGMが無い場合
		        if(labelBgmNow == global::SoundLabel.BGMLabel.BGM_NONE)
		            return;
				
				// Reaching here means the current label's clip is already playing, so the default
				// non-overlay PlayBgm logs and returns without restarting it.
				SingletonMono<SoundManager>.instance.PlayBgm(labelBgmNow);
			}
        }

		/// <summary>
		/// Only records the request; no transition or fade starts here.
		/// </summary>
		public void JumpScene(SceneManager.SceneName sceneName) {
            isFinish = true;
            nextSceneName = sceneName;
		}

	}

}
