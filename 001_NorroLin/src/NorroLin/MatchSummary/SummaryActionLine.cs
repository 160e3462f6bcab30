using UnityEngine;
using FOX3api;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// Action line drawn in the summary from a player or the ball to where the action goes: a row
	/// of marks, one per PartsLength, lit one after another over TotalTime in the team's colour.
	/// </summary>
	public class SummaryActionLine : SummaryActionLineBaseBroken
	{
		private const string PartsPrefabPath = "Init/MatchBundles/MatchSummary/Prefabs/ActionLine/MatchSummary_LineParts.prefab";
		private const float PartsLength = 1.0f;

		public static SummaryActionLine Create(GameObject parent, MatchDef.TeamSide side, PlayerActionType action)
		{
			GameObject go = new GameObject("ActionLine_" + side + "_" + action);
			go.transform.SetParent(parent.transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			SummaryActionLine line = go.AddComponent<SummaryActionLine>();
			line.Init(side, PartsPrefabPath, PartsLength);
			return line;
		}

		/// <summary>
		/// Lays the marks out along the new distance and starts lighting them.
		/// </summary>
		public override void SetDistance(Vector3 from, Vector3 to, System.Action callback)
		{
			base.SetDistance(from, to, callback);

			if (m_Parts != null)
			{
				for (int i = 0; i < m_Parts.Length; i++)
				{
					if (m_Parts[i] != null)
					{
						Destroy(m_Parts[i].gameObject);
					}
				}
			}

			int count = Mathf.Max(1, (int)(m_TotalDistance / m_PartsLength));
			m_Parts = new Transform[count];
			for (int i = 0; i < count; i++)
			{
				m_Parts[i] = InstantiateParts(m_PartsPrefab, i * m_PartsLength);
			}
			m_TimePerMark = TotalTime / count;

			gameObject.SetActive(true);
			m_Step = Step.Update;
		}
	}
}
