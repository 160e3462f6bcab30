/*
 * Describes one condition: a ConfigNaviConditionType, a name, a ConfigNaviOperatorType, a single
 * string value and a list of long values, all serialized by protobuf-net. The class only stores
 * these fields. It does not evaluate the condition or decide whether value or values applies.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigNaviCondition : ConfigBaseObject
    {
        private ConfigNaviConditionType _condition = default(ConfigNaviConditionType);
        [ProtoMember(1, IsRequired = false, Name = @"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigNaviConditionType))]
        public ConfigNaviConditionType condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Absent on the wire means the enum's zero member, so data that omits the operator reads
        /// back with default(ConfigNaviOperatorType).
        /// </summary>
        private ConfigNaviOperatorType _operatorType = default(ConfigNaviOperatorType);
        [ProtoMember(3, IsRequired = false, Name = @"operatorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigNaviOperatorType))]
        public ConfigNaviOperatorType operatorType
        {
            get { return _operatorType; }
            set { _operatorType = value; }
        }

        private string _value = "";
        [ProtoMember(4, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Repeated longs marked TwosComplement without IsPacked, so protobuf-net writes each
        /// number as its own field-5 varint; an empty list writes nothing and reads back empty.
        /// </summary>
        private List<long> _values = new List<long>();
        [ProtoMember(5, Name = @"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
