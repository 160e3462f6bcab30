/*
 * Pairs a list of square ids, kept as one string, with an integer y on field 2. The class derives
 * from no base class.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigFieldSquares
    {
        private string _squaresIdsList = "";
        /// <summary>
        /// The ids stay unparsed text here. An empty string is the default and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"squaresIdsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string squaresIdsList
        {
            get { return _squaresIdsList; }
            set { _squaresIdsList = value; }
        }

        private int _y = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
    }
}
