/*
 * Contains static helpers: one converts a division ID into a grade number within its league, and
 * one maps a scene name string to the scene enum value.
 */
using System;

using UnityEngine;
using FOX3api;
using Torravan;


public class MenuUtil {
	//-----------------------------------
	//リーグIDから現在の自分のリーグ数を取得
	//--------------------------------
	public static int ConvertDivisionIdToGrade( int divisionId ) {
		// These defaults of 10 divisions with division 1 at the top are used when HomeProxy does
		// not exist or the league lookup finds nothing.
		int myTotalDivisionNumber = 10;
		int topDivisionId = 1;
		int leagueId = 0;
		if( SingletonMono<HomeProxy>.instance != null ) {
			leagueId = SingletonMono<HomeProxy>.instance.SearchLeagueIdFromAllDivisions( divisionId );
			{
				var league = SingletonMono<HomeProxy>.instance.GetLeagueDivision( leagueId );
				if( league != null ) {
					myTotalDivisionNumber = league.numberOfDivisions;
				}
			}
			topDivisionId = SingletonMono<HomeProxy>.instance.GetDivisionIdOnLeagueTop( leagueId );
		}

		if( topDivisionId < 0 ) {
			//リーグが解除されていない場合はトップにしておく
			topDivisionId = 1; 
		}

		// Counts down from the top division. With 10 divisions, top ID 1 and divisionId 3, the
		// grade is 10 - (3 - 1) = 8. The result is then clamped to the range 1 through the number
		// of divisions.
		int grade =  myTotalDivisionNumber - ( divisionId - topDivisionId);
		if( grade <= 0 ) {
			grade = 1;
		}
		if( grade > myTotalDivisionNumber ) {
			grade = myTotalDivisionNumber;
		}
		return grade;
	}

	public static Torravan.SceneManager.SceneName ConvertSceneNumberFromName( string name ) {
		// The match is exact and case-sensitive against the enum member names; a null or unknown
		// name returns Invalid.
		foreach ( Torravan.SceneManager.SceneName value in System.Enum.GetValues(typeof(Torravan.SceneManager.SceneName) )) {
			if( name == value.ToString() ) {
				return value; 
			}
		}
		return Torravan.SceneManager.SceneName.Invalid; 
	}
}
