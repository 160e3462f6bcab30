/*
 * Describes one item as a protobuf-net contract of forty optional members on tags 1 to 40. They
 * cover text fields, two probability floats, strings whose names end in Csv, a position, five
 * primary stat slots of distance, rarity and type, four sub stat slots of rarity and type, and
 * targeting and trial values. Every property is a bare pass-through to its backing field, with no
 * validation or cross-checks between members. Members at their default are omitted when
 * serialized, so sparse items stay small. Wire compatibility rests on the tag numbers, not on the
 * property names or their order in this file.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiItem : ConfigBaseObject
    {
        private string _category = "";
        /// <summary>
        /// Strings use the length-delimited wire type. For tag 1 the key byte is (1 &lt;&lt; 3) | 2
        /// = 0x0A, followed by the UTF-8 byte length and the bytes, so "abc" is written as 0x0A
        /// 0x03 and three bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"category", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// description and name (tag 11) are independent strings, and nothing here derives one from
        /// the other or requires either to be non-empty.
        /// </summary>
        private string _description = "";
        [ProtoMember(2, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Each Csv-suffixed string is stored and serialized as one opaque string. This class does
        /// no splitting or parsing, so a value with commas, or an empty value, passes through
        /// unchanged.
        /// </summary>
        private string _dpmConditionCsv = "";
        [ProtoMember(3, IsRequired = false, Name = @"dpmConditionCsv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string dpmConditionCsv
        {
            get { return _dpmConditionCsv; }
            set { _dpmConditionCsv = value; }
        }

        /// <summary>
        /// FixedSize floats use the 32-bit fixed wire type and always take four value bytes. For
        /// tag 4 the key is (4 &lt;&lt; 3) | 5 = 0x25, so a set value of 0.5 costs five bytes in
        /// total, while 0 equals the default and is omitted.
        /// </summary>
        private float _dpmProbability = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"dpmProbability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float dpmProbability
        {
            get { return _dpmProbability; }
            set { _dpmProbability = value; }
        }

        private string _dpmTriggerActionCsv = "";
        [ProtoMember(5, IsRequired = false, Name = @"dpmTriggerActionCsv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string dpmTriggerActionCsv
        {
            get { return _dpmTriggerActionCsv; }
            set { _dpmTriggerActionCsv = value; }
        }

        /// <summary>
        /// effectDuration is an enum written as a varint. Its default is the enum's numeric zero,
        /// whatever name, if any, maps to it, and that zero is never written.
        /// </summary>
        private ConfigEffectDuration _effectDuration = default(ConfigEffectDuration);
        [ProtoMember(6, IsRequired = false, Name = @"effectDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigEffectDuration))]
        public ConfigEffectDuration effectDuration
        {
            get { return _effectDuration; }
            set { _effectDuration = value; }
        }

        /// <summary>
        /// The fire group (condition string, probability, trigger action string on tags 7 to 9) has
        /// the same three-member shape as the dpm group on tags 3 to 5. The two groups share no
        /// storage, so changing one leaves the other as it was.
        /// </summary>
        private string _fireConditionCsv = "";
        [ProtoMember(7, IsRequired = false, Name = @"fireConditionCsv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fireConditionCsv
        {
            get { return _fireConditionCsv; }
            set { _fireConditionCsv = value; }
        }

        /// <summary>
        /// Like dpmProbability, fireProbability is stored exactly as set. No setter clamps it, so
        /// values above 1, negatives or NaN are kept and, since they differ from 0, are serialized.
        /// </summary>
        private float _fireProbability = default(float);
        [ProtoMember(8, IsRequired = false, Name = @"fireProbability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float fireProbability
        {
            get { return _fireProbability; }
            set { _fireProbability = value; }
        }

        private string _fireTriggerActionCsv = "";
        [ProtoMember(9, IsRequired = false, Name = @"fireTriggerActionCsv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fireTriggerActionCsv
        {
            get { return _fireTriggerActionCsv; }
            set { _fireTriggerActionCsv = value; }
        }

        /// <summary>
        /// imageName is kept as a plain string. This class does not check that it names anything,
        /// and an empty value is simply omitted.
        /// </summary>
        private string _imageName = "";
        [ProtoMember(10, IsRequired = false, Name = @"imageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string imageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }

        private string _name = "";
        [ProtoMember(11, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// pos is an enum, not a coordinate pair, so it is written as a single varint key-and-value
        /// pair on tag 12.
        /// </summary>
        private ConfigKadaiPosition _pos = default(ConfigKadaiPosition);
        [ProtoMember(12, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKadaiPosition))]
        public ConfigKadaiPosition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// The five primary stat slots repeat one pattern of Distance, Rarity and Type on three
        /// consecutive tags. Slot n uses tags 13 + 3(n - 1) to 15 + 3(n - 1), so slot 1 takes 13 to
        /// 15 and slot 5 takes 25 to 27.
        /// </summary>
        private ConfigPlayerParameterDistance _primaryStat1Distance = default(ConfigPlayerParameterDistance);
        [ProtoMember(13, IsRequired = false, Name = @"primaryStat1Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerParameterDistance))]
        public ConfigPlayerParameterDistance primaryStat1Distance
        {
            get { return _primaryStat1Distance; }
            set { _primaryStat1Distance = value; }
        }

        /// <summary>
        /// Per-slot rarity is a plain int. This class holds no reference to a
        /// ConfigKadaiItemRarity, and a slot left entirely at zero adds nothing to the serialized
        /// output.
        /// </summary>
        private int _primaryStat1Rarity = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"primaryStat1Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int primaryStat1Rarity
        {
            get { return _primaryStat1Rarity; }
            set { _primaryStat1Rarity = value; }
        }

        private ConfigPlayerPrimaryParameter _primaryStat1Type = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(15, IsRequired = false, Name = @"primaryStat1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter primaryStat1Type
        {
            get { return _primaryStat1Type; }
            set { _primaryStat1Type = value; }
        }

        /// <summary>
        /// Slot 2 starts here. From tag 16 on, every key needs two varint bytes because (16
        /// &lt;&lt; 3) | 0 = 128 exceeds the 127 that one byte can hold. Each set member from here
        /// on therefore costs one byte more than those on tags 1 to 15.
        /// </summary>
        private ConfigPlayerParameterDistance _primaryStat2Distance = default(ConfigPlayerParameterDistance);
        [ProtoMember(16, IsRequired = false, Name = @"primaryStat2Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerParameterDistance))]
        public ConfigPlayerParameterDistance primaryStat2Distance
        {
            get { return _primaryStat2Distance; }
            set { _primaryStat2Distance = value; }
        }

        private int _primaryStat2Rarity = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"primaryStat2Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int primaryStat2Rarity
        {
            get { return _primaryStat2Rarity; }
            set { _primaryStat2Rarity = value; }
        }

        private ConfigPlayerPrimaryParameter _primaryStat2Type = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(18, IsRequired = false, Name = @"primaryStat2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter primaryStat2Type
        {
            get { return _primaryStat2Type; }
            set { _primaryStat2Type = value; }
        }

        /// <summary>
        /// Slot 3 takes tags 19 to 21 by the same formula; nothing links its values to slots 1 and
        /// 2.
        /// </summary>
        private ConfigPlayerParameterDistance _primaryStat3Distance = default(ConfigPlayerParameterDistance);
        [ProtoMember(19, IsRequired = false, Name = @"primaryStat3Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerParameterDistance))]
        public ConfigPlayerParameterDistance primaryStat3Distance
        {
            get { return _primaryStat3Distance; }
            set { _primaryStat3Distance = value; }
        }

        private int _primaryStat3Rarity = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"primaryStat3Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int primaryStat3Rarity
        {
            get { return _primaryStat3Rarity; }
            set { _primaryStat3Rarity = value; }
        }

        private ConfigPlayerPrimaryParameter _primaryStat3Type = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(21, IsRequired = false, Name = @"primaryStat3Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter primaryStat3Type
        {
            get { return _primaryStat3Type; }
            set { _primaryStat3Type = value; }
        }

        private ConfigPlayerParameterDistance _primaryStat4Distance = default(ConfigPlayerParameterDistance);
        [ProtoMember(22, IsRequired = false, Name = @"primaryStat4Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerParameterDistance))]
        public ConfigPlayerParameterDistance primaryStat4Distance
        {
            get { return _primaryStat4Distance; }
            set { _primaryStat4Distance = value; }
        }

        private int _primaryStat4Rarity = default(int);
        [ProtoMember(23, IsRequired = false, Name = @"primaryStat4Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int primaryStat4Rarity
        {
            get { return _primaryStat4Rarity; }
            set { _primaryStat4Rarity = value; }
        }

        private ConfigPlayerPrimaryParameter _primaryStat4Type = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(24, IsRequired = false, Name = @"primaryStat4Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter primaryStat4Type
        {
            get { return _primaryStat4Type; }
            set { _primaryStat4Type = value; }
        }

        /// <summary>
        /// Slot 5 ends the primary block at tag 27, and the Type member on tag 27 closes it.
        /// </summary>
        private ConfigPlayerParameterDistance _primaryStat5Distance = default(ConfigPlayerParameterDistance);
        [ProtoMember(25, IsRequired = false, Name = @"primaryStat5Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerParameterDistance))]
        public ConfigPlayerParameterDistance primaryStat5Distance
        {
            get { return _primaryStat5Distance; }
            set { _primaryStat5Distance = value; }
        }

        private int _primaryStat5Rarity = default(int);
        [ProtoMember(26, IsRequired = false, Name = @"primaryStat5Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int primaryStat5Rarity
        {
            get { return _primaryStat5Rarity; }
            set { _primaryStat5Rarity = value; }
        }

        private ConfigPlayerPrimaryParameter _primaryStat5Type = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(27, IsRequired = false, Name = @"primaryStat5Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter primaryStat5Type
        {
            get { return _primaryStat5Type; }
            set { _primaryStat5Type = value; }
        }

        /// <summary>
        /// The top-level rarity on tag 28 is stored separately from every per-slot rarity, and
        /// nothing here keeps them consistent with one another.
        /// </summary>
        private int _rarity = default(int);
        [ProtoMember(28, IsRequired = false, Name = @"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }

        /// <summary>
        /// The four sub stat slots have only Rarity and Type, two tags per slot. Slot n uses tags
        /// 29 + 2(n - 1) and 30 + 2(n - 1), so slot 1 takes 29 and 30 and slot 4 ends at tag 36.
        /// </summary>
        private int _subStat1Rarity = default(int);
        [ProtoMember(29, IsRequired = false, Name = @"subStat1Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int subStat1Rarity
        {
            get { return _subStat1Rarity; }
            set { _subStat1Rarity = value; }
        }

        /// <summary>
        /// Sub stat types use a different enum from the primary slots. A value cannot be moved from
        /// a primary Type member to a sub Type member without an explicit conversion.
        /// </summary>
        private ConfigPlayerSubParameter _subStat1Type = default(ConfigPlayerSubParameter);
        [ProtoMember(30, IsRequired = false, Name = @"subStat1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerSubParameter))]
        public ConfigPlayerSubParameter subStat1Type
        {
            get { return _subStat1Type; }
            set { _subStat1Type = value; }
        }

        private int _subStat2Rarity = default(int);
        [ProtoMember(31, IsRequired = false, Name = @"subStat2Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int subStat2Rarity
        {
            get { return _subStat2Rarity; }
            set { _subStat2Rarity = value; }
        }

        private ConfigPlayerSubParameter _subStat2Type = default(ConfigPlayerSubParameter);
        [ProtoMember(32, IsRequired = false, Name = @"subStat2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerSubParameter))]
        public ConfigPlayerSubParameter subStat2Type
        {
            get { return _subStat2Type; }
            set { _subStat2Type = value; }
        }

        private int _subStat3Rarity = default(int);
        [ProtoMember(33, IsRequired = false, Name = @"subStat3Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int subStat3Rarity
        {
            get { return _subStat3Rarity; }
            set { _subStat3Rarity = value; }
        }

        private ConfigPlayerSubParameter _subStat3Type = default(ConfigPlayerSubParameter);
        [ProtoMember(34, IsRequired = false, Name = @"subStat3Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerSubParameter))]
        public ConfigPlayerSubParameter subStat3Type
        {
            get { return _subStat3Type; }
            set { _subStat3Type = value; }
        }

        private int _subStat4Rarity = default(int);
        [ProtoMember(35, IsRequired = false, Name = @"subStat4Rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int subStat4Rarity
        {
            get { return _subStat4Rarity; }
            set { _subStat4Rarity = value; }
        }

        private ConfigPlayerSubParameter _subStat4Type = default(ConfigPlayerSubParameter);
        [ProtoMember(36, IsRequired = false, Name = @"subStat4Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerSubParameter))]
        public ConfigPlayerSubParameter subStat4Type
        {
            get { return _subStat4Type; }
            set { _subStat4Type = value; }
        }

        /// <summary>
        /// target is free text on tag 37, while targetTeam on tag 38 is an enum. The two are stored
        /// independently, and neither is checked against the other.
        /// </summary>
        private string _target = "";
        [ProtoMember(37, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }

        private ConfigTargetTeam _targetTeam = default(ConfigTargetTeam);
        [ProtoMember(38, IsRequired = false, Name = @"targetTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigTargetTeam))]
        public ConfigTargetTeam targetTeam
        {
            get { return _targetTeam; }
            set { _targetTeam = value; }
        }

        /// <summary>
        /// trialLimit is a signed int whose zero default is left off the wire. A negative limit is
        /// stored as given and would take ten bytes as a varint.
        /// </summary>
        private int _trialLimit = default(int);
        [ProtoMember(39, IsRequired = false, Name = @"trialLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trialLimit
        {
            get { return _trialLimit; }
            set { _trialLimit = value; }
        }

        /// <summary>
        /// triggerAction reuses ConfigPlayerPrimaryParameter, the enum of the primary stat Type
        /// members, so its values share that enum's range. At tag 40 it is the highest tag declared
        /// here, so a new member needs 41 or above.
        /// </summary>
        private ConfigPlayerPrimaryParameter _triggerAction = default(ConfigPlayerPrimaryParameter);
        [ProtoMember(40, IsRequired = false, Name = @"triggerAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigPlayerPrimaryParameter))]
        public ConfigPlayerPrimaryParameter triggerAction
        {
            get { return _triggerAction; }
            set { _triggerAction = value; }
        }
    }
}
