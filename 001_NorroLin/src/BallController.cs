/*
 * Moves the ball's Rigidbody, either teleporting it at rest or launching it so it reaches a chosen
 * point after a given time.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Rigidbody))]
public class BallController : GameBehaviour
{
    [SerializeField]
    private SphereCollider m_goalSphereCollider;

    private Rigidbody m_rigidbody;

    public SphereCollider GetGoalSphereCollider()
    {
        return m_goalSphereCollider;
    }

    public void ForcePosition(Vector3 pos)
    {
        base.GetTransform().position = pos;
        m_rigidbody.angularVelocity = Vector3.zero;
        m_rigidbody.velocity = Vector3.zero;
    }

    /// <summary>
    /// Solves p + v·t + a·t²/2 = futurePos for v. For example, a rise of (0,10,0) with t 2 and a
    /// (0,-10,0) gives (0,15,0). t must be nonzero.
    /// </summary>
    public void SetVelocity(Vector3 futurePos, float t, Vector3 a)
    {
        Vector3 velocity = -a * t * 0.5f + (futurePos - m_transform.position) / t;
        m_rigidbody.velocity = velocity;
    }

    protected override void Awake()
    {
        base.Awake();
        m_rigidbody = base.GetComponent<Rigidbody>();
    }
}
