/*
 * Turns the placeholders under Pitch/Button into clickable area-number buttons. Each placeholder
 * gets a prefab button, keyed and labelled by its integer name. A click highlights the chosen area
 * in red and remembers it. The close button reports the choice to the owning DebugPlayListMenu
 * through UpdateAreaNoText and hides the pitch. Create must be used, because Init is what wires up
 * the owner.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

namespace NorroLin
{
	public class DebugAreaSelect : MonoBehaviour
	{
		DebugPlayListMenu debugPlayListMenu;
		
		GameObject pitch;

		Dictionary<int, SimpleSpriteButton> buttonList = new Dictionary<int, SimpleSpriteButton>();

		/// <summary>
		/// -1 means no area has been picked yet, and OnClickClose skips reporting while the value
		/// is negative.
		/// </summary>
		int startAreaNo = -1;

		public static DebugAreaSelect Create(GameObject go,DebugPlayListMenu debugPlayListMenu)
		{
			DebugAreaSelect instance = go.AddComponent<DebugAreaSelect>();
			instance.Init(debugPlayListMenu);
			return instance;
		}
	
		void Init (DebugPlayListMenu debugPlayListMenu)
		{
			this.debugPlayListMenu = debugPlayListMenu;
			GameObject buttonBase = BundleResource.Load<GameObject>("Debug/NorroLin/AreaNoButton.prefab");

			Transform button = transform.FindChild("Pitch/Button");

			for (int i = 0; i < button.childCount; i++)
			{
				Transform child = button.GetChild(i);

				UISprite sprite = child.gameObject.GetComponent<UISprite>();
				if(sprite != null){
					Object.Destroy(sprite);	
				}
				GameObject newButton = NGUITools.AddChild (child.gameObject, buttonBase);
				// Every placeholder name must parse as an int, or int.Parse throws. If two
				// children share a number, the later one replaces the earlier in buttonList.
				int buttonAreaNo = int.Parse(child.name);
				SimpleSpriteButton simpleButton = 
					SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(newButton, OnClickArea,buttonAreaNo);
				simpleButton.SetLabel(child.name);

				buttonList[buttonAreaNo] = simpleButton;
			}

			Transform closeButton = transform.FindChild("Pitch/ButtonClose");
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(closeButton.gameObject,OnClickClose);

			Transform pitchTrans = transform.FindChild("Pitch");
			pitch = pitchTrans.gameObject;
		}

		void Update () {
	
		}
		
		public void SetActive(bool flag)
		{
			pitch.SetActive(flag);
		}
		
		void OnClickArea(object param)
		{
			int areaNo = (int)param;
			// All labels are reset to white first, so only the last area clicked stays red.
			foreach(KeyValuePair<int, SimpleSpriteButton> kvp in buttonList)
			{
				SimpleSpriteButton button = kvp.Value;
				button.SetLabelColor(Color.white);
			}
			buttonList[areaNo].SetLabelColor(Color.red);

			startAreaNo = areaNo;

		}
		
		void OnClickClose(object param)
		{
			// Closing without a pick just hides the pitch and leaves the menu's area text
			// unchanged.
			if(startAreaNo >= 0){
				debugPlayListMenu.UpdateAreaNoText(startAreaNo);
			}
			pitch.SetActive(false);
		}

		public int GetStartAreaNo()
		{
			return startAreaNo;
		}
	}	
}
