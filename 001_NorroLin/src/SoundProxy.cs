/*
 * Maps game scenes to background-music labels and sound-effect events to sound-effect labels,
 * using the sound config from the server master data. Playback is handed to SoundManager.
 * InitProxy sorts the config lists by id and builds both lookup tables, falling back to
 * SoundLabel.defaultConfigSound whenever the server config or one of its lists is missing.
 * needToReinit records that fallback, so a later ReInitProxy can rebuild once the server data
 * exists. Clip names are found by binary search over the id-sorted lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using FOX3api;
using Torravan;


public class SoundProxy : BaseProxy<SoundProxy>
{
	/// <summary>
	/// Both tables are filled by InitProxy; the lookup methods return a NONE label for anything not
	/// found in them.
	/// </summary>
	private Dictionary<SceneManager.SceneName, SoundLabel.BGMLabel> bgmSceneNameToBGMLabelTable = null;
	private Dictionary<SoundLabel.SEEvent, SoundLabel.SELabel> seEventToSELabelTable = null;

	/// <summary>
	/// Starts true; after each InitProxy it holds whether the server ConfigSound was null at that
	/// time.
	/// </summary>
	private bool needToReinit = true;

	/// <summary>
	/// The same comparers are used to sort the lists and to search them, so both use one id order.
	/// </summary>
	private CompareBGM compareBGM = new CompareBGM();
	private CompareSE compareSE = new CompareSE();

	public static SoundProxy Create(GameObject go)
	{
		SoundProxy proxyHttp = go.AddComponent<SoundProxy>();
		proxyHttp.InitProxy();
		return proxyHttp;
	}

	/// <summary>
	/// Returns at once if the last init used server data. Otherwise it clears the flag and reruns
	/// InitProxy, which sets the flag again if ConfigSound is still null, so repeated calls keep
	/// retrying until the data arrives.
	/// </summary>
	public void ReInitProxy()
	{
		if (!needToReinit )
		{
			return;
		}
	
		needToReinit = false;

		InitProxy();
	}
	
///
///	SoundLabel maniplate functions.
///

	public void PlaySoundEffect(SoundLabel.SELabel seLabel)
	{
		SingletonMono<SoundManager>.instance.PlaySe(seLabel);
	}

	public void PlaySoundEffect(SoundLabel.SEEvent seEvent)
	{
		// The table is read without a null check, so this needs InitProxy to have run first, which
		// Create does. Events with no mapping play nothing.
		if (seEventToSELabelTable.ContainsKey(seEvent))
		{
			SingletonMono<SoundManager>.instance.PlaySe(seEventToSELabelTable[seEvent]);
		}
	}

	public void StopSoundEffect(SoundLabel.SELabel seLabel)
	{
		SingletonMono<SoundManager>.instance.StopSe(seLabel);
	}

	public void StopSoundEffect(SoundLabel.SEEvent seEvent)
	{
		if (seEventToSELabelTable.ContainsKey(seEvent))
		{
			SingletonMono<SoundManager>.instance.StopSe(seEventToSELabelTable[seEvent]);
		}
	}

	public SoundLabel.BGMLabel GetSceneNameToBGMLabel(SceneManager.SceneName sceneName)
	{
		if (bgmSceneNameToBGMLabelTable != null && bgmSceneNameToBGMLabelTable.ContainsKey(sceneName))
		{
			return bgmSceneNameToBGMLabelTable[sceneName];
		}

		return SoundLabel.BGMLabel.BGM_NONE;
	}

	public SoundLabel.SELabel GetEventNameToSELabel(SoundLabel.SEEvent seEvent)
    {
		if( (seEventToSELabelTable != null) && seEventToSELabelTable.ContainsKey(seEvent))
		{
			return seEventToSELabelTable[seEvent];
		}
		
		return SoundLabel.SELabel.SE_NONE;
	}

	/// <summary>
	/// The probe carries only the id that Compare looks at. BinarySearch relies on configBGM being
	/// sorted by id as InitSceneNameToBGMLabel leaves it, and a negative index means no entry,
	/// returned here as null.
	/// </summary>
	public string GetBgmClipNameFromLabel(SoundLabel.BGMLabel label)
	{
		ConfigBGM sample = new ConfigBGM();
		sample.id = (int)label;
		
		int index = GetConfigSound().configBGM.BinarySearch(sample, compareBGM);
		
		if (index < 0)
		{
			return null;
		}
		
		return GetConfigSound().configBGM[index].name;
	}

	public string GetSeClipNameFromLabel(SoundLabel.SELabel label)
	{
		ConfigSE sample = new ConfigSE();
		sample.id = (int)label;
		
		int index = GetConfigSoundSE().configSE.BinarySearch(sample, compareSE);
		
		if (index < 0)
		{
			return null;
		}
		
		return GetConfigSoundSE().configSE[index].name;
	}

	protected override void InitProxy()
	{
		needToReinit = ServerMasterData.GetDatabase().ConfigSound == null;
	
		InitSceneNameToBGMLabel();
		InitSEEventToSELabel();
	}
	
	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}

	private ConfigSound GetConfigSound()
	{
		//Ensure we load valid resources.
		ConfigSound rtn = ServerMasterData.GetDatabase().ConfigSound;
        // Falls back when the server config is missing or has no configBGM list.
        if( rtn != null && rtn.configBGM != null ) return rtn;
		return SoundLabel.defaultConfigSound;
	}
	
	private ConfigSound GetConfigSoundSE()
	{
		//Ensure we load valid resources.
		ConfigSound rtn = ServerMasterData.GetDatabase().ConfigSound;
        // The same fallback, but it checks the configSE list, so BGM and SE can come from
        // different configs.
        if (rtn != null && rtn.configSE != null) return rtn;
		return SoundLabel.defaultConfigSound;
	}

	private void InitSceneNameToBGMLabel()
	{	
		// Sorts in place, which gets configBGM ready for binary searches in
		// GetBgmClipNameFromLabel.
		GetConfigSound().configBGM.Sort(compareBGM);
		bgmSceneNameToBGMLabelTable = new Dictionary<SceneManager.SceneName, SoundLabel.BGMLabel>();
	
		int length = GetConfigSound().configScreenToBGM.Count;
		
		for (int id = 0; id < length; id++)
		{
			ConfigScreenToBGM configScreenToBGM = GetConfigSound().configScreenToBGM[id];
			
			SceneManager.SceneName sn = SceneManager.GetSceneName(configScreenToBGM.screenName);
			
			// Screen names that GetSceneName cannot resolve are skipped. Dictionary.Add throws if
			// two entries resolve to the same scene.
			if (sn != SceneManager.SceneName.Invalid)
			{
				bgmSceneNameToBGMLabelTable.Add(sn, (SoundLabel.BGMLabel)configScreenToBGM.id);
			}
		}
	}
	
	private void InitSEEventToSELabel()
	{	
		GetConfigSoundSE().configSE.Sort(compareSE);
		seEventToSELabelTable = new Dictionary<SoundLabel.SEEvent, SoundLabel.SELabel>();
	
		// configEventToSE may be null, which leaves the table empty.
		if (GetConfigSoundSE().configEventToSE != null)
		{
			int length = GetConfigSoundSE().configEventToSE.Count;
			
			for (int id = 0; id < length; id++)
			{
				ConfigEventToSE configEventToSE = GetConfigSoundSE().configEventToSE[id];

				// Enum.Parse throws on a name that is not an SEEvent, and Add throws on a repeated
				// event; both are swallowed, so bad names are skipped and the first mapping for an
				// event is kept.
				try
				{
					SoundLabel.SEEvent seEvent = (SoundLabel.SEEvent)Enum.Parse(typeof(SoundLabel.SEEvent), configEventToSE.eventName);
					seEventToSELabelTable.Add(seEvent, (SoundLabel.SELabel)configEventToSE.id);
				}
				catch (Exception)
				{
					//do nothing
				}
			}
		}
	}

	/// <summary>
	/// Orders by ascending id: the result is negative when x.id is below y.id, zero when they are
	/// equal.
	/// </summary>
	public class CompareBGM : IComparer<ConfigBGM>
	{
		public int Compare(ConfigBGM x, ConfigBGM y) 
		{
			return x.id - y.id;
		}
	}

	public class CompareSE : IComparer<ConfigSE>
	{
		public int Compare(ConfigSE x, ConfigSE y) 
		{
			return x.id - y.id;
		}
	}
}
