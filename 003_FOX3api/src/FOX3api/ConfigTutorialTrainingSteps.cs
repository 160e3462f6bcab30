/*
 * Describes one tutorial training step as a protobuf-net contract with four optional fields, tags
 * 1 to 4: three ints and one string. The ints start at 0 and the string at "", matching their
 * DefaultValue attributes, so those values are left off the wire.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTutorialTrainingSteps : ConfigBaseObject
    {
        private int _bottomTrainingOption = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"bottomTrainingOption", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bottomTrainingOption
        {
            get { return _bottomTrainingOption; }
            set { _bottomTrainingOption = value; }
        }

        private int _middleTrainingOption = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"middleTrainingOption", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int middleTrainingOption
        {
            get { return _middleTrainingOption; }
            set { _middleTrainingOption = value; }
        }

        /// <summary>
        /// Carries its values as one text field, unlike the single ints at tags 1 and 2. This class
        /// does not split the text or check it.
        /// </summary>
        private string _topTrainingOptionCSV = "";
        [ProtoMember(3, IsRequired = false, Name = @"topTrainingOptionCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string topTrainingOptionCSV
        {
            get { return _topTrainingOptionCSV; }
            set { _topTrainingOptionCSV = value; }
        }

        /// <summary>
        /// An id of 0 and an absent field read back the same.
        /// </summary>
        private int _tutorialKadaiId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"tutorialKadaiId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tutorialKadaiId
        {
            get { return _tutorialKadaiId; }
            set { _tutorialKadaiId = value; }
        }
    }
}
