/*
 * Holds the default sound configuration as one static object, along with the integer-backed labels
 * that code uses to name background music and sound effects. The default object lists music and
 * effect entries by id and clip name, maps three screen names to music id 0, and maps event-name
 * strings to effect ids in two bands, 0 to 15 and 100 to 161. The two static methods turn a label
 * into a clip name by handing it to the shared SoundProxy reached through SingletonMono, so their
 * result comes from that instance, not from anything here. The enums carry explicit values, so
 * changing a value changes what any stored or cast integer points at.
 */
using System.Collections.Generic;
using Torravan;
using FOX3api;

/// <summary>
/// Has no instance state: every member is static or a nested enum, so callers reach them as
/// SoundLabel.defaultConfigSound, SoundLabel.SELabel and so on. The defaultConfigSound field is
/// public, static and not readonly, so it is one shared object for the whole process, and any
/// caller can reassign it or edit its lists in place, which every later reader then sees. In its
/// lists, music id n carries the name bgm plus two digits (id 5 is bgm05) and effect id n carries
/// se plus three digits (id 7 is se007).
/// </summary>
public class SoundLabel
{
    //1000未満はreserve

    static public ConfigSound defaultConfigSound = new ConfigSound()
    {
        configBGM = new List<ConfigBGM>()
        {
            //Reserved BGM
            new ConfigBGM() { id = 0, name = "bgm00" },
            new ConfigBGM() { id = 1, name = "bgm01" },
            new ConfigBGM() { id = 2, name = "bgm02" },
            new ConfigBGM() { id = 3, name = "bgm03" },
            new ConfigBGM() { id = 4, name = "bgm04" },
            new ConfigBGM() { id = 5, name = "bgm05" },
            new ConfigBGM() { id = 6, name = "bgm06" },
            new ConfigBGM() { id = 7, name = "bgm07" },
            new ConfigBGM() { id = 8, name = "bgm08" },
            new ConfigBGM() { id = 9, name = "bgm09" },
            new ConfigBGM() { id = 10, name = "bgm10" },
            new ConfigBGM() { id = 11, name = "bgm11" },
            new ConfigBGM() { id = 12, name = "bgm12" },
            new ConfigBGM() { id = 13, name = "bgm13" },
        },
        //デフォルトのBGMはスクリーン依存
        configScreenToBGM = new List<ConfigScreenToBGM>()
        {
            new ConfigScreenToBGM(){id = 0,screenName = "Title"},
            new ConfigScreenToBGM(){id = 0,screenName = "TitleOption"},
            new ConfigScreenToBGM(){id = 0,screenName = "Download"},
        },
        //Reserved SE
        configSE = new List<ConfigSE>()
        {
            new ConfigSE(){id = 100,name = "se100"},
            new ConfigSE(){id = 101,name = "se101"},
            new ConfigSE(){id = 102,name = "se102"},
            new ConfigSE(){id = 108,name = "se108"},
            new ConfigSE(){id = 109,name = "se109"},
            new ConfigSE(){id = 0,name = "se000"},
            new ConfigSE(){id = 1,name = "se001"},
            new ConfigSE(){id = 2,name = "se002"},
            new ConfigSE(){id = 3,name = "se003"},
            new ConfigSE(){id = 4,name = "se004"},
            new ConfigSE(){id = 5,name = "se005"},
            new ConfigSE(){id = 6,name = "se006"},
            new ConfigSE(){id = 7,name = "se007"},
            new ConfigSE(){id = 8,name = "se008"},
            new ConfigSE(){id = 9,name = "se009"},
            new ConfigSE(){id = 10,name = "se010"},
            new ConfigSE(){id = 11,name = "se011"},
            new ConfigSE(){id = 12,name = "se012"},
            new ConfigSE(){id = 13,name = "se013"},
            new ConfigSE(){id = 14,name = "se014"},
            new ConfigSE(){id = 15,name = "se015"},

            new ConfigSE(){id = 100,name = "se100"},
            new ConfigSE(){id = 101,name = "se101"},
            new ConfigSE(){id = 102,name = "se102"},
            new ConfigSE(){id = 103,name = "se103"},
            new ConfigSE(){id = 104,name = "se104"},
            new ConfigSE(){id = 105,name = "se105"},
            new ConfigSE(){id = 106,name = "se106"},
            new ConfigSE(){id = 107,name = "se107"},
            new ConfigSE(){id = 108,name = "se108"},
            new ConfigSE(){id = 109,name = "se109"},
            new ConfigSE(){id = 110,name = "se110"},
            new ConfigSE(){id = 111,name = "se111"},
            new ConfigSE(){id = 112,name = "se112"},
            new ConfigSE(){id = 113,name = "se113"},
            new ConfigSE(){id = 114,name = "se114"},
            new ConfigSE(){id = 115,name = "se115"},
            new ConfigSE(){id = 116,name = "se116"},
            new ConfigSE(){id = 117,name = "se117"},
            new ConfigSE(){id = 118,name = "se118"},
            new ConfigSE(){id = 119,name = "se119"},
            new ConfigSE(){id = 120,name = "se120"},
            new ConfigSE(){id = 121,name = "se121"},
            new ConfigSE(){id = 122,name = "se122"},
            new ConfigSE(){id = 123,name = "se123"},
            new ConfigSE(){id = 124,name = "se124"},
            new ConfigSE(){id = 125,name = "se125"},
            new ConfigSE(){id = 126,name = "se126"},
            new ConfigSE(){id = 127,name = "se127"},
            new ConfigSE(){id = 128,name = "se128"},
            new ConfigSE(){id = 129,name = "se129"},
            new ConfigSE(){id = 130,name = "se130"},
            new ConfigSE(){id = 131,name = "se131"},
            new ConfigSE(){id = 132,name = "se132"},
            new ConfigSE(){id = 133,name = "se133"},
            new ConfigSE(){id = 134,name = "se134"},
            new ConfigSE(){id = 135,name = "se135"},
            new ConfigSE(){id = 136,name = "se136"},
            new ConfigSE(){id = 137,name = "se137"},
            new ConfigSE(){id = 138,name = "se138"},
            new ConfigSE(){id = 139,name = "se139"},
            new ConfigSE(){id = 140,name = "se140"},
            new ConfigSE(){id = 141,name = "se141"},
            new ConfigSE(){id = 142,name = "se142"},
            new ConfigSE(){id = 143,name = "se143"},
            new ConfigSE(){id = 144,name = "se144"},
            new ConfigSE(){id = 145,name = "se145"},
            new ConfigSE(){id = 146,name = "se146"},
            new ConfigSE(){id = 147,name = "se147"},
            new ConfigSE(){id = 148,name = "se148"},
            new ConfigSE(){id = 149,name = "se149"},
            new ConfigSE(){id = 150,name = "se150"},
            new ConfigSE(){id = 151,name = "se151"},
            new ConfigSE(){id = 152,name = "se152"},
            new ConfigSE(){id = 153,name = "se153"},
            new ConfigSE(){id = 154,name = "se154"},
            new ConfigSE(){id = 155,name = "se155"},
            new ConfigSE(){id = 156,name = "se156"},
            new ConfigSE(){id = 157,name = "se157"},
            new ConfigSE(){id = 158,name = "se158"},
            new ConfigSE(){id = 159,name = "se159"},
            new ConfigSE(){id = 160,name = "se160"},
            new ConfigSE(){id = 161,name = "se161"},
        },
        configEventToSE = new List<ConfigEventToSE>()
        {
            new ConfigEventToSE(){id = 0,eventName = "UserLevelUp"},
            new ConfigEventToSE(){id = 1,eventName = "ClubGradeUp"},
            new ConfigEventToSE(){id = 2,eventName = "SpTrainSuccess"},
            new ConfigEventToSE(){id = 3,eventName = "GachaPlay"},
            new ConfigEventToSE(){id = 4,eventName = "GachaResult_1_3"},
            new ConfigEventToSE(){id = 5,eventName = "GachaResult_4_6"},
            new ConfigEventToSE(){id = 6,eventName = "GachaResultLimited"},
            new ConfigEventToSE(){id = 7,eventName = "Goal"},
            new ConfigEventToSE(){id = 8,eventName = "GetReward"},
            new ConfigEventToSE(){id = 9,eventName = "Win"},
            new ConfigEventToSE(){id = 10,eventName = "Draw"},
            new ConfigEventToSE(){id = 11,eventName = "Lose"},
            new ConfigEventToSE(){id = 12,eventName = "SpKadaiGet"},
            new ConfigEventToSE(){id = 13,eventName = "SpKadaiSuccess"},
            new ConfigEventToSE(){id = 14,eventName = "BreakThrough"},
            new ConfigEventToSE(){id = 15,eventName = "Revolution"},

            new ConfigEventToSE(){id = 100,eventName = "Decide"},
            new ConfigEventToSE(){id = 101,eventName = "Cancel"},
            new ConfigEventToSE(){id = 102,eventName = "Back"},
            new ConfigEventToSE(){id = 103,eventName = "Tap"},
            new ConfigEventToSE(){id = 104,eventName = "Swipe"},
            new ConfigEventToSE(){id = 105,eventName = "Select"},
            new ConfigEventToSE(){id = 106,eventName = "SelectClear"},
            new ConfigEventToSE(){id = 107,eventName = "Invalid"},
            new ConfigEventToSE(){id = 108,eventName = "WindowOpen"},
            new ConfigEventToSE(){id = 109,eventName = "WindowClose"},

            new ConfigEventToSE(){id = 110,eventName = "RaiseGauge"},
            new ConfigEventToSE(){id = 111,eventName = "PlayerLevelUp"},
            new ConfigEventToSE(){id = 112,eventName = "TrainSuccess"},
            new ConfigEventToSE(){id = 113,eventName = "TrainSuccessBig"},
            new ConfigEventToSE(){id = 114,eventName = "TrainSuccessSuper"},

            new ConfigEventToSE(){id = 115,eventName = "TransitionShort"},
            new ConfigEventToSE(){id = 116,eventName = "TransitionLong"},
            new ConfigEventToSE(){id = 117,eventName = "KickMiddle"},
            new ConfigEventToSE(){id = 118,eventName = "KickStrong"},
            new ConfigEventToSE(){id = 119,eventName = "TrapWeak"},
            new ConfigEventToSE(){id = 120,eventName = "TrapStrong"},
            new ConfigEventToSE(){id = 121,eventName = "Sliding"},
            new ConfigEventToSE(){id = 122,eventName = "PostBar"},

            new ConfigEventToSE(){id = 123,eventName = "WhistleStart"},
            new ConfigEventToSE(){id = 124,eventName = "WhistleFaul"},
            new ConfigEventToSE(){id = 125,eventName = "WhistleEnd"},
            new ConfigEventToSE(){id = 126,eventName = "KadaiSign"},
            new ConfigEventToSE(){id = 127,eventName = "KadaiGet"},
            new ConfigEventToSE(){id = 128,eventName = "KadaiProgress"},
            new ConfigEventToSE(){id = 129,eventName = "KadaiSuccess"},
            new ConfigEventToSE(){id = 130,eventName = "KadaiShoot"},
            new ConfigEventToSE(){id = 131,eventName = "KadaiPass"},
            new ConfigEventToSE(){id = 132,eventName = "KadaiDribble"},
            new ConfigEventToSE(){id = 133,eventName = "KadaiDefence"},
            new ConfigEventToSE(){id = 134,eventName = "KadaiPhysical"},
            new ConfigEventToSE(){id = 135,eventName = "KadaiSpecial"},
            new ConfigEventToSE(){id = 136,eventName = "KadaiCoop"},
            new ConfigEventToSE(){id = 137,eventName = "MatchUpUI"},
            new ConfigEventToSE(){id = 138,eventName = "MatchUpAbility"},
            new ConfigEventToSE(){id = 139,eventName = "SpKick"},
            new ConfigEventToSE(){id = 140,eventName = "SpPlayer"},
            new ConfigEventToSE(){id = 141,eventName = "SpBallStart"},
            new ConfigEventToSE(){id = 142,eventName = "SpBallEnd"},
            new ConfigEventToSE(){id = 143,eventName = "SpDribbleBall"},
            new ConfigEventToSE(){id = 144,eventName = "SummaryNormal"},
            new ConfigEventToSE(){id = 145,eventName = "SummaryPerfect"},
            new ConfigEventToSE(){id = 146,eventName = "SummaryBad"},
            new ConfigEventToSE(){id = 147,eventName = "SummarySuccess"},
            new ConfigEventToSE(){id = 148,eventName = "SummaryFailure"},
            new ConfigEventToSE(){id = 149,eventName = "SummaryFocusOF"},
            new ConfigEventToSE(){id = 150,eventName = "SummaryFocusDF"},
            new ConfigEventToSE(){id = 151,eventName = "TrainingUI"},
            new ConfigEventToSE(){id = 152,eventName = "TrainingGetItem"},
            new ConfigEventToSE(){id = 153,eventName = "TrainingSuccess"},
            new ConfigEventToSE(){id = 154,eventName = "TrainingSuccessBig"},
            new ConfigEventToSE(){id = 155,eventName = "GachaPrepare"},
            new ConfigEventToSE(){id = 156,eventName = "GachaStart"},
            new ConfigEventToSE(){id = 157,eventName = "GachaDevide"},
            new ConfigEventToSE(){id = 158,eventName = "GachaFly"},
            new ConfigEventToSE(){id = 159,eventName = "GachaHitCircle"},
            new ConfigEventToSE(){id = 160,eventName = "GachaFlash"},
            new ConfigEventToSE(){id = 161,eventName = "GachaDecision"},
        }
    };
    //おまけ
    static public string GetSeClipName(SELabel label)
    {
        // Does no work of its own: the label goes to the SoundProxy fetched from SingletonMono on
        // each call, and the string that comes back is returned unchanged, so what SE_NONE or an
        // undefined value yields is decided by the proxy. The parameter is an SELabel, not an
        // SEEvent; SEEvent.Decide is 17, while 17 is not a defined SELabel member.
        return SingletonMono<SoundProxy>.instance.GetSeClipNameFromLabel(label);
    }
    /// <summary>
    /// クリップ名文字列を取得する
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    static public string GetBgmClipName(BGMLabel label)
    {
        // Follows the same delegation as GetSeClipName, but for music: the label goes to the
        // proxy's BGM lookup, and its answer is passed straight back. Any mapping from BGM_0003 to
        // a name such as bgm03 happens inside SoundProxy, not here.
        return SingletonMono<SoundProxy>.instance.GetBgmClipNameFromLabel(label);
    }

