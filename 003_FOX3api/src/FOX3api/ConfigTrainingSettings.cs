/*
 * Holds one training entry's settings as a protobuf-net contract with nine optional fields, tags 1
 * to 9: three strings, five ints and a TrainingType enum. Every field starts at "" or 0 to match
 * its DefaultValue, so those values are skipped on write and absent fields read back the same. The
 * class only stores values and checks none of them.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTrainingSettings : ConfigBaseObject
    {
        /// <summary>
        /// achievementText, boostedAchievementText and title are raw strings. An empty string is
        /// not written.
        /// </summary>
        private string _achievementText = "";
        [ProtoMember(1, IsRequired = false, Name = @"achievementText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string achievementText
        {
            get { return _achievementText; }
            set { _achievementText = value; }
        }

        private string _boostedAchievementText = "";
        [ProtoMember(2, IsRequired = false, Name = @"boostedAchievementText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boostedAchievementText
        {
            get { return _boostedAchievementText; }
            set { _boostedAchievementText = value; }
        }

        /// <summary>
        /// A plain int with no bound; no experience value is derived here.
        /// </summary>
        private int _expBase = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"expBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expBase
        {
            get { return _expBase; }
            set { _expBase = value; }
        }

        /// <summary>
        /// Stored as given. Nothing here compares it with any other value.
        /// </summary>
        private int _requiredPower = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"requiredPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requiredPower
        {
            get { return _requiredPower; }
            set { _requiredPower = value; }
        }

        /// <summary>
        /// reward1Probability and reward2Probability are independent ints. Nothing here requires
        /// them to sum to a total or stay in a range; for example, 70 and 50 round-trip unchanged.
        /// </summary>
        private int _reward1Probability = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"reward1Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reward1Probability
        {
            get { return _reward1Probability; }
            set { _reward1Probability = value; }
        }

        private int _reward2Probability = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"reward2Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reward2Probability
        {
            get { return _reward2Probability; }
            set { _reward2Probability = value; }
        }

        private string _title = "";
        [ProtoMember(7, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Sent as the varint of its underlying number. Value 0 is the default and is skipped.
        /// </summary>
        private TrainingType _trainingType = default(TrainingType);
        [ProtoMember(8, IsRequired = false, Name = @"trainingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(TrainingType))]
        public TrainingType trainingType
        {
            get { return _trainingType; }
            set { _trainingType = value; }
        }

        /// <summary>
        /// A plain int with no check. A 0 is not written and reads back as 0.
        /// </summary>
        private int _weight = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
    }
}
