/*
 * Appends the name passed to each OnAnimationEvent call to a public list, in call order.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaHelper : MonoBehaviour
{
		public List<string> animationEvents = new List<string>();

		void OnAnimationEvent(string name) 
		{
				animationEvents.Add(name);
		}
}