    /// <summary>
    /// FOX3用マスターに依存
    /// </summary>
    public enum BGMLabel
    {
        /// <summary>
        /// Uses -1 as the sentinel for no music, which lies outside every id in
        /// defaultConfigSound.configBGM, since those start at 0, so it cannot collide with a real
        /// entry.
        /// </summary>
        BGM_NONE = -1,
        //Reserved BGM
        BGM_0000 = 0,
        /// <summary>
        /// From BGM_0000 upward, the values equal the numeric ids in configBGM, so a cast keeps
        /// them aligned; for example, (int)BGM_0005 is 5, the id of the entry named bgm05.
        /// </summary>
        BGM_0001 = 1,
        BGM_0002 = 2,
        BGM_0003 = 3,
        BGM_0004 = 4,
        BGM_0005 = 5,
        BGM_0006 = 6,
        BGM_0007 = 7,
        BGM_0008 = 8,
        BGM_0009 = 9,
        BGM_0010 = 10,
        BGM_0011 = 11,
        BGM_0012 = 12,
        BGM_0013 = 13,
        /// <summary>
        /// BGM_0014 through BGM_0016 go past the default music list, whose highest id is 13, so
        /// these labels have no matching entry in defaultConfigSound.
        /// </summary>
        BGM_0014 = 14,
        BGM_0015 = 15,
        BGM_0016 = 16,
    }

