/*
 * Draws one friend row from Options: name, level, last login, request icon, captain player icon,
 * grade icon, match history and a friendly match reset countdown. SceneFriend calls Setup for each
 * row as the scroll view loads it, and most children are found by name under Panel and skipped if
 * missing. The button is created only when Panel has none yet, so its enabled state and gray mask
 * come from the options given at that first Setup. While matchResetTime is non-zero, Update
 * refreshes the countdown at most once per second of server time. When the reset time passes, the
 * countdown clears the label, hides the mask and enables the button.
 */
using UnityEngine;
using Torravan;

/// <summary>
/// フレンド一つ分の管理クラス。
/// 通常リストと、申請リストで、表示が異なる。
/// </summary>
public class WidgetFriend : MonoBehaviour
{
    /// <summary>
    /// Last whole second of server time drawn; lets SetMatchResetTime redraw at most once per
    /// second.
    /// </summary>
    private int lastDisplayTime=0;
    private UILabel labelResetTime;
    private Torravan.SimpleSpriteButton btn;
    /// <summary>
    /// Set only when the button is first created disabled; otherwise it stays null, so the expiry
    /// path checks it before hiding.
    /// </summary>
    private GameObject  goMask;

    public UIWidget sizeWidget;
    public struct Options
    {
        public bool isRequest;      //申請相手かどうか

        public string name;         //名前

        public int level;           //レベル
        public string lastLoginDate;  //ラストログイン

        public UIPanel panel;
        public Vector3 size;

        public SimpleButtonBase.buttonCallBack clickCallbackFunc;   //ボタンcallback
        public object clickCallbackParam;               //同パラメータ

        public FOX3api.Players players;

        public int divisionId;

        public bool enabled;

        public string matchHistory;

        public long matchResetTime;
    }

    public WidgetFriend.Options options;

    public void Setup(WidgetFriend.Options _options)
    {
        this.options = _options;
        Transform panel=gameObject.transform.FindChild("Panel");

        GameObject go= panel.gameObject;

        btn= go.GetComponent<Torravan.SimpleSpriteButton>();
        if(btn==null)
        {
            btn = Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(go, options.clickCallbackFunc, options.clickCallbackParam);
            // With the disable colour off, the gray mask is what shows a row as disabled.
            btn.useDisableColor=false;
            btn.SetEnable(options.enabled,false);
            if(!options.enabled)
            {
                Transform mask=gameObject.transform.FindChild("GrayMask");
                goMask=mask.gameObject;
                goMask.SetActive(true);
            }
        }

        // Registers the out-of-area callback, which resets the row's scale to one.
        NGUIOutOfScrollArea.Create(this.gameObject, options.size, options.panel, OutOfButtonFunc);	//はみ出制御
        Transform request= panel.FindChild("RequestIcon");				//ApproveStatus
        if (request != null)			//ステータス表示
        {	
            if (options.isRequest)
            {
                request.gameObject.SetActive(true);	//				参加申請
            }
            else
            {
                request.gameObject.SetActive(false);	//			なし
            }
        }

        Transform login=panel.FindChild("LoginTime");
        if(login!=null)
        {
            UILabel label = login.gameObject.GetComponent<UILabel>();

            if(label!=null)
            {
                label.text=Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LastLoginValue", new string[] {options.lastLoginDate});
            }

            if (options.isRequest)
            {
                login.gameObject.SetActive(false);				//ラストログイン情報消す
            }
            else
            {
                login.gameObject.SetActive(true);				//ラストログイン情報消さない
            }
        }

        Transform name=panel.FindChild("Name");
        if (name != null)
        {
            UILabel label = name.gameObject.GetComponent<UILabel>();

            if (label != null)
            {
                label.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.UserNameValue",new string[] {options.name} );

            }

        }
        Transform level=panel.FindChild("Level");
        if (level != null)
        {
            UILabel label2 = level.gameObject.GetComponent<UILabel>();

            if (label2 != null)
            {
                label2.text = options.level.ToString ();
                label2.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.UserLevelValue", new string[] {options.level.ToString ()});
            }
        }

        Transform icon=panel.FindChild("Icon");
        if (icon != null)
        {
            // Existing PlayerItems under Icon are destroyed before a new one is made, so repeated
            // Setup calls end with one icon.
            PlayerItem[] items= icon.gameObject.GetComponentsInChildren<PlayerItem>();
            foreach (PlayerItem item in items)
            {
                    Destroy(item.gameObject);
            }

            if (this.options.players != null && options.players.decks != null &&
                options.players.decks[options.players.currentTeamDeckId] != null &&
                this.options.players.playersByInventoryId != null)
            {
                // The captain is found through the current deck's captainInvId, looked up in
                // playersByInventoryId.
                int num= this.options.players.decks[this.options.players.currentTeamDeckId].captainInvId;

                FOX3api.Player player= this.options.players.playersByInventoryId[num];

                PlayerItem playerItem= PlayerItem.Create(icon.gameObject, player, null);

                playerItem.transform.localPosition = new Vector3(0f,0f,0f);
                playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);
                playerItem.Position = 0;
                playerItem.InventoryId = num;

                // Colliders under the icon are turned off so the player item takes no taps.
                BoxCollider[] colliders= icon.GetComponentsInChildren<BoxCollider>();
                
                foreach(BoxCollider collider in colliders)
                    collider.enabled=false;
            }
        }
        Transform grade=panel.FindChild("GradeIcon");
        if(grade!=null)
        {
            // Same destroy-then-create pattern as the captain icon, leaving one grade icon.
            WidgetGradeIcon[] items= grade.gameObject.GetComponentsInChildren<WidgetGradeIcon>();
            foreach (WidgetGradeIcon item in items)
            {
                Destroy(item.gameObject);
            }
            
            WidgetGradeIcon.Options options2;
            options2 = new WidgetGradeIcon.Options();			//いつもの表示とは異なる書き方

            options2.divisionId=options.divisionId;			//階級
            
            options2.position=new Vector3(0,0,0);
            options2.depth=25;		//奥行きでpanelの下にした

            WidgetGradeIcon.Create(grade.gameObject, options2);
        }

