/*
 * A singleton component that, on creation, builds a pool of 20 touch particle effects under the UI
 * manager's top resident object and keeps them in effectList, each stopped and inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class TouchEffect : SingletonMono<TouchEffect>
{
    private int maxEffect = 20;
    private List<ParticleSystem> effectList = new List<ParticleSystem>();

	static public TouchEffect Create(GameObject go)
	{
        TouchEffect touchEffect = go.AddComponent<TouchEffect>();
        touchEffect.Init();
        return touchEffect;
	}

    void Init()
	{
        GameObject parent = SingletonMono<UIManager>.instance.topResident;
        // The holder sits at zero offset and unit scale under topResident, so the effects are
        // placed in its space; the holder and every effect share layer 18.
        GameObject goBoard = new GameObject("TouchEffect");
        goBoard.transform.SetParent(parent.transform);
        goBoard.transform.localPosition = new Vector3(0f, 0f, 0f);
        goBoard.transform.localScale = new Vector3(1f, 1f, 1f);
        goBoard.ChangeLayer(18);

        for (int i = 0; i < this.maxEffect; i++)
        {
            GameObject goCycloneBlue = BundleResource.Load<GameObject>("AnimationData/Assets/EffectPrefab/Touch_Effect.prefab");
            GameObject goTouchEffect = NGUITools.AddChild(goBoard, goCycloneBlue);
            goTouchEffect.ChangeLayer(18);

            ParticleSystem ps = goTouchEffect.GetComponent<ParticleSystem>();
            ps.Stop();

            effectList.Add(ps);
            goTouchEffect.SetActive(false);
        }
	}

	void Update()
	{
	}
}
