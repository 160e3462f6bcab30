/*
 * Builds the game's proxies as components on one GameObject and lets a scene change reset all
 * their callbacks with one call. Create adds MainProxy and runs InitProxy, which calls each
 * proxy's Create in a fixed order. ClearCallback then reaches each proxy through its static
 * instance. The two lists mirror each other, so a proxy added to one belongs in the other too.
 */
using UnityEngine;
using Torravan;

public class MainProxy : SingletonMono<MainProxy>
{
	public MainProxy() { }
#region Create
	/// <summary>
	/// Call this once on the root object, because ClearCallback relies on every instance set up
	/// here.
	/// </summary>
	public static MainProxy Create(GameObject go){
		var script = go.AddComponent<MainProxy>();
		script.InitProxy();
		return script;
	}

	private void InitProxy()
	{
		// 必要なものを順に登録していく 
		NaviProxy.Create(gameObject);
		// Each Create both adds the component and initializes it, so a proxy whose setup reads
		// another proxy's instance has to be listed after that proxy.
		UserProxy.Create(gameObject);
		AchievementProxy.Create(gameObject);
		HomeProxy.Create(gameObject);
		PlayerProxy.Create(gameObject);
		PresentProxy.Create(gameObject);
		TrainingProxy.Create(gameObject);
		RebirthProxy.Create(gameObject);
		EvolutionProxy.Create(gameObject);
		TransferProxy.Create(gameObject);
		DeckProxy.Create(gameObject);
		EventProxy.Create(gameObject);
		GachaProxy.Create(gameObject);
		MatchProxy.Create(gameObject);
		MatchSummaryProxy.Create(gameObject);
		PvpLeagueProxy.Create(gameObject);
		KadaiProxy.Create(gameObject);
		ChallengeProxy.Create(gameObject);
		LocalizationProxy.Create(gameObject);
		ShopProxy.Create(gameObject);
		ItemProxy.Create(gameObject);
		SocialProxy.Create(gameObject);
		FriendProxy.Create(gameObject);
		DivergenceProxy.Create(gameObject);
		SoundProxy.Create(gameObject);
		TutorialProxy.Create(gameObject);
		AnalyticsProxy.Create(gameObject);
		PointTransferProxy.Create(gameObject);

	}
#endregion


	/// <summary>
	/// シーン遷移時に対応する全てのプロキシのActionをクリアする
	/// </summary>
	public void ClearCallback()
	{
		// Each call goes through a static instance field, so this can only run after InitProxy has
		// created every listed proxy.
		NaviProxy.instance.ClearCallback();
		UserProxy.instance.ClearCallback();
		AchievementProxy.instance.ClearCallback();
		HomeProxy.instance.ClearCallback();
		PlayerProxy.instance.ClearCallback();
		PresentProxy.instance.ClearCallback();
		TrainingProxy.instance.ClearCallback();
		RebirthProxy.instance.ClearCallback();
		EvolutionProxy.instance.ClearCallback();
		TransferProxy.instance.ClearCallback();
		DeckProxy.instance.ClearCallback();
		EventProxy.instance.ClearCallback();
		GachaProxy.instance.ClearCallback();
		MatchProxy.instance.ClearCallback();
		MatchSummaryProxy.instance.ClearCallback();
		PvpLeagueProxy.instance.ClearCallback();
		KadaiProxy.instance.ClearCallback();
		ChallengeProxy.instance.ClearCallback();
		LocalizationProxy.instance.ClearCallback();
		ShopProxy.instance.ClearCallback();
		ItemProxy.instance.ClearCallback();
        SocialProxy.instance.ClearCallback();
        FriendProxy.instance.ClearCallback();
        DivergenceProxy.instance.ClearCallback();
		SoundProxy.instance.ClearCallback();
		TutorialProxy.instance.ClearCallback();
		AnalyticsProxy.instance.ClearCallback();
		PointTransferProxy.instance.ClearCallback();
	}
}
