/*
 * Holds the animation controller that the divergence result scene reads after it takes this
 * component from its UI object.
 */
using UnityEngine;

public class ParamsDivergenceResult : MonoBehaviour
{
    public UIAnimDivergenceUnlock animCtrl;
}
