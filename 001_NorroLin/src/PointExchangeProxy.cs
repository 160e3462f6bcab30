/*
 * Singleton component that turns point-exchange events into swipe pages and sends exchange
 * requests to the server. SetPageOption creates one page per event and fills the three parallel
 * lists of a PageOption. ExchangeItem stores a callback, sends exchange_points and raises a menu
 * input mask. OnHttpSuccess or OnHttpFailed releases that mask. On success the new status goes to
 * UserProxy before the callback runs, so the callback sees updated counts. Create has to run
 * before ExchangeItem, because Init builds the HTTP sender.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

public class PointExchangeProxy : SingletonMono<PointExchangeProxy>
{
	/// <summary>
	/// The GameObject must already have this component; Init wires the success and failure
	/// handlers.
	/// </summary>
	public static PointExchangeProxy Create( GameObject go )
	{
		PointExchangeProxy proxy = go.GetComponent<PointExchangeProxy>();
		proxy.Init(go);
		return proxy;
	}
	
	/// <summary>
	/// A null event list counts as zero events.
	/// </summary>
	public int GetEventCount()
	{
		List<ClientPointExchange> list = EventProxy.instance.GetPointExchangeEvents();
		if ( list != null)
		{	
			return list.Count;
		}
		
		return 0;
	}
	
	/// <summary>
	/// The three lists are parallel: entry i of each list belongs to page i.
	/// </summary>
	public class PageOption
	{	
		public List< GameObject > pageTable = new List< GameObject >();
		public List< string > platePathTable = new List<string>();
		public List< string > plateTextTable = new List<string>();
	}
	
	public void SetPageOption( GameObject parent, PageOption opt )
	{
		List<ClientPointExchange> list = EventProxy.instance.GetPointExchangeEvents();
		if ( list != null)
		{
			int count = list.Count;
			
			GameObject prefabPointExchangePage = BundleResource.Load< GameObject >( "Prefabs/SceneUI/ScenePointExchange/PointExchangePage.prefab" );
			// Deactivating the loaded prefab means the clones made from it also start inactive.
			prefabPointExchangePage.SetActive( false );
			
			for ( int i = 0 ; i < count ; ++i)
			{
				GameObject newObj = NGUITools.AddChild ( parent , prefabPointExchangePage );
				// The suffix is the zero-padded index, so page 3 becomes "<prefab name>_03".
				newObj.name = prefabPointExchangePage.name + string.Format("_{0:D2}" , i );
				PagePointExchange.Setup( list[i] , newObj );
				opt.pageTable.Add( newObj );
				opt.platePathTable.Add("Prefabs/SceneUI/ScenePointExchange/PointExchangeSwipeFooterPlate.prefab" );
				opt.plateTextTable.Add( list[i].eventMeta.titleText );
			}
		}
	}
	
	public delegate void OnCompleteCallback();
	/// <summary>
	/// Holds a single callback, so a second ExchangeItem call made before the reply replaces the
	/// first one.
	/// </summary>
	OnCompleteCallback callback = null;
	public void ExchangeItem( int eventId, int itemId, OnCompleteCallback callback = null ) 
	{
		this.callback = callback;
		
		ExchangePointsInDto sendDto = new ExchangePointsInDto ();
		sendDto.itemId = itemId;
		sendDto.eventId = eventId;
		
		httpSendRequest.Send<ExchangePointsOutDto>(HttpCommand.exchange_points, sendDto );
		
		// Blocks menu input until the reply arrives; it is released in OnHttpSuccess or OnHttpFailed.
		SingletonMono<Menu.MenuCollisionMask>.instance.On();
		// ロック
		
		
	}
		
		
	private HttpSendRequest httpSendRequest;
	private void Init(GameObject go)
	{
		httpSendRequest = HttpSendRequest.Create( go
		                                         , OnHttpSuccess
		                                         , OnHttpFailed
		                                         );
	}

	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log ("PointExchangeProxy:OnHttpSuccess" );
		
		// Both replies share one handler, so it dispatches on the last command sent; any command
		// other than exchange_points is ignored.
		HttpCommand cmd = httpSendRequest.lastCommand;
		switch(cmd)
		{
		case HttpCommand.exchange_points:
			{
				SingletonMono<Menu.MenuCollisionMask>.instance.Off();
				// ロック解除
				
				ExchangePointsOutDto epoDto = param as ExchangePointsOutDto;
				
				SingletonMono< UserProxy >.instance.SetPointsExchangeStatus( epoDto.pointsExchangeStatus );
				
				if (callback != null) 
				{
					callback();
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// On failure, only the mask is released; the callback is not invoked, so the page does not
	/// refresh.
	/// </summary>
	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.Log ("PointExchangeProxy:OnHttpFailed" );
		SingletonMono<Menu.MenuCollisionMask>.instance.Off();
	}
	

	
}
