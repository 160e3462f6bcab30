/*
 * Base plate that pairs a player with a kadai. CreateObj instantiates a custom or default prefab
 * under a parent, falling back to the current scene UI, and Setup fills whichever child parts the
 * prefab has. Setup can run again on the same plate: it saves the original remaining-XP title
 * before replacing it and restores it later. It also destroys the previous kadai icon before
 * creating another and reuses the player icon. Start and Update are empty virtual hooks for
 * subclasses.
 */
using UnityEngine;
using Torravan;

public abstract class WidgetKadaiPlayerBase : MonoBehaviour
{
	public static WidgetKadaiPlayerBase currentDialog;

	public class InitParam
	{
		public bool									checkAchievedByXP;
		public KadaiProxy.PlayerKadai				playerKadai;
		public GameObject							customPrefab;
		/// <summary>
		/// checkAchievedByXP is passed on to KadaiItem.Create, and a null customPrefab selects the
		/// default plate prefab.
		/// </summary>
		public static InitParam Create(KadaiProxy.PlayerKadai playerKadai, bool checkAchievedByXP, GameObject customPrefab = null)
		{
			return new InitParam{ customPrefab = customPrefab, playerKadai = playerKadai, checkAchievedByXP = checkAchievedByXP};
		}
	}
	
	protected PlayerItem					playerItem;
	protected KadaiItem						kadaiItem;
	private InitParam						initParam;
	private string							remainTitleText;
	public static readonly Vector2			PLAYER_ICON_DEF_SIZE = new Vector2(138f, 130f);
	public static readonly Vector2			KADAI_ICON_DEF_SIZE = new Vector2(100f, 140f);
	
	
	protected static T CreateObj< T >(GameObject parent, InitParam _initParam)
	{
		var prefab		= _initParam.customPrefab;
		if (prefab == null)
		{
			prefab		= BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/ChallengeKadaiSelectPlate");
		}

		if (parent == null)
		{
			parent = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
		}

		var go			= NGUITools.AddChild( parent, prefab );
		// T must be on the prefab's root object, because GetComponent returns null otherwise.
		var t			= go.GetComponent<T>();

		return t;
	}

	public static WidgetKadaiPlayerBase Create(GameObject parent, InitParam _initParam)
	{
		var dlg		= CreateObj<WidgetKadaiPlayerBase>(parent, _initParam);
		dlg.Setup(_initParam);

		return dlg;
	}

	public void	Setup(InitParam _initParam)
	{
		initParam				= _initParam;

		var childTrans		= transform.FindChild("LabelRemainValue");
		if (childTrans != null)
		{
			UILabel label		= childTrans.GetComponent<UILabel>();
			if (label != null && initParam.playerKadai.kadai != null && initParam.playerKadai.configKadaiItemRarity != null)
			{
				// This is the XP still needed, so 500 to activate with 320 earned puts 180 in the
				// label.
				int remainXP		= initParam.playerKadai.configKadaiItemRarity.xpToActivate - ChallengeProxy.GetKadaiXpWithPsuedo( initParam.playerKadai );

				if (remainXP > 0
					&& !initParam.playerKadai.kadai.achieved)
				{
					childTrans.gameObject.SetActive(true);
					label.text			= SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.WidgetKadaiSelectRemainValue", remainXP.ToString() );
					var titleTrans		= transform.FindChild("LabelRemainTitle");
					if (titleTrans != null && remainTitleText != null)
					{
						var titleLabel	= titleTrans.GetComponent<UILabel>();
						if (titleLabel != null)
						{
							titleLabel.text	= remainTitleText;
						}
					}
				}
				else
				{
					childTrans.gameObject.SetActive(false);
					childTrans		= transform.FindChild("LabelRemainTitle");
					if (childTrans != null)
					{
						label		= childTrans.GetComponent<UILabel>();
						if (label != null)
						{
							if (remainTitleText == null)
							{
								// The prefab's title is saved only the first time, so a later
								// Setup with XP still remaining can put it back.
								remainTitleText	= label.text;
							}
							label.text		= SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.WidgetKadaiSelectRemainAchieved");
						}
					}
				}
			}
		}

		childTrans		= transform.FindChild("LabelKadaiName");
		if (childTrans != null)
		{
			UILabel label		= childTrans.GetComponent<UILabel>();
			if (label != null && initParam.playerKadai.kadai != null && initParam.playerKadai.configKadaiItem != null)
			{
				label.text			= initParam.playerKadai.configKadaiItem.name;
			}
		}

		childTrans		= transform.FindChild("KadaiIcon");
		if (childTrans != null && initParam.playerKadai.kadai != null)
		{
			if (kadaiItem != null)
			{
				// Removes the icon from an earlier Setup so repeated calls do not stack icons.
				Destroy(kadaiItem.gameObject);
			}
			kadaiItem	= KadaiItem.Create(childTrans.gameObject, initParam.playerKadai, false, initParam.checkAchievedByXP);

			var widget	= childTrans.GetComponent<UIWidget>();
			if (widget != null)
			{
				// Shifts the icon's widgets above the slot's own depth.
				kadaiItem.AdjustDepth(widget.depth);
			}
		}

		childTrans		= transform.FindChild("PlayerIcon");
		if (childTrans != null && initParam.playerKadai.player != null)
		{
			if (playerItem == null) {
				playerItem				= PlayerItem.Create( childTrans.gameObject, initParam.playerKadai.player, null );
				playerItem.transform.localPosition	= new Vector3(0, 0, 0);
				playerItem.SetTapMode( PlayerListWindow.TapMode.NONE );
				playerItem.Position		= 0;

				// playerItemのBoxColliderを非活性化する
				var colliderAry			= childTrans.GetComponentsInChildren<BoxCollider>();
				foreach (var collider in colliderAry)
				{
					collider.enabled	= false;
				}
			} else {
				playerItem.SetPlayer(initParam.playerKadai.player);
			}
		}
	}

	public virtual void	Start()
	{

	}

	public virtual void	Update()
	{

	}
}
