using System;
using System.Collections;
using UnityEngine;
using Torravan;

/// <summary>
/// Full-screen result of an official match for the club: the grade and league before, then the
/// ones after, with the promotion, relegation or stay animation. The tap button is left to the
/// screen that shows it.
/// </summary>
public class MatchResultStatus : MonoBehaviour
{
	private const string StateUp = "GradeUp";
	private const string StateDown = "GradeDown";
	private const string StateStay = "Stay";

	/// <summary>
	/// Time the result stays up when the prefab has no animation for it.
	/// </summary>
	private const float DefaultShowTime = 1.5f;

	public GameObject tapButtonObj;

	[SerializeField]
	private Animator m_Animator;
	[SerializeField]
	private Transform m_GradeIconRoot;

	private WidgetGradeIcon m_GradeIcon;

	/// <summary>
	/// beginCallback runs as the animation starts, finishedCallback once it has ended and the
	/// icon shows the grade and league after the match.
	/// </summary>
	public void StartAnimation(Action beginCallback, Action finishedCallback, int gradeBefore, int gradeAfter, int leagueBefore, int leagueAfter)
	{
		if (tapButtonObj != null)
		{
			tapButtonObj.SetActive(false);
		}
		if (m_GradeIcon == null)
		{
			WidgetGradeIcon.Options options = new WidgetGradeIcon.Options();
			GameObject root = (m_GradeIconRoot != null) ? m_GradeIconRoot.gameObject : gameObject;
			m_GradeIcon = WidgetGradeIcon.Create(root, options);
		}
		m_GradeIcon.SetGradeId(gradeBefore);
		m_GradeIcon.SetLeagueId(leagueBefore);

		string stateName = StateStay;
		if (gradeBefore < gradeAfter || (gradeBefore == gradeAfter && leagueBefore < leagueAfter))
		{
			stateName = StateUp;
		}
		else if (gradeAfter < gradeBefore || (gradeBefore == gradeAfter && leagueAfter < leagueBefore))
		{
			stateName = StateDown;
		}

		StartCoroutine(PlayAnimation(stateName, beginCallback, finishedCallback, gradeAfter, leagueAfter));
	}

	private IEnumerator PlayAnimation(string stateName, Action beginCallback, Action finishedCallback, int gradeAfter, int leagueAfter)
	{
		if (beginCallback != null)
		{
			beginCallback();
		}

		bool hasState = m_Animator != null && m_Animator.runtimeAnimatorController != null
			&& NorroLin.AnimatorHelper.IsExistState(m_Animator, stateName);
		float length = DefaultShowTime;
		if (hasState)
		{
			m_Animator.Play(stateName, 0, 0f);
			length = NorroLin.AnimatorHelper.GetAnimationClip(m_Animator.runtimeAnimatorController.animationClips, stateName).length;
		}

		// The icon turns to the new grade halfway through.
		yield return new WaitForSeconds(length * 0.5f);
		m_GradeIcon.SetGradeId(gradeAfter);
		m_GradeIcon.SetLeagueId(leagueAfter);
		yield return new WaitForSeconds(length * 0.5f);

		if (finishedCallback != null)
		{
			finishedCallback();
		}
	}
}
