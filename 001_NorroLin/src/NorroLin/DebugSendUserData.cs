/*
 * Sets up a debug panel with an HttpSendRequest that uses the IGNORE_ERROR option, plus success
 * and failure callbacks that write to a result label. The send button checks for a logged-in user
 * through GameWork.foxUser; with a user present, it only sets the label to "Sending...". A
 * successful response is read as HttpResponseDebugUpload and its id is shown.
 */
using UnityEngine;
using Torravan;
using FOX3api;

namespace NorroLin
{
	public class DebugSendUserData : SingletonMono<DebugSendUserData>
	{
		UILabel labelResult;

		HttpSendRequest httpSendRequest ;

		public static DebugSendUserData Create(GameObject go)
		{
			DebugSendUserData instance = go.AddComponent<DebugSendUserData>();
			instance.Init();
			return instance;
		}
		
		void Init()
		{
			HttpSendRequest.Options options = new HttpSendRequest.Options(HttpSendRequest.Options.IGNORE_ERROR);
			httpSendRequest = HttpSendRequest.Create(gameObject,OnHttpSuccess,OnHttpFailed,options);

			GameObject sendResultParent = transform.FindChild("LabelResult").gameObject;
			labelResult = sendResultParent.GetComponent<UILabel>();

			GameObject sendButton = transform.FindChild("ButtonSend").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(sendButton,OnClickSend);

			GameObject httpHistory = transform.FindChild("ButtonHttpHistory").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(httpHistory,OnClickHttpHistory);
		}

		void Update () {
	
		}
		
		void OnClickSend(object param)
		{
			if(SingletonMono<GameWork>.instance.foxUser == null){
				labelResult.text = "Still not login. \nThis function can use after login.";
				return;
			}

			labelResult.text = "Sending...";
		}

		void OnHttpSuccess(BaseDto param)
		{
			// The as-cast gives null for any other response type, and reading id then throws.
			HttpResponseDebugUpload response = param as HttpResponseDebugUpload;
			labelResult.text = "Send Success id :" + response.id;
		}

		void OnHttpFailed(BaseDto param)
		{
			labelResult.text = "Send Failed";
		}


		void OnClickHttpHistory(object param)
		{

		}
	}
}
