/*
 * Adds a tutorial-advancing tap handler to the parent of the serialized button, but only when the
 * tutorial is unfinished. A tap advances the tutorial only if the tutorial is still unfinished at
 * that moment.
 */
using UnityEngine;
using RendaLor;
using Torravan;

public class HomeSwipeFooterPlate : MonoBehaviour
{
	#region Public Fields
	[SerializeField]
	private GameObject button;
	#endregion // Public Fields

	#region Public Methods
	public void ActivateTutorialButtonCheck(bool isTutorialFinished)
	{
		if (isTutorialFinished)
		{
		}
		else
		{
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(button.transform.parent.gameObject, OnClickTutorial);
		}
	}
	#endregion // Public Methods

	#region Private Methods
	private void OnClickTutorial(object param)
	{
		if (!TutorialProxy.instance.IsTutorialFinished)
		{
			TutorialHelper.instance.ProgressTutorial();
		}
	}
	#endregion // Private Methods
}
