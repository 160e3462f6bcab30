/*
 * Copies a FoxUser from the server into shared client state: GameWork, the HTTP header token and
 * uid, and UserData. Null input is ignored, analytics gets a new user id only when the uid
 * changes, and player textures and values are set up only while the loader reports none set yet.
 */
using Torravan;
using FOX3api;

public class FoxUserUtil {
	public static void Set(FoxUser foxUser)
	{
		if (foxUser == null) 
		{
			return;
		}

		GameWork.instance.foxUser = foxUser;
		
		if (foxUser.auth != null ) 
		{
			HttpClient.httpHeader.token = foxUser.auth.token;
			UserData.instance.token = foxUser.auth.token;
		}
		if (foxUser.clientId != null )
		{
			if ( HttpClient.httpHeader.uid != foxUser.clientId) {
				AnalyticsProxy.instance.SetUserId(foxUser.clientId);
			}
			HttpClient.httpHeader.uid = foxUser.clientId;
			UserData.instance.clientId = foxUser.clientId;
		}
		
		// すでに設定済みであれば再設定しない → 新規ユーザ即切り替え対策
		if (foxUser.players != null && !PlayerItemTextureLoader.instance.UserPlayerTexturesSet) {
			PlayerItemTextureLoader.instance.SetUserPlayerTextures(PlayerProxy.instance.GetAllPlayersConfigIds());
			PlayerProxy.instance.SetNewPlayerValues();
		}
	}
}
