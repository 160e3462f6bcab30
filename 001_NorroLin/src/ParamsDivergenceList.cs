using UnityEngine;

/// <summary>
/// Scene references for the divergence difficulty and league list screen.
/// </summary>
public class ParamsDivergenceList : MonoBehaviour
{
    public GameObject scrollListObj;
    public GameObject infoButtonObj;
    public UILabel eventEndTimeLabel;
    public UILabel eventPointLabel;
}
