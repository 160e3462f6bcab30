/*
 * Builds the header manager UI object from a bundled prefab and places it under a given parent.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    public static Manager Create(GameObject parent)
    {
        GameObject gameObject = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/Header/Manager.prefab");
        gameObject = (Object.Instantiate(gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject);
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localScale = Vector3.one;
        // Uses integer division: a manualHeight of 1136 puts the object at y -568, and an odd 1137
        // also gives -568, since the division truncates toward zero.
        gameObject.transform.localPosition = new Vector3(0f, (float)(-Torravan.SingletonMono<Torravan.UIManager>.instance.uiRoot.manualHeight / 2), 0f);
        gameObject.SetActive(true);
        return gameObject.GetComponent<Manager>();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