    /// <summary>
    /// Names the sound-triggering events. Every name except BreakThrough_Failed also appears as an
    /// eventName string in defaultConfigSound.configEventToSE, but the numbers differ: this enum
    /// counts 0 to 78 without gaps, while the table uses 0 to 15 and 100 to 161. The two line up by
    /// name only; an integer cast from this enum lands on a different table id from the first
    /// shifted member onward.
    /// </summary>
    public enum SEEvent
    {
        /// <summary>
        /// Marks no event with -1, which falls outside 0 to 78, so it cannot be confused with
        /// UserLevelUp at 0.
        /// </summary>
        None = -1,
        /// <summary>
        /// From UserLevelUp through Revolution, the enum value equals the table id (0 to 15), so
        /// for this block alone a cast gives the same number that configEventToSE uses.
        /// </summary>
        UserLevelUp = 0,
        ClubGradeUp = 1,
        SpTrainSuccess = 2,
        GachaPlay = 3,
        GachaResult_1_3 = 4,
        GachaResult_4_6 = 5,
        GachaResultLimited = 6,
        Goal = 7,
        GetReward = 8,
        Win = 9,
        Draw = 10,
        Lose = 11,
        SpKadaiGet = 12,
        SpKadaiSuccess = 13,
        BreakThrough = 14,
        Revolution = 15,
        /// <summary>
        /// Takes value 16, which no entry of configEventToSE uses and no eventName there spells, so
        /// the default table gives this event no effect id.
        /// </summary>
        BreakThrough_Failed = 16,

