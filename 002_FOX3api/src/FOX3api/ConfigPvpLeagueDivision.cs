/*
 * Holds one division's scoring and movement settings: match points for a win and a loss, with and
 * without Pk, a scorePoint, rank-up and rank-down thresholds given both as counts and as
 * percentages, seven float coefficients and five win streak values. All are plain numbers with no
 * cross-checks.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvpLeagueDivision : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string leagueName { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int matchLossByPkPoint { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int matchLossPoint { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int matchWinByPkPoint { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int matchWinPoint { get; set; }
[global::ProtoBuf.ProtoMember(6)]public int numberOfUsersToRankDown { get; set; }
[global::ProtoBuf.ProtoMember(7)]public int numberOfUsersToRankUp { get; set; }
/// <summary>
/// The percentages are ints with no range check, so values outside 0 to 100 pass through unchanged,
/// and nothing here chooses between the count form and the percentage form.
/// </summary>
[global::ProtoBuf.ProtoMember(8)]public int percentageOfUsersToRankDown { get; set; }
[global::ProtoBuf.ProtoMember(9)]public int percentageOfUsersToRankUp { get; set; }
[global::ProtoBuf.ProtoMember(10)]public int scorePoint { get; set; }
/// <summary>
/// Coefficients 0 to 6 occupy tags 11 to 17 as fixed 4-byte floats; a coefficient of 0 is not
/// written and reads back as 0.
/// </summary>
[global::ProtoBuf.ProtoMember(11)]public float tournamentWinCntCoeff0 { get; set; }
[global::ProtoBuf.ProtoMember(12)]public float tournamentWinCntCoeff1 { get; set; }
[global::ProtoBuf.ProtoMember(13)]public float tournamentWinCntCoeff2 { get; set; }
[global::ProtoBuf.ProtoMember(14)]public float tournamentWinCntCoeff3 { get; set; }
[global::ProtoBuf.ProtoMember(15)]public float tournamentWinCntCoeff4 { get; set; }
[global::ProtoBuf.ProtoMember(16)]public float tournamentWinCntCoeff5 { get; set; }
[global::ProtoBuf.ProtoMember(17)]public float tournamentWinCntCoeff6 { get; set; }
/// <summary>
/// Win streak members start at 2, using tags 18 to 22 for streaks 2 to 6; there is no winStreak1
/// member.
/// </summary>
[global::ProtoBuf.ProtoMember(18)]public int winStreak2 { get; set; }
[global::ProtoBuf.ProtoMember(19)]public int winStreak3 { get; set; }
[global::ProtoBuf.ProtoMember(20)]public int winStreak4 { get; set; }
[global::ProtoBuf.ProtoMember(21)]public int winStreak5 { get; set; }
[global::ProtoBuf.ProtoMember(22)]public int winStreak6 { get; set; }
}}
