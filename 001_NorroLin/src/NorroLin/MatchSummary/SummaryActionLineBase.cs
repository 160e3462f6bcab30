/*
 * Draws a summary action line from one point toward another. SetDistance stores the callback,
 * resets the timers, and turns the object about Y so its local +Z faces the target. The
 * broken-line subclass reveals child parts along local Z one by one during Update, then waits
 * WaitingTime, fires the callback once and stops in Finish. Both phases are timed with
 * JuegoSceneManager.speedPlayback, and SetPause freezes either of them.
 */
using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
    public class SummaryActionLineBase : MonoBehaviour
    {
        /// <summary>
        /// 線が伸びるまで時間
        /// </summary>
        protected float TotalTime = 0.3f;
        /// <summary>
        /// 線が伸びきってからの待機時間
        /// </summary>
        protected float WaitingTime = 0.18f;

        protected MatchDef.TeamSide m_Side;

        protected float m_TotalDistance;

        /// <summary>
        /// Interval between revealed parts. SetDistance resets it to 0, and at 0 the reveal loop
        /// shows every part in one frame and ends on the length check.
        /// </summary>
        protected float m_TimePerMark = 0f;

        protected float m_TotalTimer = 0f;
        protected float m_MarkTimer = 0f;
        protected float m_WaitingTimer = 0f;

        protected System.Action m_Callback;

        protected Step m_Step;
        /// <summary>
        /// Step to return to on unpause; SetPause only ever stores Update or Wait here.
        /// </summary>
        private Step m_StepBeforePause = Step.Update;

        protected virtual void Init(MatchDef.TeamSide side)
        {
            m_Side = side;
        }

        /// <summary>
        /// Angle and position are set in local space, and the object keeps its own height. Nothing
        /// in these two classes moves m_Step from Init to Update.
        /// </summary>
        public virtual void SetDistance(Vector3 from, Vector3 to, System.Action callback)
        {
            m_Callback = callback;

            m_Step = Step.Init;
            m_TotalDistance = CalcDistance(from, to);
            m_TimePerMark = 0f;
            m_TotalTimer = 0f;
            m_MarkTimer = 0f;
            m_WaitingTimer = 0f;

            Transform tf = this.transform;
            // Example: from (0,0,0) to (1,0,1) gives atan2(1,1), which is 45 degrees.
            tf.localEulerAngles = new Vector3(0, CalcAngle(from, to), 0);
            tf.localPosition = new Vector3(from.x, tf.localPosition.y, from.z);
        }

        protected virtual bool UpdateMark()
        {
            return true;
        }

        protected virtual void UpdateMarkFinish()
        {
        }

        /// <summary>
        /// Pause and Finish both count as not moving.
        /// </summary>
        public bool IsMoving()
        {
            return m_Step == Step.Update || m_Step == Step.Wait;
        }

        /// <summary>
        /// Unpausing resumes the phase the line was in when paused; lines that were not moving are
        /// left as they are.
        /// </summary>
        public void SetPause(bool isPause)
        {
            if (isPause)
            {
                if (IsMoving())
                {
                    m_StepBeforePause = m_Step;
                    m_Step = Step.Pause;
                }
            }
            else if (m_Step == Step.Pause)
            {
                m_Step = m_StepBeforePause;
            }
        }

        public void Hide()
        {
            m_Step = Step.Init;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns true while still waiting, and false once the scaled timer passes WaitingTime.
        /// </summary>
        protected bool UpdateWaiting()
        {
            var speed = SingletonMono<JuegoSceneManager>.instance.speedPlayback;

            m_WaitingTimer += Time.deltaTime * speed;
            if (WaitingTime < m_WaitingTimer) {
                return false;
            }
            return true;
        }
        protected float CalcDistance(Vector3 from, Vector3 to)
        {
            return (to - from).magnitude;
        }

        protected float CalcAngle(Vector3 from, Vector3 to)
        {
            // Passing x before z makes 0 degrees point along +Z, so the Y rotation aims local +Z
            // at the target.
            float angle = Mathf.Atan2(to.x - from.x, to.z - from.z);
            return angle * Mathf.Rad2Deg;
        }

        protected enum Step
        {
            Init,
            Update,
            Pause,
            Wait,
            Finish,
        }
    }

    public class SummaryActionLineBaseBroken : SummaryActionLineBase
    {
        protected GameObject m_PartsPrefab;
        protected float m_PartsLength;
        protected Transform[] m_Parts;
        protected int m_PartsIndex;

        /// <summary>
        /// The part prefab is loaded once here and reused by InstantiateParts.
        /// </summary>
        protected virtual void Init(MatchDef.TeamSide side, string prefabPath, float partsLength)
        {
            base.Init(side);

            m_PartsPrefab = Torravan.BundleResource.Load<GameObject>(prefabPath);
            m_PartsLength = partsLength;
        }

        public override void SetDistance(Vector3 from, Vector3 to, System.Action callback)
        {
            base.SetDistance(from, to, callback);

            // Restarts the reveal from the first part; parts already shown are not hidden here.
            m_PartsIndex = 0;
        }

        /// <summary>
        /// Parts are created inactive, placed at positionZ along the line and given the team line
        /// material for m_Side. The prefab needs an FBX child with a MeshRenderer.
        /// </summary>
        protected Transform InstantiateParts(GameObject prefab, float positionZ)
        {
            var obj = GameObject.Instantiate<GameObject>(prefab);
            obj.transform.SetParent(this.transform);
            obj.transform.localPosition = new Vector3(0f, 0f, positionZ);
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            var mr = obj.transform.FindChild("FBX").GetComponent<MeshRenderer>();
            mr.sharedMaterial = MatchSummaryPlayerMaterial.instance.GetTeamActionLineColorMaterial(m_Side);

            obj.SetActive(false);
            return obj.transform;
        }

        /// <summary>
        /// Update hands over to Wait when UpdateMark reports done. Wait calls the callback once and
        /// moves to Finish, so the callback cannot fire again.
        /// </summary>
        void Update()
        {
            switch (m_Step)
            {
                case Step.Init:
                break;
                case Step.Update:
                    {
                        if (UpdateMark() == false)
                        {
                            UpdateMarkFinish();
                            m_Step = Step.Wait;
                        }
                        break;
                    }
                case Step.Pause:
                break;
                case Step.Wait:
                    {
                        if (UpdateWaiting() == false)
                        {
                            if (m_Callback != null)
                            {
                                m_Callback();
                            }
                            m_Step = Step.Finish;
                        }
                    }
                break;
                case Step.Finish:
                break;
            }
        }

        /// <summary>
        /// Returns false when TotalTime is used up or the last part is shown. The while loop can
        /// show several parts in one frame: with m_TimePerMark 0.05 and 0.12 scaled seconds, it
        /// shows two parts and carries 0.02.
        /// </summary>
        protected override bool UpdateMark()
        {
            var speed = SingletonMono<JuegoSceneManager>.instance.speedPlayback;

            var deltaTime = Time.deltaTime * speed;
            m_TotalTimer += deltaTime;
            if (TotalTime <= m_TotalTimer)
            {
                return false;
            }
            m_MarkTimer += deltaTime;
            while (m_TimePerMark <= m_MarkTimer)
            {
                m_MarkTimer -= m_TimePerMark;
                m_Parts[m_PartsIndex].gameObject.SetActive(true);
                ++m_PartsIndex;
                if (m_Parts.Length <= m_PartsIndex)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows every part, so the line is complete even when TotalTime ran out before all parts
        /// were revealed.
        /// </summary>
        protected override void UpdateMarkFinish()
        {
            for (int i = 0, max = m_Parts.Length; i < max; ++i)
            {
                m_Parts[i].gameObject.SetActive(true);
            }
        }
    }
}