        /// <summary>
        /// From here on, each value is 83 below its table id: Decide is 17 here and 100 in
        /// configEventToSE, and the same offset holds through GachaDecision, since 78 + 83 = 161.
        /// </summary>
        Decide = 17,
        Cancel = 18,
        Back = 19,
        Tap = 20,
        Swipe = 21,
        Select = 22,
        SelectClear = 23,
        Invalid = 24,
        WindowOpen = 25,
        WindowClose = 26,

        /// <summary>
        /// RaiseGauge through TrainSuccessSuper, 27 to 31, pair by name with table ids 110 to 114.
        /// </summary>
        RaiseGauge = 27,
        PlayerLevelUp = 28,
        TrainSuccess = 29,
        TrainSuccessBig = 30,
        TrainSuccessSuper = 31,

        /// <summary>
        /// TransitionShort at 32 pairs with table id 115 and starts a run that ends at PostBar, 39
        /// here and 122 in the table.
        /// </summary>
        TransitionShort = 32,
        TransitionLong = 33,
        KickMiddle = 34,
        KickStrong = 35,
        TrapWeak = 36,
        TrapStrong = 37,
        Sliding = 38,
        PostBar = 39,

        /// <summary>
        /// The three whistle events, 40 to 42, pair with table ids 123 to 125; note that the name
        /// WhistleFaul is spelled the same way in the table, which is what name matching relies on.
        /// </summary>
        WhistleStart = 40,
        WhistleFaul = 41,
        WhistleEnd = 42,

