/*
 * Holds one navigator record as a protobuf-net contract with fourteen optional fields, tags 1 to
 * 14. Each field sits behind a plain get/set property that does no checking. Strings start as "",
 * and numbers and enums start at 0, matching each DefaultValue attribute. A field left at that
 * value is not written, and a stream that lacks the field reads back as the same value.
 * conditionIds is the one repeated field here: it starts as an empty list, and reading a stream
 * fills it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    /// <summary>
    /// One navigator message: where it shows, when, and what it points at. The server sends the
    /// condition ids as conditionIdCsv, which ServerMasterData turns into conditionIds.
    /// </summary>
    [ProtoContract()]
    public partial class ConfigNavigatorDetail : ConfigBaseObject
    {
        /// <summary>
        /// Each string field starts as "" to agree with its DefaultValue(""). If the two differed,
        /// a value equal to the DefaultValue would be skipped on write and would come back on read
        /// as the initializer value instead.
        /// </summary>
        private string _action = "";
        /// <summary>
        /// The number is the wire tag, and the wire carries only that number, not the Name. Tags 1
        /// to 14 must stay as they are for stored or received bytes to map back to the same
        /// properties.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string action
        {
            get { return _action; }
            set { _action = value; }
        }

        private string _comment = "";
        [ProtoMember(2, IsRequired = false, Name = @"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Travels under its own tag 3, separate from conditionIds at tag 4. If both are set, both
        /// are written, and nothing in this class keeps them in step.
        /// </summary>
        private string _conditionIdCsv = "";
        [ProtoMember(3, IsRequired = false, Name = @"conditionIdCsv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string conditionIdCsv
        {
            get { return _conditionIdCsv; }
            set { _conditionIdCsv = value; }
        }

        /// <summary>
        /// Has no IsRequired or DefaultValue, so an empty list writes nothing. Since IsPacked is
        /// not set, each element is written as its own tagged varint. Reading adds elements to
        /// whatever list the property holds at the time.
        /// </summary>
        private List<int> _conditionIds = new List<int>();
        [ProtoMember(4, Name = @"conditionIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> conditionIds
        {
            get { return _conditionIds; }
            set { _conditionIds = value; }
        }

        /// <summary>
        /// Enum fields go on the wire as the varint of their underlying number. default(...) is the
        /// value 0, so a 0 is skipped on write and is also what an absent field reads back as.
        /// </summary>
        private ConfigDspLocationType _dspLocation = default(ConfigDspLocationType);
        [ProtoMember(5, IsRequired = false, Name = @"dspLocation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigDspLocationType))]
        public ConfigDspLocationType dspLocation
        {
            get { return _dspLocation; }
            set { _dspLocation = value; }
        }

        private ConfigNaviEffectTarget _effectTarget = default(ConfigNaviEffectTarget);
        [ProtoMember(6, IsRequired = false, Name = @"effectTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigNaviEffectTarget))]
        public ConfigNaviEffectTarget effectTarget
        {
            get { return _effectTarget; }
            set { _effectTarget = value; }
        }

        private ConfigNaviEffectType _effectType = default(ConfigNaviEffectType);
        [ProtoMember(7, IsRequired = false, Name = @"effectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigNaviEffectType))]
        public ConfigNaviEffectType effectType
        {
            get { return _effectType; }
            set { _effectType = value; }
        }

        private ConfigForwardToType _forwardTo = default(ConfigForwardToType);
        [ProtoMember(8, IsRequired = false, Name = @"forwardTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigForwardToType))]
        public ConfigForwardToType forwardTo
        {
            get { return _forwardTo; }
            set { _forwardTo = value; }
        }

        private string _image = "";
        [ProtoMember(9, IsRequired = false, Name = @"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// occurrence, priority and probability are plain ints with no range check. A 0 is not
        /// written. A negative value, encoded with TwosComplement, takes ten bytes as a varint.
        /// </summary>
        private int _occurrence = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"occurrence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int occurrence
        {
            get { return _occurrence; }
            set { _occurrence = value; }
        }

        private int _priority = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// No scale is applied: whatever int is stored here is sent and read back unchanged.
        /// </summary>
        private int _probability = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int probability
        {
            get { return _probability; }
            set { _probability = value; }
        }

        private ConfigScreenType _screen = default(ConfigScreenType);
        [ProtoMember(13, IsRequired = false, Name = @"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigScreenType))]
        public ConfigScreenType screen
        {
            get { return _screen; }
            set { _screen = value; }
        }

        /// <summary>
        /// Held as raw text; this class does not parse or check it.
        /// </summary>
        private string _season = "";
        [ProtoMember(14, IsRequired = false, Name = @"season", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string season
        {
            get { return _season; }
            set { _season = value; }
        }
    }
}
