/*
 * Carries friend-related settings as a protobuf-net message on ConfigBaseObject: an invitation
 * reward id with its title and message, activity texts and time-outs, friend and request caps, and
 * a request expiry count. Every member is optional, at tags 1 to 20. Ints and the enum go out as
 * varints, and strings go out as length-prefixed text. A member equal to its default (0, the empty
 * string, or the enum's zero value) is not written, so after reading, an absent field and a
 * defaulted one cannot be told apart. No member validates or clamps what it is given.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigFriends : ConfigBaseObject
    {
        /// <summary>
        /// Tag numbers must be unique among this class's own members, including any other part of
        /// this partial class. Changing one breaks reading of data encoded with the old number.
        /// </summary>
        private int _acceptInvitePresentId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"acceptInvitePresentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int acceptInvitePresentId
        {
            get { return _acceptInvitePresentId; }
            set { _acceptInvitePresentId = value; }
        }

        /// <summary>
        /// Starts as the empty string rather than null, so readers get "" when the field is absent.
        /// A null assigned here is skipped on write and comes back as "" after a round trip.
        /// </summary>
        private string _acceptInvitePresentMessage = "";
        [ProtoMember(2, IsRequired = false, Name = @"acceptInvitePresentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string acceptInvitePresentMessage
        {
            get { return _acceptInvitePresentMessage; }
            set { _acceptInvitePresentMessage = value; }
        }

        private string _acceptInvitePresentTitle = "";
        [ProtoMember(3, IsRequired = false, Name = @"acceptInvitePresentTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string acceptInvitePresentTitle
        {
            get { return _acceptInvitePresentTitle; }
            set { _acceptInvitePresentTitle = value; }
        }

        /// <summary>
        /// Stored as a plain int with no range check. Negative values are accepted but take ten
        /// bytes under TwosComplement varint encoding, and 0 is not written at all.
        /// </summary>
        private int _dailyMatchResetTime = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"dailyMatchResetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dailyMatchResetTime
        {
            get { return _dailyMatchResetTime; }
            set { _dailyMatchResetTime = value; }
        }

        /// <summary>
        /// The draw, lose, plain and win texts are four independent strings; nothing here picks one
        /// by match outcome, so that choice rests with whoever reads them.
        /// </summary>
        private string _friendlyMatchActivityDrawText = "";
        [ProtoMember(5, IsRequired = false, Name = @"friendlyMatchActivityDrawText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string friendlyMatchActivityDrawText
        {
            get { return _friendlyMatchActivityDrawText; }
            set { _friendlyMatchActivityDrawText = value; }
        }

        private string _friendlyMatchActivityLoseText = "";
        [ProtoMember(6, IsRequired = false, Name = @"friendlyMatchActivityLoseText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string friendlyMatchActivityLoseText
        {
            get { return _friendlyMatchActivityLoseText; }
            set { _friendlyMatchActivityLoseText = value; }
        }

        private string _friendlyMatchActivityText = "";
        [ProtoMember(7, IsRequired = false, Name = @"friendlyMatchActivityText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string friendlyMatchActivityText
        {
            get { return _friendlyMatchActivityText; }
            set { _friendlyMatchActivityText = value; }
        }

        /// <summary>
        /// Written as an integer varint like the int members. Its default, the enum's zero value,
        /// is omitted on write and is what an absent field reads back as.
        /// </summary>
        private ConfigMatchActivityType _friendlyMatchActivityType = default(ConfigMatchActivityType);
        [ProtoMember(8, IsRequired = false, Name = @"friendlyMatchActivityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigMatchActivityType))]
        public ConfigMatchActivityType friendlyMatchActivityType
        {
            get { return _friendlyMatchActivityType; }
            set { _friendlyMatchActivityType = value; }
        }

        private string _friendlyMatchActivityWinText = "";
        [ProtoMember(9, IsRequired = false, Name = @"friendlyMatchActivityWinText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string friendlyMatchActivityWinText
        {
            get { return _friendlyMatchActivityWinText; }
            set { _friendlyMatchActivityWinText = value; }
        }

        /// <summary>
        /// Uses the same optional varint handling as the other ints, so a value of 0 and a missing
        /// value read back alike.
        /// </summary>
        private int _friendlyMatchTP = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"friendlyMatchTP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int friendlyMatchTP
        {
            get { return _friendlyMatchTP; }
            set { _friendlyMatchTP = value; }
        }

        private string _gachaActivityText = "";
        [ProtoMember(11, IsRequired = false, Name = @"gachaActivityText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gachaActivityText
        {
            get { return _gachaActivityText; }
            set { _gachaActivityText = value; }
        }

        /// <summary>
        /// The int passes through exactly as stored, with no unit conversion or bound check; 0
        /// cannot be told apart from absent.
        /// </summary>
        private int _gachaActivityTimeOutMS = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"gachaActivityTimeOutMS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gachaActivityTimeOutMS
        {
            get { return _gachaActivityTimeOutMS; }
            set { _gachaActivityTimeOutMS = value; }
        }

        /// <summary>
        /// Kept as one raw string. Nothing in this class splits or parses it, so any format rules
        /// live with the code that reads it.
        /// </summary>
        private string _gachaRarityForActivityCSV = "";
        [ProtoMember(13, IsRequired = false, Name = @"gachaRarityForActivityCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gachaRarityForActivityCSV
        {
            get { return _gachaRarityForActivityCSV; }
            set { _gachaRarityForActivityCSV = value; }
        }

        private string _leagueActivityText = "";
        [ProtoMember(14, IsRequired = false, Name = @"leagueActivityText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string leagueActivityText
        {
            get { return _leagueActivityText; }
            set { _leagueActivityText = value; }
        }

        /// <summary>
        /// Same unchecked int handling as the gacha time-out; a negative number is stored and read
        /// back unchanged.
        /// </summary>
        private int _leagueActivityTimeOutMS = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"leagueActivityTimeOutMS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leagueActivityTimeOutMS
        {
            get { return _leagueActivityTimeOutMS; }
            set { _leagueActivityTimeOutMS = value; }
        }

        private int _matchActivityTimeOutMS = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"matchActivityTimeOutMS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int matchActivityTimeOutMS
        {
            get { return _matchActivityTimeOutMS; }
            set { _matchActivityTimeOutMS = value; }
        }

        /// <summary>
        /// Caps such as this one are plain ints. Nothing here stops a negative value or makes the
        /// received and sent request caps agree with the friend cap.
        /// </summary>
        private int _maxNumberOfFriends = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"maxNumberOfFriends", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxNumberOfFriends
        {
            get { return _maxNumberOfFriends; }
            set { _maxNumberOfFriends = value; }
        }

        private int _maxNumberOfRequestReceived = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"maxNumberOfRequestReceived", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxNumberOfRequestReceived
        {
            get { return _maxNumberOfRequestReceived; }
            set { _maxNumberOfRequestReceived = value; }
        }

        private int _maxNumberOfRequestSent = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"maxNumberOfRequestSent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxNumberOfRequestSent
        {
            get { return _maxNumberOfRequestSent; }
            set { _maxNumberOfRequestSent = value; }
        }

        /// <summary>
        /// Read back as given, with no check; its default of 0 is not serialized.
        /// </summary>
        private int _requestExpirationInNumberOfDays = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"requestExpirationInNumberOfDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requestExpirationInNumberOfDays
        {
            get { return _requestExpirationInNumberOfDays; }
            set { _requestExpirationInNumberOfDays = value; }
        }
    }
}
