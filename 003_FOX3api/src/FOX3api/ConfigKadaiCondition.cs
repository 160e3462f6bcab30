/*
 * Holds one condition as a protobuf-net contract: a check type, a check value, an arithmetic
 * operator, and two operands, each with its own string parameter, on tags 1 to 7. The class has no
 * logic of its own. Each property only reads or writes its backing field, so the object just
 * carries these seven values through serialization. Every member starts at zero or an empty
 * string. Because of its DefaultValue attribute, a member holding that default is left off the
 * wire, and a reader that finds it absent keeps the same default.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiCondition : ConfigBaseObject
    {
        private ConfigKadaiOperatorType _checkType = default(ConfigKadaiOperatorType);
        /// <summary>
        /// The enum members on tags 1, 3, 4 and 6 are written as varints of the enum's numeric
        /// value. Tag 1 gets the one-byte key 0x08, which is (1 &lt;&lt; 3) | 0 for the varint wire
        /// type.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"checkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKadaiOperatorType))]
        public ConfigKadaiOperatorType checkType
        {
            get { return _checkType; }
            set { _checkType = value; }
        }

        private string _checkValue = "";
        [ProtoMember(2, IsRequired = false, Name = @"checkValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string checkValue
        {
            get { return _checkValue; }
            set { _checkValue = value; }
        }

        private ConfigKadaiArithmeticOperator _conditionOperator = default(ConfigKadaiArithmeticOperator);
        [ProtoMember(3, IsRequired = false, Name = @"conditionOperator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKadaiArithmeticOperator))]
        public ConfigKadaiArithmeticOperator conditionOperator
        {
            get { return _conditionOperator; }
            set { _conditionOperator = value; }
        }

        /// <summary>
        /// operand1 and operand2 share one enum type, and each has its own parameter string on the
        /// next tag. Swapping the operands therefore means swapping both pairs of fields together.
        /// </summary>
        private ConfigKadaiConditionOperand _operand1 = default(ConfigKadaiConditionOperand);
        [ProtoMember(4, IsRequired = false, Name = @"operand1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKadaiConditionOperand))]
        public ConfigKadaiConditionOperand operand1
        {
            get { return _operand1; }
            set { _operand1 = value; }
        }

        private string _operand1Parameter = "";
        [ProtoMember(5, IsRequired = false, Name = @"operand1Parameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operand1Parameter
        {
            get { return _operand1Parameter; }
            set { _operand1Parameter = value; }
        }

        private ConfigKadaiConditionOperand _operand2 = default(ConfigKadaiConditionOperand);
        [ProtoMember(6, IsRequired = false, Name = @"operand2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKadaiConditionOperand))]
        public ConfigKadaiConditionOperand operand2
        {
            get { return _operand2; }
            set { _operand2 = value; }
        }

        private string _operand2Parameter = "";
        [ProtoMember(7, IsRequired = false, Name = @"operand2Parameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operand2Parameter
        {
            get { return _operand2Parameter; }
            set { _operand2Parameter = value; }
        }
    }
}
