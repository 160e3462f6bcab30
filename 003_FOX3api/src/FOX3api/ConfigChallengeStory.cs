/*
 * Defines one challenge story record as a protobuf-net contract derived from ConfigBaseObject. It
 * holds an ability type, a rarity and a manager id, three CSV text fields, a ticket cost and a
 * turn count. Field numbers 1 to 8 follow the alphabetical order of the property names. A new
 * property therefore needs the next unused number rather than a slot in that order, because
 * renumbering would misread existing data.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigChallengeStory : ConfigBaseObject
    {
        private ConfigAbilityType _abilityType = default(ConfigAbilityType);
        /// <summary>
        /// The enum is sent as its integer value in a varint. Its default(ConfigAbilityType) value
        /// is skipped when writing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"abilityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigAbilityType))]
        public ConfigAbilityType abilityType
        {
            get { return _abilityType; }
            set { _abilityType = value; }
        }

        private int _kadaiRarity = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"kadaiRarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kadaiRarity
        {
            get { return _kadaiRarity; }
            set { _kadaiRarity = value; }
        }

        private int _managerId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"managerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int managerId
        {
            get { return _managerId; }
            set { _managerId = value; }
        }

        private string _matchesGroupsCSV = "";
        /// <summary>
        /// Each CSV field holds one raw string, and this class neither splits nor checks it. An
        /// empty string is the default and is not written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"matchesGroupsCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string matchesGroupsCSV
        {
            get { return _matchesGroupsCSV; }
            set { _matchesGroupsCSV = value; }
        }

        private string _matchesPositionsCSV = "";
        [ProtoMember(5, IsRequired = false, Name = @"matchesPositionsCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string matchesPositionsCSV
        {
            get { return _matchesPositionsCSV; }
            set { _matchesPositionsCSV = value; }
        }

        private int _requiredTickets = default(int);
        /// <summary>
        /// Like the other ints here, a value of 0 is not written and a missing field reads as 0. A
        /// ticket cost of 0 therefore cannot be told apart from an absent one.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"requiredTickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requiredTickets
        {
            get { return _requiredTickets; }
            set { _requiredTickets = value; }
        }

        private string _specialPatternCSV = "";
        [ProtoMember(7, IsRequired = false, Name = @"specialPatternCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string specialPatternCSV
        {
            get { return _specialPatternCSV; }
            set { _specialPatternCSV = value; }
        }

        private int _trainingTurns = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"trainingTurns", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trainingTurns
        {
            get { return _trainingTurns; }
            set { _trainingTurns = value; }
        }
    }
}
