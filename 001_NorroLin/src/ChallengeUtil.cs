/*
 * Static helpers for challenge mode: display names for player parameters, kadai filtering and
 * counting per story category, turn checks on a ChallengeStatusReport, CSV parsing, refreshing
 * selected kadai from local player data, and an easing curve. CalcNoAchivedKadaiNum counts through
 * CheckDefaultFiltering, which relies on IsUniqueKadai. GetNextSceneName decides through
 * IsNextLastTurn, and AllUpdateSelectedChallengeLadaiList applies UpdatePlayerKadaiKadaiData to
 * each selected entry.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using Torravan;

public class ChallengeUtil
{
    /// <summary>
    /// ステータスパラメーター名称取得.
    /// </summary>
    public static string GetParameterName( ConfigPlayerPrimaryParameter parameter )
    {
        // Unlisted values give an empty string.
        switch ( parameter ) {
        case ConfigPlayerPrimaryParameter.PAS:
            return "PAS";

        case ConfigPlayerPrimaryParameter.DRI:
            return "DRI";

        case ConfigPlayerPrimaryParameter.SHO:
            return "SHO";

        case ConfigPlayerPrimaryParameter.DEF:
            return "DEF";

        case ConfigPlayerPrimaryParameter.PHY:
            return "PHY";

        default:
            return string.Empty;
        }
    }

    /// <summary>
    /// ステータスパラメーター名称スプライト名取得.
    /// </summary>
    public static string GetParameterSpriteName( ConfigPlayerPrimaryParameter parameter )
    {
        // Same mapping as GetParameterName with a Common_Pentagon prefix; unlisted values also
        // give an empty string.
        switch( parameter ){
        case ConfigPlayerPrimaryParameter.PAS:
            return "Common_PentagonPAS";

        case ConfigPlayerPrimaryParameter.DRI:
            return "Common_PentagonDRI";

        case ConfigPlayerPrimaryParameter.SHO:
            return "Common_PentagonSHO";

        case ConfigPlayerPrimaryParameter.DEF:
            return "Common_PentagonDEF";

        case ConfigPlayerPrimaryParameter.PHY:
            return "Common_PentagonPHY";

        default:
            return string.Empty;
        }
    }

    /// <summary>
    /// 入力された課題がユニークかチェックする.
    /// </summary>
    /// <returns>ユニークな場合true</returns>
    /// <param name="playerKadai">課題.</param>
    public static bool IsUniqueKadai( KadaiProxy.PlayerKadai playerKadai )
    {
        if ( playerKadai.isSkill ) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// デフォルトのフィルターチェック.
    /// </summary>
    /// <returns>チェック結果.</returns>
    /// <param name="playerKadai">課題.</param>
    /// <param name="rarityMin">レアリティ最小値.</param>
    /// <param name="rarityMax">レアリティ最大値</param>
    /// <param name="isUnique">ユニークかどうか.</param>
    public static bool CheckDefaultFiltering( KadaiProxy.PlayerKadai playerKadai, int rarityMin, int rarityMax, bool isUnique = false )
    {
        // Passes only when the kadai's rarity equals rarityMax exactly and its skill flag matches
        // isUnique. With rarityMax 3 and isUnique false, a rarity-3 non-skill kadai passes, while
        // a rarity-3 skill kadai or a rarity-2 kadai fails.
        int rarity = playerKadai.configKadaiItem.rarity;

        if ( rarity == rarityMax  ) {
            if ( IsUniqueKadai(playerKadai) ) {
                if ( isUnique ) {
                    return true;
                }
            } else
            {
                if (!isUnique)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 指定カテゴリーに募集中の課題の数を求める.
    /// </summary>
    /// <returns>指定カテゴリーに募集中の課題の数.</returns>
    /// <param name="story">カテゴリー.</param>
    public static int CalcNoAchivedKadaiNum(ConfigChallengeStory story)
    {
        int num = 0;
        // Counts the player's active kadais whose rarity equals the story's rarity and whose skill
        // flag matches a Skill ability type.
        List<KadaiProxy.PlayerKadai> activeKadai = SingletonMono<KadaiProxy>.instance.GetPlayerActiveKadais();

        for(int i=0; i<activeKadai.Count; i++)
        {
            if ( CheckDefaultFiltering(
                activeKadai[i]
                , 0
                , story.kadaiRarity
                , story.abilityType == ConfigAbilityType.Skill ) )
            {
                num++;
            }
        }

        return num;
    }

    /// <summary>
    /// 現在ターン数が試合かのチェック.
    /// </summary>
    /// <returns>judge</returns>
    /// <param name="repo">チャレンジ情報</param>
    public static bool IsNowTurnMatch( ChallengeStatusReport repo )
    {
        // A null report counts as not a match turn.
        if ( repo == null ) return false;

        if ( IsMatchOfTurn(repo, repo.turnSchedule.currentTurn) ) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 指定ターンが試合かチェック.
    /// </summary>
    /// <returns>judge</returns>
    /// <param name="repo">チャレンジ情報</param>
    /// <param name="turnNo">ターン番号</param>
    public static bool IsMatchOfTurn( ChallengeStatusReport repo, int turnNo )
    {
        // matchPositions holds turn numbers, and a null list means no match turns. repo and its
        // turnSchedule must be non-null here, since only IsNowTurnMatch checks repo.
        if ( repo.turnSchedule.matchPositions != null ) {
            for ( int i=0; i<repo.turnSchedule.matchPositions.Count; ++i ) {
                if ( repo.turnSchedule.matchPositions[i] == turnNo ) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 現在ターン数は超えているかのチェック.
    /// </summary>
    /// <returns>judge</returns>
    /// <param name="repo">チャレンジ情報</param>
    public static bool IsOverLastTurn( ChallengeStatusReport repo )
    {
        // A null report counts as past the end; with totalTurns 10, turn 11 returns true and turn
        // 10 returns false.
        if ( repo == null ) return true;

        if ( repo.turnSchedule.currentTurn > repo.turnSchedule.totalTurns ) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 次ターンが最大かどうかチェック
    /// </summary>
    /// <returns>judge</returns>
    /// <param name="repo">チャレンジ情報</param>
    public static bool IsNextLastTurn( ChallengeStatusReport repo )
    {
        if ( repo == null ) return true;

        // Unlike IsOverLastTurn this uses >=, so turn 10 of 10 already returns true; a null report
        // also returns true.
        if ( repo.turnSchedule.currentTurn >= repo.turnSchedule.totalTurns ) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 次ターンに進でいいかをチェック
    /// </summary>
    /// <returns>judge</returns>
    /// <param name="repo">チャレンジ情報</param>
    public static SceneManager.SceneName GetNextSceneName(ChallengeStatusReport repo)
    {
        // With 10 turns, turn 9 leads to ChallengeTrainingSelect, while turn 10 or a null report
        // leads to ChallengeTrainingFinish.
        if ( IsNextLastTurn( repo ) ) {
            return SceneManager.SceneName.ChallengeTrainingFinish;
        }

        return SceneManager.SceneName.ChallengeTrainingSelect;
    }

    /// <summary>
    /// 休みかどうかチェック
    /// </summary>
    /// <returns>judge</returns>
    public static bool IsTrainingTypeRest( TrainingType trainingType)
    {
        if ( trainingType == TrainingType.Rest ) return true;
        return false;
    }

    /// <summary>
    /// CSV 文字列でデータを受け取り, 整数配列に変換します
    /// つまり、1,2,3,4,5に→リスト<int> {1,2,3,4,5}で変換
    /// </summary>
    public static List<int> CsvToInt(string csv)
    {
        if (string.IsNullOrEmpty(csv))
        {
            // Null or empty input gives null, not an empty list.
            return null;
        }

        // Empty entries are dropped, so "1,,2," gives {1, 2}; a non-numeric entry makes int.Parse
        // throw.
        string[] stringArray = csv.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
        List<int> intList = new List<int>();
        for (int i = 0; i < stringArray.Length; ++i)
        {
            intList.Add(int.Parse(stringArray[i]));
        }
        return intList;
    }

    /// <summary>
    /// 課題の達成状態を最新の選手データで更新する.
    /// </summary>
    public static KadaiProxy.PlayerKadai UpdatePlayerKadaiKadaiData(KadaiProxy.PlayerKadai playerKadai)
    {
        // Without a player nothing changes and the input is returned as given.
        if (playerKadai.player != null)
        {
            // 課題達成状態は Player 内にあります.各方を更新する
            playerKadai.player = PlayerProxy.instance.GetLocalPlayer(playerKadai.player.inventoryId);
            // Slot -1 takes its state from whether the player is training a kadai; other slots are
            // refreshed only for skills.
            if (playerKadai.slotId == -1)
            {
                if (playerKadai.player.inTrainingKadai == null)
                {
                    // ランダムにセットされているときは
                    playerKadai.kadai.xp = playerKadai.configKadaiItemRarity.xpToActivate; // xp は活成の最大値に
                    playerKadai.kadai.achieved = true; // 達成済みフラグ オン
                }
                else
                {
                    // 訓練中の課題なのでトレーニング中の課題で更新
                    playerKadai.kadai = playerKadai.player.inTrainingKadai;
                }
            }
            else if (playerKadai.isSkill)
            {
                //  必殺の場合
                foreach (KeyValuePair<int, Kadai> pair in playerKadai.player.kadaiSkills)
                {
                    // Takes the first skill kadai with the same id; if none matches, the kadai is
                    // left as it was.
                    if (playerKadai.kadaiId == pair.Value.id)
                    {
                        playerKadai.kadai = pair.Value;
                        break;
                    }
                }
            }
        }

        return playerKadai;
    }

    /// <summary>
    /// 選択中のチャレンジ課題をすべて更新する.
    /// </summary>
    public static void AllUpdateSelectedChallengeLadaiList()
    {
        // Refreshes each selected entry and writes the result back, so the list holds the
        // refreshed kadai.
        int count = SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList.Count;
        for (int i = 0; i < count; ++i)
        {
            KadaiProxy.PlayerKadai playerKadai = SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[i].playerKadai;
            playerKadai = UpdatePlayerKadaiKadaiData(playerKadai);
            SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[i].playerKadai = playerKadai;
        }
    }

    /// <summary>
    /// Exponential ease-out from start toward end. For 0 to 100, value 0 gives 0, value 0.5 gives
    /// 96.875, and value 1 gives about 99.90, just short of end.
    /// </summary>
    public static float EaseOutExpo (float start, float end, float value)
    {
        end -= start;
        return end * ( -Mathf.Pow( 2.0f, -10.0f * value) + 1.0f ) + start;
    }
}