        /// <summary>
        /// The Kadai block, 43 to 53, maps to table ids 126 to 136 by the same offset; for example,
        /// KadaiShoot is 47 + 83 = 130.
        /// </summary>
        KadaiSign = 43,
        KadaiGet = 44,
        KadaiProgress = 45,
        KadaiSuccess = 46,
        KadaiShoot = 47,
        KadaiPass = 48,
        KadaiDribble = 49,
        KadaiDefence = 50,
        KadaiPhysical = 51,
        KadaiSpecial = 52,
        KadaiCoop = 53,

        /// <summary>
        /// MatchUpUI and MatchUpAbility, 54 and 55, pair with table ids 137 and 138.
        /// </summary>
        MatchUpUI = 54,
        MatchUpAbility = 55,

        SpKick = 56,
        SpPlayer = 57,

        SpBallStart = 58,
        SpBallEnd = 59,

        SpDribbleBall = 60,

        /// <summary>
        /// SummaryNormal through SummaryFocusDF, 61 to 67, pair with table ids 144 to 150.
        /// </summary>
        SummaryNormal = 61,
        SummaryPerfect = 62,
        SummaryBad = 63,
        SummarySuccess = 64,
        SummaryFailure = 65,
        SummaryFocusOF = 66,
        SummaryFocusDF = 67,

