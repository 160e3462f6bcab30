/*
 * Drives a goal net's cloth. The cloth simulates and renders only while this component is enabled,
 * collides with one sphere supplied by the caller, and can drop accumulated transform motion.
 */
using UnityEngine;

public class GoalController : GameBehaviour
{
    [SerializeField]
    private Cloth m_goalCloth;

    private SkinnedMeshRenderer skinnedMeshRenderer;

    protected override void Awake()
    {
        base.Awake();
        skinnedMeshRenderer = m_goalCloth.gameObject.GetComponent<SkinnedMeshRenderer>();
    }

    private void OnEnable()
    {
        m_goalCloth.enabled = true;
        skinnedMeshRenderer.enabled = true;
    }

    private void OnDisable()
    {
        m_goalCloth.enabled = false;
        skinnedMeshRenderer.enabled = false;
    }

    /// <summary>
    /// Replaces any previous colliders with a single pair. Because second is null, Unity treats it
    /// as a plain sphere rather than a capsule.
    /// </summary>
    public void SetClothCollider(SphereCollider collider)
    {
        ClothSphereColliderPair[] sphereColliders = new ClothSphereColliderPair[1]
        {
            new ClothSphereColliderPair
            {
                first = collider,
                second = null
            }
        };
        m_goalCloth.sphereColliders = sphereColliders;
    }

    public void ClearClothMotion()
    {
        m_goalCloth.ClearTransformMotion();
    }
}