        Transform matchHistory= panel.FindChild("MatchHistory");
        if(matchHistory!=null)
        {
            GameObject matchHistoryObj = matchHistory.gameObject;
            // A null or empty history hides the label.
            if(string.IsNullOrEmpty(options.matchHistory))
            {
                matchHistoryObj.SetActive(false);
            }
            else
            {
                matchHistoryObj.GetComponent<UILabel>().text=options.matchHistory;
            }
        }

        Transform resetTime=panel.FindChild("ResetTime");
        GameObject resetObject= resetTime.gameObject;

        // A non-zero reset time shows the label and draws the countdown at once; Update keeps it
        // going.
        if(options.matchResetTime!=0)
        {
            resetObject.SetActive(true);

            if(resetTime!=null)
            {
                labelResetTime=resetObject.GetComponent<UILabel>();
                SetMatchResetTime();
            }
        }
        else
        {
            resetObject.SetActive(false);
        }
    }

    void OutOfButtonFunc(NGUIOutOfScrollArea.Stat stat, GameObject go, object param)
    {
        go.transform.localScale=Vector3.one;
    }

    void SetMatchResetTime()
    {
        // Server time is in milliseconds; dividing by 1000 gives whole seconds, for example
        // 12,345,678 ms becomes 12,345.
        int now=(int)(HttpSendRequest.GetCurrentTime()/1000L);

        if(lastDisplayTime!=now)
        {
            lastDisplayTime=now;
            // Once the reset time is reached, the row is enabled and matchResetTime is zeroed,
            // which stops Update from calling here.
            if(HttpSendRequest.GetCurrentTime()>=options.matchResetTime)
            {
                labelResetTime.text=string.Empty;
                if(goMask!=null)
                    goMask.SetActive(false);
                btn.SetEnable(true,false);
                options.matchResetTime=0;
            }
            else
            {
                // Remaining time text comes from ShopProxy.CalcRemainString for the stored reset
                // time.
                labelResetTime.text=Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.ResetMatchTime", new string[] { Torravan.SingletonMono<ShopProxy>.instance.CalcRemainString(options.matchResetTime) } );
            }
        }
    }

    /// <summary>
    /// Runs the countdown only while a reset time is pending.
    /// </summary>
    void Update()
    {
        if(options.matchResetTime!=0)
        {
            SetMatchResetTime();
        }
    }
}