        TrainingUI = 68,
        TrainingGetItem = 69,
        TrainingSuccess = 70,
        TrainingSuccessBig = 71,

        /// <summary>
        /// GachaPrepare through GachaDecision, 72 to 78, pair with table ids 155 to 161, which are
        /// the last ids of the effect list.
        /// </summary>
        GachaPrepare = 72,
        GachaStart = 73,
        GachaDevide = 74,
        GachaFly = 75,
        GachaHitCircle = 76,
        GachaFlash = 77,
        /// <summary>
        /// Its table id, 161, is also the highest effect id in configSE, so the default
        /// configuration has no effect id beyond it.
        /// </summary>
        GachaDecision = 78,
    }
    /// <summary>
    /// FOX3用マスターに依存
    /// </summary>
    public enum SELabel
    {
        /// <summary>
        /// Marks no effect with -1, which is below the lowest configSE id of 0.
        /// </summary>
        SE_NONE = -1,
        //Reserved SE
        SE_0000 = 0,
        /// <summary>
        /// SELabel values equal the configSE ids directly, in two blocks, 0 to 16 and 100 to 161,
        /// with no members from 17 to 99. Casting an int from that gap to SELabel gives an
        /// undefined enum value rather than an error.
        /// </summary>
        SE_0001 = 1,
        SE_0002 = 2,
        SE_0003 = 3,
        SE_0004 = 4,
        SE_0005 = 5,
        SE_0006 = 6,
        SE_0007 = 7,
        SE_0008 = 8,
        SE_0009 = 9,
        SE_0010 = 10,
        SE_0011 = 11,
        SE_0012 = 12,
        SE_0013 = 13,
        SE_0014 = 14,
        SE_0015 = 15,
        /// <summary>
        /// SE_0016 has no entry in the default configSE, whose low block stops at 15.
        /// </summary>
        SE_0016 = 16,

        /// <summary>
        /// Starts the high block at 100 to match configSE ids 100 onward, so SE_0100 has the same
        /// number as the entry named se100.
        /// </summary>
        SE_0100 = 100,
        SE_0101 = 101,
        SE_0102 = 102,
        SE_0103 = 103,
        SE_0104 = 104,
        SE_0105 = 105,
        SE_0106 = 106,
        SE_0107 = 107,
        SE_0108 = 108,
        SE_0109 = 109,
        SE_0110 = 110,
        SE_0111 = 111,
        SE_0112 = 112,
        SE_0113 = 113,
        SE_0114 = 114,
        SE_0115 = 115,
        SE_0116 = 116,
        SE_0117 = 117,
        SE_0118 = 118,
        SE_0119 = 119,
        SE_0120 = 120,
        SE_0121 = 121,
        SE_0122 = 122,
        SE_0123 = 123,
        SE_0124 = 124,
        SE_0125 = 125,
        SE_0126 = 126,
        SE_0127 = 127,
        SE_0128 = 128,
        SE_0129 = 129,
        SE_0130 = 130,
        SE_0131 = 131,
        SE_0132 = 132,
        SE_0133 = 133,
        SE_0134 = 134,
        SE_0135 = 135,
        SE_0136 = 136,
        SE_0137 = 137,
        SE_0138 = 138,
        SE_0139 = 139,
        SE_0140 = 140,
        SE_0141 = 141,
        SE_0142 = 142,
        SE_0143 = 143,
        SE_0144 = 144,
        SE_0145 = 145,
        SE_0146 = 146,
        SE_0147 = 147,
        SE_0148 = 148,
        SE_0149 = 149,
        SE_0150 = 150,
        SE_0151 = 151,
        SE_0152 = 152,
        SE_0153 = 153,
        SE_0154 = 154,
        SE_0155 = 155,
        SE_0156 = 156,
        SE_0157 = 157,
        SE_0158 = 158,
        SE_0159 = 159,
        SE_0160 = 160,
        /// <summary>
        /// Ends at 161, the highest id in both configSE and configEventToSE, so no label here
        /// points past the default tables.
        /// </summary>
        SE_0161 = 161,
    }
}
