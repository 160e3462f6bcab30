/*
 * Shows one exchange entry: the item icon, title, description, cost and, for limited items, the
 * remaining buy count. The whole object acts as a button, and a click hands the widget itself to
 * the callback given in Setup. A limit of 0 means the count label is hidden and
 * UpdateRemainingCount does nothing. When the count reaches 0, the button is disabled and a gray
 * mask is shown; nothing here turns them back.
 */
using UnityEngine;
using Torravan;
using FOX3api;
public class WidgetPointExchange : MonoBehaviour 
{
	public delegate void OnExchangeDelegate( WidgetPointExchange widget );
	OnExchangeDelegate callback;
	
	SimpleSpriteButton button;
	
	/// <summary>
	/// Public so the page can read the clicked entry's cost and item id.
	/// </summary>
	public ConfigExchange item;
	
	public static void Setup( GameObject gameObject, ConfigExchange item, int remainingCount , OnExchangeDelegate callback ) 
	{
		WidgetPointExchange widget = gameObject.GetComponent<WidgetPointExchange>();
		widget.Init( item , remainingCount , callback );
	}
	
	/// <summary>
	/// Init calls this, and so does the page after an exchange. With 2 left the label shows 2; with
	/// 0 left the entry is also disabled.
	/// </summary>
	public void UpdateRemainingCount( int remainingCount )
	{
		if (item.limit != 0) {	
			Transform buttonTrans = transform.Find("Button");
			buttonTrans.Find("LabelLeftAmount").gameObject.GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey( "ShopAndPoint.Amount", remainingCount.ToString() ); 
			
			if (remainingCount == 0) {
				button.SetEnable( false, false );
				gameObject.transform.Find("GrayMask").gameObject.SetActive(true);
			}
		}
	}
	
	private void Init( ConfigExchange item, int remainingCount , OnExchangeDelegate callback ) 
	{
		this.callback = callback;
		
		this.item = item;
		 
		// The button sits on the root object, and its clicks go to OnClickExchange.
		button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>( gameObject, OnClickExchange , gameObject );
		button.useDisableColor = false;
		
		Transform transformButton = gameObject.transform.Find("Button");
		GameObject labelRemCount  = transformButton.Find("LabelLeftAmount").gameObject;
		
		ConfigItem icfg = ItemProxy.instance.GetConfigItemById ( item.itemId ); 
		GameObject icon = transformButton.Find("Icon").gameObject;
		WidgetCommonItem.Options iconOption = new WidgetCommonItem.Options();
		iconOption.itemId = item.itemId;
		// The icon's collider is turned off so the icon does not take touches itself.
		WidgetCommonItem.Create ( icon, iconOption ).gameObject.GetComponent<BoxCollider>().enabled = false;
		UILabel labelTitle = transformButton.Find("LabelTitle").gameObject.GetComponent<UILabel>();
		labelTitle.text = icfg.description;
		
		
		UILabel labelDescription = transformButton.Find("LabelDescription").gameObject.GetComponent<UILabel>();
		labelDescription.text = icfg.subdescription;
		
		// A limit of 0 hides the count label, and remainingCount is not used for the entry.
		if (item.limit == 0) {
			labelRemCount.SetActive (false);
		} 
		else 
		{
			UpdateRemainingCount (remainingCount);
		}
			
		UILabel labelReqPoint = transformButton.Find("LabelReqPointValue").gameObject.GetComponent<UILabel>();
		// A cost of 500 is shown as "500P".
		labelReqPoint.text = string.Format ("{0}P", item.cost);
		
		
	}
	
	/// <summary>
	/// Does nothing if no callback was given.
	/// </summary>
	void OnClickExchange( object param )
	{
		if (callback != null) 
		{
			callback( this );
		}
	}
}
