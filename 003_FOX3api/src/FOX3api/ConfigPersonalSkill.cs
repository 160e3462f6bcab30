/*
 * Describes one skill record as a protobuf-net contract with eighteen optional fields, tags 1 to
 * 18, each a plain get/set property with no validation. Bools, ints, floats and enums start at
 * false, 0 or 0.0, and strings start at "", matching their DefaultValue attributes. Those values
 * are left off the wire, and a missing field reads back as the same value. The min and max pairs
 * for effect value and probability are stored independently; nothing here orders them or ties them
 * to maxLevel.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigPersonalSkill : ConfigBaseObject2
    {
        /// <summary>
        /// Held as raw text. Nothing in this class parses it or checks it against the other fields.
        /// </summary>
        private string _activateCondition = "";
        [ProtoMember(1, IsRequired = false, Name = @"activateCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activateCondition
        {
            get { return _activateCondition; }
            set { _activateCondition = value; }
        }

        private string _description = "";
        [ProtoMember(2, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private ConfigSkillEffectType _effectType = default(ConfigSkillEffectType);
        [ProtoMember(3, IsRequired = false, Name = @"effectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigSkillEffectType))]
        public ConfigSkillEffectType effectType
        {
            get { return _effectType; }
            set { _effectType = value; }
        }

        /// <summary>
        /// Each of the four bool flags is written as varint 1 when true and skipped when false. On
        /// read, false and absent give the same result.
        /// </summary>
        private bool _isBallRequired = default(bool);
        [ProtoMember(4, IsRequired = false, Name = @"isBallRequired", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isBallRequired
        {
            get { return _isBallRequired; }
            set { _isBallRequired = value; }
        }

        private bool _isForDefense = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"isForDefense", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isForDefense
        {
            get { return _isForDefense; }
            set { _isForDefense = value; }
        }

        private bool _isForOffense = default(bool);
        [ProtoMember(6, IsRequired = false, Name = @"isForOffense", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isForOffense
        {
            get { return _isForOffense; }
            set { _isForOffense = value; }
        }

        private bool _isMatchUp = default(bool);
        [ProtoMember(7, IsRequired = false, Name = @"isMatchUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isMatchUp
        {
            get { return _isMatchUp; }
            set { _isMatchUp = value; }
        }

        /// <summary>
        /// Floats use FixedSize, so each value other than 0.0 takes four bytes plus its tag. A
        /// value of 0.0 equals the DefaultValue and is skipped.
        /// </summary>
        private float _maxEffectValue = default(float);
        [ProtoMember(8, IsRequired = false, Name = @"maxEffectValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float maxEffectValue
        {
            get { return _maxEffectValue; }
            set { _maxEffectValue = value; }
        }

        /// <summary>
        /// A plain int with no bound. Nothing here relates it to the min and max values or checks
        /// that it is positive.
        /// </summary>
        private int _maxLevel = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        /// <summary>
        /// Pairs with minProbability at tag 12, but each is sent on its own. For example,
        /// minProbability 0.25 with maxProbability left at 0 reads back as 0.25 and 0.0, so nothing
        /// here keeps min at or below max.
        /// </summary>
        private float _maxProbability = default(float);
        [ProtoMember(10, IsRequired = false, Name = @"maxProbability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float maxProbability
        {
            get { return _maxProbability; }
            set { _maxProbability = value; }
        }

        /// <summary>
        /// Pairs with maxEffectValue at tag 8 in the same independent way. For example,
        /// minEffectValue 5.0 with maxEffectValue 2.0 round-trips unchanged.
        /// </summary>
        private float _minEffectValue = default(float);
        [ProtoMember(11, IsRequired = false, Name = @"minEffectValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float minEffectValue
        {
            get { return _minEffectValue; }
            set { _minEffectValue = value; }
        }

        private float _minProbability = default(float);
        [ProtoMember(12, IsRequired = false, Name = @"minProbability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float minProbability
        {
            get { return _minProbability; }
            set { _minProbability = value; }
        }

        /// <summary>
        /// Held as text, so no ordering or lookup of rank values happens here.
        /// </summary>
        private string _rank = "";
        [ProtoMember(13, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// A plain varint int. A negative value is accepted and costs ten bytes on the wire.
        /// </summary>
        private int _stamina = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stamina
        {
            get { return _stamina; }
            set { _stamina = value; }
        }

        /// <summary>
        /// targetArea, targetParameter and targetPlayer are enums sent as the varint of their
        /// number. Value 0 is the default and is not written.
        /// </summary>
        private ConfigSkillTargetAreaType _targetArea = default(ConfigSkillTargetAreaType);
        [ProtoMember(15, IsRequired = false, Name = @"targetArea", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigSkillTargetAreaType))]
        public ConfigSkillTargetAreaType targetArea
        {
            get { return _targetArea; }
            set { _targetArea = value; }
        }

        /// <summary>
        /// 0 is both the default and what an absent field reads as, so a target id of 0 cannot be
        /// told apart from no id on the wire.
        /// </summary>
        private int _targetId = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int targetId
        {
            get { return _targetId; }
            set { _targetId = value; }
        }

        private ConfigSkillParameterType _targetParameter = default(ConfigSkillParameterType);
        [ProtoMember(17, IsRequired = false, Name = @"targetParameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigSkillParameterType))]
        public ConfigSkillParameterType targetParameter
        {
            get { return _targetParameter; }
            set { _targetParameter = value; }
        }

        private ConfigSkillTargetPlayerType _targetPlayer = default(ConfigSkillTargetPlayerType);
        [ProtoMember(18, IsRequired = false, Name = @"targetPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigSkillTargetPlayerType))]
        public ConfigSkillTargetPlayerType targetPlayer
        {
            get { return _targetPlayer; }
            set { _targetPlayer = value; }
        }
    }
}
