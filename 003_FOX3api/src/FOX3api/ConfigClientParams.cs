/*
 * Gathers client settings in one protobuf-net record derived from ConfigBaseObject. It holds a
 * banner rotation speed, two feature switches, two message patterns, two rarity thresholds, a team
 * rating coefficient, two rate-my-app triggers and a gacha group id. The eleven fields take
 * numbers 1 to 11 in alphabetical order of the property names. A new field must take 12 or later,
 * since the number, not the name, identifies it in saved data. Each value keeps its declared
 * default when its field is absent.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigClientParams : ConfigBaseObject
    {
        private float _bannerRotateSpeed = default(float);
        /// <summary>
        /// Four-byte float; a speed of 0 matches the default and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"bannerRotateSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float bannerRotateSpeed
        {
            get { return _bannerRotateSpeed; }
            set { _bannerRotateSpeed = value; }
        }

        private bool _disableFriendInvite = default(bool);
        /// <summary>
        /// Bools are written as a varint 0 or 1. false is the default, so only a true switch
        /// appears in the data, and an absent switch reads as false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"disableFriendInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool disableFriendInvite
        {
            get { return _disableFriendInvite; }
            set { _disableFriendInvite = value; }
        }

        private bool _disableSerialCode = default(bool);
        [ProtoMember(3, IsRequired = false, Name = @"disableSerialCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool disableSerialCode
        {
            get { return _disableSerialCode; }
            set { _disableSerialCode = value; }
        }

        private string _gachaShareMessagePattern = "";
        /// <summary>
        /// The pattern is stored as given, and this class fills nothing into it. An empty pattern
        /// is left out when writing.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"gachaShareMessagePattern", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gachaShareMessagePattern
        {
            get { return _gachaShareMessagePattern; }
            set { _gachaShareMessagePattern = value; }
        }

        private int _highRarityKadai = default(int);
        /// <summary>
        /// Both rarity thresholds are signed varints defaulting to 0. A negative value would take
        /// ten bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"highRarityKadai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int highRarityKadai
        {
            get { return _highRarityKadai; }
            set { _highRarityKadai = value; }
        }

        private int _highRarityPlayer = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"highRarityPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int highRarityPlayer
        {
            get { return _highRarityPlayer; }
            set { _highRarityPlayer = value; }
        }

        private string _inviteUserMessagePattern = "";
        [ProtoMember(7, IsRequired = false, Name = @"inviteUserMessagePattern", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inviteUserMessagePattern
        {
            get { return _inviteUserMessagePattern; }
            set { _inviteUserMessagePattern = value; }
        }

        private float _teamRatingCoefficient = default(float);
        /// <summary>
        /// Kept as a FixedSize float, so a coefficient like 1.5 round-trips exactly. 0 is the
        /// default and is omitted.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"teamRatingCoefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float teamRatingCoefficient
        {
            get { return _teamRatingCoefficient; }
            set { _teamRatingCoefficient = value; }
        }

        private int _triggerRateMyAppHPVisitCount = default(int);
        /// <summary>
        /// A count of 0 matches the default and is not written, so a zero count and a missing one
        /// read the same.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"triggerRateMyAppHPVisitCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int triggerRateMyAppHPVisitCount
        {
            get { return _triggerRateMyAppHPVisitCount; }
            set { _triggerRateMyAppHPVisitCount = value; }
        }

        private string _triggerRateMyAppLvlCSV = "";
        /// <summary>
        /// This is field 10, after field 9, only because of the alphabetical order of the names.
        /// The CSV is kept as one unparsed string.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"triggerRateMyAppLvlCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string triggerRateMyAppLvlCSV
        {
            get { return _triggerRateMyAppLvlCSV; }
            set { _triggerRateMyAppLvlCSV = value; }
        }

        private int _tutorialGachaGroupId = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"tutorialGachaGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tutorialGachaGroupId
        {
            get { return _tutorialGachaGroupId; }
            set { _tutorialGachaGroupId = value; }
        }
    }
}
