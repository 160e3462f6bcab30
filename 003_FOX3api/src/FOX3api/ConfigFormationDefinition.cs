/*
 * Defines one formation: a description, a name and eleven position ids, position1Id to
 * position11Id, stored as signed integers. Field numbers follow the alphabetical order of the
 * property names, so description is 1 and name is 2. The position ids run 3 to 13 in text order,
 * where position10Id and position11Id sort before position1Id. Code that reads this data by field
 * number must use this mapping rather than assume that position n sits on field n.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigFormationDefinition : ConfigBaseObject
    {
        private string _description = "";
        /// <summary>
        /// Both strings default to empty and are left out when empty. They are stored as given,
        /// with no localization applied here.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _position10Id = default(int);
        /// <summary>
        /// For example, position10Id is field 3 and position11Id is field 4, because position10Id
        /// sorts before position1Id when compared as text.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"position10Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position10Id
        {
            get { return _position10Id; }
            set { _position10Id = value; }
        }

        private int _position11Id = default(int);
        /// <summary>
        /// position11Id sits on field 4. These numbers stay fixed even if new names are added
        /// between existing ones.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"position11Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position11Id
        {
            get { return _position11Id; }
            set { _position11Id = value; }
        }

        private int _position1Id = default(int);
        /// <summary>
        /// position1Id takes field 5, so the first position comes after the tenth and eleventh in
        /// encoded order. That order has no effect on the decoded values.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"position1Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position1Id
        {
            get { return _position1Id; }
            set { _position1Id = value; }
        }

        private int _position2Id = default(int);
        /// <summary>
        /// Positions 2 to 9 take fields 6 to 13; each field number equals the position number plus
        /// 4.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"position2Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position2Id
        {
            get { return _position2Id; }
            set { _position2Id = value; }
        }

        private int _position3Id = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"position3Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position3Id
        {
            get { return _position3Id; }
            set { _position3Id = value; }
        }

        private int _position4Id = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"position4Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position4Id
        {
            get { return _position4Id; }
            set { _position4Id = value; }
        }

        private int _position5Id = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"position5Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position5Id
        {
            get { return _position5Id; }
            set { _position5Id = value; }
        }

        private int _position6Id = default(int);
        /// <summary>
        /// position6Id is field 10, so field number 10 does not mean position10Id.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"position6Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position6Id
        {
            get { return _position6Id; }
            set { _position6Id = value; }
        }

        private int _position7Id = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"position7Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position7Id
        {
            get { return _position7Id; }
            set { _position7Id = value; }
        }

        private int _position8Id = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"position8Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position8Id
        {
            get { return _position8Id; }
            set { _position8Id = value; }
        }

        private int _position9Id = default(int);
        /// <summary>
        /// A position id of 0 matches the DefaultValue and is not written. An unset position and a
        /// position with id 0 therefore read back the same.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"position9Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position9Id
        {
            get { return _position9Id; }
            set { _position9Id = value; }
        }
    }
}
