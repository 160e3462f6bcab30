/*
 * Plays sound effects and background music from clips it loads on first use and caches by clip
 * name. Each sound gets its own object under a shared Sound root, named se2d, se3d or bgm; the
 * stop and query methods find sounds by that name or through the playingBgm map. A fade sets a
 * per-second volume drop that Update applies every frame, and all BGM stops when a source reaches
 * zero. After that, the track queued by ChangeBgm starts. An external factor mutes BGM while the
 * OS reports other music playing.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Torravan
{
    /// <summary>
    /// Registered by SingletonMono.Awake. Only Create also runs Init, so a component added another
    /// way has no AudioListener child and no OS-music check.
    /// </summary>
    public class SoundManager : SingletonMono<SoundManager>
    {
        /// <summary>
        /// Root for every sound object, created lazily by the first CreateSoundObject. While it is
        /// null, the stop methods and GetBgmAudioSource return early.
        /// </summary>
        private GameObject soundObj;
        private AudioListener audioListener;

        /// <summary>
        /// BGM volume lost per second during a fade; zero means no fade is running. PlayBgm resets
        /// it, which cancels any fade in progress.
        /// </summary>
        private float delta_volume = 0f;

        // SE・BGMリソース格納場所
        private readonly string resourceSeRoot = "Bundle/Sound/SE/";
        /// <summary>
        /// Plain paths are loaded with the bare clip name, with no extension appended.
        /// </summary>
        private readonly string resourceBgmRoot = "Bundle/Sound/BGM/";

        // BundleSE・BGMリソース格納場所
        private readonly string bundleResourceSeRoot = "Init/Sound/SE/";
        /// <summary>
        /// Bundle paths are tried first, with "." plus each listed extension appended to the clip
        /// name.
        /// </summary>
        private readonly string bundleResourceBgmRoot = "Init/Sound/BGM/";

        // SE・BGM AudioClip取得用辞書
        private Dictionary<string, AudioClip> seAudioClips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Both caches are keyed by clip name without extension; the BGM cache also holds the
        /// "_intr" intro entries.
        /// </summary>
        private Dictionary<string, AudioClip> bgmAudioClips = new Dictionary<string, AudioClip>();

        // BGM音量(外部設定）
        private float bgmVolumeExternal = 1.0f;

        // BGMの読み込み対象の拡張子 from Pro3
        private readonly string[] bgmClipExt = new string[] { "ogg" };
        /// <summary>
        /// Each loader tries every listed extension in order, then falls back to the plain path.
        /// </summary>
        private readonly string[] seClipExt = new string[] { "mp3" };




        // Pro3コピーここから
        private class PlayingBgm
        {
            /// <summary>
            /// Overlay entries survive StopMainBgm; only StopBgm removes them.
            /// </summary>
            public bool isOverlay;
            public GameObject soundObject;
        }

        /// <summary>
        /// Keyed by clip name, one entry per playing track; IsBgmPlaying checks presence in this
        /// map, not actual audio output.
        /// </summary>
        private Dictionary<string, PlayingBgm> playingBgm = new Dictionary<string, PlayingBgm>();
        /// <summary>
        /// ChangeBgm clears this before enqueueing, so it holds at most one pending label.
        /// </summary>
        private Queue<global::SoundLabel.BGMLabel> bgm_queue = new Queue<global::SoundLabel.BGMLabel>();

        // Pro3コピーここまで

        public static SoundManager Create(GameObject go)
        {
            SoundManager s = go.AddComponent<SoundManager>();
            s.Init();
            return s;
        }

        /// <summary>
        /// The listener is parented to this manager's object; the sound root created later is not.
        /// </summary>
        private void Init()
        {
            // SE、BGM再生用オブジェクトの作成
            GameObject ao = new GameObject("AudioListener");
            ao.transform.SetParent(gameObject.transform);
            audioListener = ao.AddComponent<AudioListener>();

            CheckOSBackgroundMusic();
        }

        private void UnloadBGMAudioClip()
        {
            // Only drops cache references; the next PlayBgm or GetBgmClip loads the clips again.
            bgmAudioClips.Clear();
        }

        /// <summary>
        /// 指定のクリップを読み込む
        /// </summary>
        /// <param name="pathPrefix">読み込みを行うパスの接頭辞</param>
        /// <param name="clipName">読み込みを行うクリップ名</param>
        /// <returns>AudioClip</returns>
        private AudioClip LoadAudioClip(string pathPrefix, string clipName)
        {
            AudioClip ac;
            // The clip is renamed to the name passed in, which includes the extension on the
            // bundle path, e.g. "title.ogg".
            if (!BundleResource.TryLoad(pathPrefix + clipName, out ac)) return null;
            ac.name = clipName;
            return ac;
        }

        /// <summary>
        /// SEの読み込みを行う
        /// </summary>
        /// <param name="clipName"></param>
        /// <returns></returns>
        private bool PreloadSEAudioClip(string clipName)
        {
            AudioClip audioClip;

            // BundleSEフォルダからの読み込みを行う
            for (int idx = 0; idx < seClipExt.Length; idx++)
            {
                string ext = seClipExt[idx];
                // The first extension that loads wins, and it is cached under the name without
                // extension.
                audioClip = LoadAudioClip(this.bundleResourceSeRoot, clipName + "." + ext);
                if (audioClip)
                {
                    AddAudioClipDictionary(seAudioClips, clipName, audioClip);
                    return true;
                }
            }

            // 通常のSEフォルダからの読み込みを行う
            audioClip = LoadAudioClip(this.resourceSeRoot, clipName);
            if (audioClip)
            {
                AddAudioClipDictionary(seAudioClips, clipName, audioClip);
                return true;
            }

            // False tells the callers to skip playback.
            DebugUtils.LogWarning("no clip:" + clipName);
            return false;
        }

        /// <summary>
        /// Overwriting lets a reload replace a cached null entry, which the play methods treat as
        /// not loaded.
        /// </summary>
        private void AddAudioClipDictionary(Dictionary<string, AudioClip> dict, string key, AudioClip ac)
        {
            if (dict.ContainsKey(key))
            {
                dict[key] = ac;
            }
            else
            {
                dict.Add(key, ac);
            }
        }

        /// <summary>
        /// BGMの読み込みを行う
        /// </summary>
        /// <param name="clipName"></param>
        /// <returns></returns>
        private bool PreloadBgmAudioClip(string clipName)
        {
            AudioClip audioClip;

            // BundleBGMフォルダの中からの読み込みを行う
            for (int idx = 0; idx < bgmClipExt.Length; idx++)
            {
                string ext = bgmClipExt[idx];
                audioClip = LoadAudioClip(this.bundleResourceBgmRoot, clipName + "." + ext);
                if (audioClip)
                {
                    AddAudioClipDictionary(bgmAudioClips, clipName, audioClip);
                    return true;
                }
            }

            // 通常のBGMフォルダの中からの読み込みを行う
            audioClip = LoadAudioClip(this.resourceBgmRoot, clipName);
            if (audioClip)
            {
                AddAudioClipDictionary(bgmAudioClips, clipName, audioClip);
                return true;
            }

            DebugUtils.LogWarning("no clip:" + clipName);
            return false;
        }


        /// <summary>
        /// The fade runs before the queue check, so a fade that reaches zero and stops BGM this
        /// frame lets the queued track start in the same frame.
        /// </summary>
        private void Update()
        {
            UpdateFadeOut();
            UpdateBgmQueue();
        }


        /// <summary>
        /// 2D音、3D音生成用オブジェクトの生成
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private GameObject CreateSoundObject(string name)
        {
            if (soundObj == null)
            {
                soundObj = new GameObject("Sound");
            }

            // The name marks the sound's kind; GetSe2dAudioSources and GetSe3dAudioSources select
            // children by it.
            GameObject emptyGameObject = new GameObject(name);
            emptyGameObject.transform.SetParent(soundObj.transform);

            return emptyGameObject;
        }

        /// <summary>
        /// 2D音再生
        /// </summary>
        public void PlaySe(global::SoundLabel.SELabel seLabel)
        {
            string seClip = global::SoundLabel.GetSeClipName(seLabel);
            if (string.IsNullOrEmpty(seClip)) return;

            // AudioClipが読み込まれていないなら読み込む、読み込めない場合は、returnにして回避
            if (!this.seAudioClips.ContainsKey(seClip) || this.seAudioClips[seClip] == null)
            {
                if (!PreloadSEAudioClip(seClip)) return;
            }

            // Fully 2D, with effects, listener effects and reverb zones bypassed.
            GameObject gameObject = CreateSoundObject("se2d");
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.rolloffMode = AudioRolloffMode.Linear;
            audioSource.minDistance = 0.0f;
            audioSource.maxDistance = float.MaxValue;
            audioSource.bypassEffects = true;
            audioSource.bypassListenerEffects = true;
            audioSource.bypassReverbZones = true;
            audioSource.spatialBlend = 0.0f;	// 2D
            audioSource.volume = GameOptions.SEVolume;

            AudioClip clip = this.seAudioClips[seClip];
            audioSource.clip = clip;
            audioSource.PlayOneShot(clip);
            // The object outlives the clip by 0.1 s, e.g. a 1.5 s clip is destroyed after 1.6 s.
            UnityEngine.Object.Destroy(gameObject, (clip.length + 0.1f));
        }

        /// <summary>
        /// 3D音再生
        /// </summary>
        public void PlaySe(global::SoundLabel.SELabel seLabel, Vector3 pos)
        {

            string seClip = global::SoundLabel.GetSeClipName(seLabel);
            if (string.IsNullOrEmpty(seClip)) return;

            // AudioClipが読み込まれていないなら読み込む、読み込めない場合は、returnにして回避
            if (!this.seAudioClips.ContainsKey(seClip) || this.seAudioClips[seClip] == null)
            {
                if (!PreloadSEAudioClip(seClip)) return;
            }

            GameObject gameObject = CreateSoundObject("se3d");
            gameObject.transform.position = pos;
            // Positioned at pos and fully 3D, with linear falloff to silence at 100 units.
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.rolloffMode = AudioRolloffMode.Linear;
            audioSource.maxDistance = 100.0f;
            audioSource.spatialBlend = 1.0f;	// 3D
            audioSource.volume = GameOptions.SEVolume;

            AudioClip clip = this.seAudioClips[seClip];
            audioSource.clip = clip;
            audioSource.PlayOneShot(clip);
            UnityEngine.Object.Destroy(gameObject, (clip.length + 0.1f));
        }

        /// <summary>
        /// SE停止
        /// </summary>
        public void StopSe(global::SoundLabel.SELabel seLabel)
        {
            // Only se2d objects are matched below, so 3D copies of the same clip keep playing.
            if (this.soundObj == null) return;

            string seClip = global::SoundLabel.GetSeClipName(seLabel);
            if (string.IsNullOrEmpty(seClip)) return;

            // A clip that was never cached cannot have a source to match.
            if (!this.seAudioClips.ContainsKey(seClip) || this.seAudioClips[seClip] == null) return;

            // 指定のクリップが再生されている2Dオブジェクトを削除
            AudioClip stopClip = this.seAudioClips[seClip];
            foreach (AudioSource audioSource in GetSe2dAudioSources())
            {
                if (audioSource.clip == stopClip)
                {
                    audioSource.Stop();
                    GameObject.Destroy(audioSource.gameObject);
                }
            }
        }

        /// <summary>
        /// 起動しているSEを全て停止する
        /// </summary>
        public void StopAllSes()
        {
            // Destroys every 2D and 3D effect object, whatever its clip.
            if (this.soundObj == null) return;

            foreach (AudioSource audioSource in GetSe2dAudioSources())
            {
                audioSource.Stop();
                GameObject.Destroy(audioSource.gameObject);
            }

            foreach (AudioSource audioSource in GetSe3dAudioSources())
            {
                audioSource.Stop();
                GameObject.Destroy(audioSource.gameObject);
            }
        }

        /// <summary>
        /// 2Dオブジェクトが持つAudioSource
        /// </summary>
        /// <returns></returns>
        public List<AudioSource> GetSe2dAudioSources()
        {
            // Builds a new list on each call by scanning the root's children by name; the list is
            // empty when no root exists.
            List<AudioSource> retAudioSource = new List<AudioSource>();

            if (this.soundObj == null) return retAudioSource;

            int childCount = this.soundObj.transform.childCount;
            for (int idx = 0; idx < childCount; idx++)
            {
                GameObject child = this.soundObj.transform.GetChild(idx).gameObject;
                if (child.name == "se2d")
                {
                    AudioSource audioSource = child.GetComponent<AudioSource>();
                    retAudioSource.Add(audioSource);
                }
            }
            return retAudioSource;
        }

        /// <summary>
        /// 3Dオブジェクトが持つAudioSource
        /// </summary>
        /// <returns></returns>
        public List<AudioSource> GetSe3dAudioSources()
        {
            List<AudioSource> retAudioSource = new List<AudioSource>();

            if (this.soundObj == null) return retAudioSource;

            int childCount = this.soundObj.transform.childCount;
            for (int idx = 0; idx < childCount; idx++)
            {
                GameObject child = this.soundObj.transform.GetChild(idx).gameObject;
                if (child.name == "se3d")
                {
                    AudioSource audioSource = child.GetComponent<AudioSource>();
                    retAudioSource.Add(audioSource);
                }
            }
            return retAudioSource;
        }

        // BGMの再生されているAudioSource
        public AudioSource[] GetBgmAudioSource()
        {
            // Returns null both when there is no root and when no BGM is registered; callers treat
            // null as no music playing.
            if (this.soundObj == null) return null;

            List<AudioSource> retAudioSource = new List<AudioSource>();
            var itr = this.playingBgm.GetEnumerator();
            while (itr.MoveNext())
            {
                PlayingBgm pb = itr.Current.Value;
                // A track with an intro has two AudioSources on its object, so both are returned.
                AudioSource[] aus = pb.soundObject.GetComponents<AudioSource>();
                retAudioSource.AddRange(aus);
            }

            if (retAudioSource.Count > 0)
            {
                return retAudioSource.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True once a clip is registered by PlayBgm, even while it is still in its intro or at
        /// zero volume.
        /// </summary>
        public bool IsBgmPlaying(string clipName)
        {
            if (this.playingBgm.ContainsKey(clipName) && this.playingBgm[clipName] != null)
            {
                return true;
            }

            return false;
        }

        public bool IsBgmPlaying(global::SoundLabel.BGMLabel bgmLabel)
        {
            if (bgmLabel == global::SoundLabel.BGMLabel.BGM_NONE) return false;

            string clip = global::SoundLabel.GetBgmClipName(bgmLabel);

            if (string.IsNullOrEmpty(clip))
            {
                return false;
            }

            return IsBgmPlaying(clip);
        }

        // 再生中のBGMファイル名取得
        public string GetBgmClipName()
        {
            // Reports the first non-null source and strips "_intr", so the intro and the loop give
            // the same name.
            AudioSource[] audio = this.GetBgmAudioSource();
            if (audio == null) return string.Empty;
            for (int cnt = 0; cnt < audio.Length; ++cnt)
            {
                if (audio[cnt] != null)
                {
                    string clipName = audio[cnt].clip.name;
                    clipName = clipName.Replace("_intr", string.Empty);
                    return clipName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// BGMの再生
        /// </summary>
        /// <param name="isOverlay">他のBGMを止めない場合はtrue</param>
        public void PlayBgm(global::SoundLabel.BGMLabel bgmLabel, bool isOverlay = false)
        {
            string clip = global::SoundLabel.GetBgmClipName(bgmLabel);

            if (string.IsNullOrEmpty(clip))
            {
                return;
            }

            // AudioClipをロード。ロードできない場合は、returnで回避
            bool loadIntro = false;
            // For clip "title", "title_intr" is tried first, then "title"; playback goes ahead if
            // either one loads.
            string introClip = clip + "_intr";
            if (!this.bgmAudioClips.ContainsKey(introClip) || this.bgmAudioClips[introClip] == null)
            {
                loadIntro = PreloadBgmAudioClip(introClip);
            }

            if (!this.bgmAudioClips.ContainsKey(clip) || this.bgmAudioClips[clip] == null)
            {
                // Returns only when the main clip and the intro are both unavailable.
                if (!PreloadBgmAudioClip(clip) && !loadIntro) return;
            }

            // A non-overlay request for a clip already registered does nothing; otherwise every
            // non-overlay track is stopped first.
            if (!isOverlay)
            {
                if (IsBgmPlaying(clip))
                {
                    DebugUtils.Log("Already playing BGM:" + clip);
                    return;
                }

                StopMainBgm();
            }

            GameObject gameObject = CreateSoundObject("bgm");
            PlayingBgm plb = new PlayingBgm();
            plb.isOverlay = isOverlay;
            plb.soundObject = gameObject;
            // The entry is indexed by clip name, so overlaying the same clip again replaces the
            // record and the earlier object.
            PlayingBgm prev;
            if (this.playingBgm.TryGetValue(clip, out prev) && prev != null) GameObjectHelper.Destroy(prev.soundObject);
            this.playingBgm[clip] = plb;

            // GameOptions.BGMVolume times the external factor, so the volume is 0 while the OS
            // music check mutes BGM.
            float volume = GameOptions.BGMVolume * this.bgmVolumeExternal;
            // The intro starts now, and the loop is scheduled for dspTime plus the intro's length
            // so it begins as the intro ends. For example, a 4.0 s intro starts the loop 4.0 s
            // later. Without a cached main clip, the intro plays once.
            if (this.bgmAudioClips.ContainsKey(introClip) && this.bgmAudioClips[introClip] != null)
            {
                AudioSource[] sources = new AudioSource[2];

                sources[0] = gameObject.AddComponent<AudioSource>();
                sources[0].volume = volume;
                sources[0].loop = false;
                sources[0].clip = this.bgmAudioClips[introClip];
                sources[0].PlayScheduled(AudioSettings.dspTime);
                if (this.bgmAudioClips.ContainsKey(clip) && this.bgmAudioClips[clip] != null)
                {
                    sources[1] = gameObject.AddComponent<AudioSource>();
                    sources[1].volume = volume;
                    sources[1].loop = true;
                    sources[1].clip = this.bgmAudioClips[clip];
                    sources[1].PlayScheduled(AudioSettings.dspTime + sources[0].clip.length);
                }
            }
            else
            {
                // This branch means no intro is cached, so the load check above guarantees the
                // main clip is.
                AudioSource source = gameObject.AddComponent<AudioSource>();
                source.volume = volume;
                source.loop = true;
                source.clip = this.bgmAudioClips[clip];
                source.Play();
            }

            // Cancels any running fade so the new track is not faded out.
            this.delta_volume = 0f;
        }

        public void StopMainBgm()
        {
            if (this.soundObj == null) return;

            // Keys are collected first and removed after the loop, because a Dictionary cannot be
            // modified while it is enumerated.
            List<string> removeList = new List<string>();
            var itr = this.playingBgm.GetEnumerator();
            while (itr.MoveNext())
            {
                PlayingBgm p = itr.Current.Value;
                if (p == null || p.isOverlay)
                {
                    continue;
                }
                GameObject gameObject = p.soundObject;
                GameObjectHelper.Destroy(gameObject);
                removeList.Add(itr.Current.Key);
            }

            for (int idx = 0; idx < removeList.Count; idx++)
            {
                this.playingBgm.Remove(removeList[idx]);
            }
        }

        /// <summary>
        /// BGMの全停止
        /// </summary>
        public void StopBgm(bool isFreeClip = false)
        {
            // Destroys every entry, overlay ones included; with isFreeClip the clip cache is
            // emptied too.
            if (this.soundObj == null) return;

            var itr = this.playingBgm.GetEnumerator();
            while (itr.MoveNext())
            {
                PlayingBgm p = itr.Current.Value;
                GameObject gameObject = p.soundObject;
                GameObjectHelper.Destroy(gameObject);
            }

            this.playingBgm.Clear();

            if (isFreeClip)
            {
                UnloadBGMAudioClip();
            }
        }

        /// <summary>
        /// Scales the given volume by the external factor; GameOptions is not changed.
        /// </summary>
        public void ChangeVolumeBgm(float volume)
        {
            AudioSource[] source = this.GetBgmAudioSource();
            if (source == null) return;

            for (int cnt = 0; cnt < source.Length; ++cnt)
            {
                if (source[cnt] != null)
                {
                    source[cnt].volume = volume * this.bgmVolumeExternal;
                }
            }
        }

        public void FadeOutBgm(float fade_time)
        {
            // A zero or negative time is ignored and leaves any running fade as it was.
            if (fade_time <= 0f) return;

            AudioSource[] source = this.GetBgmAudioSource();
            if (source == null) return;

            for (int cnt = 0; cnt < source.Length; ++cnt)
            {
                if (source[cnt] != null)
                {
                    // The rate is derived from one source's current volume, e.g. 0.8 over 0.3 s
                    // gives about 2.67 per second. With several sources, the last non-null one
                    // sets it.
                    this.delta_volume = source[cnt].volume / fade_time;
                }
            }
        }

        /// <summary>
        /// Each frame subtracts rate times deltaTime times the external factor from every BGM
        /// source.
        /// </summary>
        private void UpdateFadeOut()
        {

            if (this.delta_volume > 0f)
            {
                AudioSource[] source = this.GetBgmAudioSource();
                if (source == null) return;
                for (int cnt = 0; cnt < source.Length; ++cnt)
                {
                    if (source[cnt] != null)
                    {

                        source[cnt].volume -= this.delta_volume * Time.deltaTime * this.bgmVolumeExternal;

                        // The first source to reach zero ends the fade and stops all BGM,
                        // unloading the clip cache as well.
                        if (source[cnt].volume <= 0f)
                        {
                            source[cnt].volume = 0f;
                            this.delta_volume = 0f;
                            this.StopBgm(true);
                        }
                    }
                }
            }
        }

        public void ChangeBgm(float fade_time, global::SoundLabel.BGMLabel bgmLabel)
        {
            // フェードアウトさせ、queueにchange後のBGMを
            // 入れておく
            if (this.bgm_queue.Count > 0)
            {
                // A newer request replaces any label still waiting.
                this.bgm_queue.Clear();
            }

            // A zero or negative time swaps the tracks immediately, with no queue.
            if (fade_time <= 0f)
            {
                this.StopBgm();
                this.PlayBgm(bgmLabel);
                return;
            }
            this.FadeOutBgm(fade_time);
            // When no fade begins, e.g. nothing is playing, the music stops at once;
            // UpdateBgmQueue then sees no sources and plays the label on the next Update.
            if (this.delta_volume <= 0f) this.StopBgm();
            this.bgm_queue.Enqueue(bgmLabel);
        }

        private void UpdateBgmQueue()
        {
            // The queued label plays only once no BGM source remains.
            AudioSource[] source = this.GetBgmAudioSource();
            if (source == null)
            {
                if (this.bgm_queue.Count > 0)
                {
                    this.PlayBgm(this.bgm_queue.Dequeue());
                }
            }
        }

        // SEのAudioClipを取得
        public AudioClip GetSeClip(global::SoundLabel.SELabel label)
        {
            string seClip = global::SoundLabel.GetSeClipName(label);
            // Returns null when the clip is neither cached nor loadable.
            if (!this.seAudioClips.ContainsKey(seClip) && !PreloadSEAudioClip(seClip)) return null;
            return this.seAudioClips[seClip];
        }

        public AudioClip GetBgmClip(global::SoundLabel.BGMLabel label)
        {
            string clip = global::SoundLabel.GetBgmClipName(label);
            if (string.IsNullOrEmpty(clip)) return null;

            if (!this.bgmAudioClips.ContainsKey(clip) && !PreloadBgmAudioClip(clip)) return null;

            return this.bgmAudioClips[clip];
        }

        public void SetDefaultAudioListenrEnable(bool flag)
        {
            // Does nothing when Init never created the listener.
            if (null == this.audioListener) return;

            this.audioListener.enabled = flag;
        }

        public bool IsAudioListenerEnabled()
        {
            return this.audioListener.enabled;
        }

        public AudioListener GetAudioListener()
        {
            return this.audioListener;
        }

        /// <summary>
        /// BGMの音量変更を行う
        /// </summary>
        private void CheckOSBackgroundMusic()
        {
            // Mutes BGM while the OS reports background music and restores full scale otherwise,
            // then applies the result to the current sources.
            if (TorravanNativePluginWrapper.isOSBackgroundMusicPlaying())
            {
                this.bgmVolumeExternal = 0.0f;
            }
            else
            {
                this.bgmVolumeExternal = 1.0f;
            }

            ChangeVolumeBgm(GameOptions.BGMVolume);
        }

        /// <summary>
        /// フォーカスの状態が変更されたときに呼ばれる
        /// </summary>
        /// <param name="focusStatus">フォーカス状態</param>
        private void OnApplicationFocus(bool focusStatus)
        {
            // Regaining focus repeats the OS check; losing focus drops current BGM sources to 0.
            if (focusStatus)
            {
                CheckOSBackgroundMusic();
            }
            else
            {
                ChangeVolumeBgm(0f);
            }
        }

        private void OnApplicationQuit()
        {
            TorravanNativePluginWrapper.OnApplicationQuit();
        }



    }
}
