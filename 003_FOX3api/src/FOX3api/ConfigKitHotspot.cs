/*
 * Describes one hotspot as a rectangle given by four float edges (bottom, left, right, top) plus a
 * ConfigKitHotspotType name, serialized by protobuf-net; ConfigKitPiece holds a list of these.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKitHotspot
    {
        /// <summary>
        /// FixedSize writes each float as four bytes whatever its value, and a value of exactly 0.0
        /// equals the default and is omitted.
        /// </summary>
        private float _bottom = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"bottom", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }

        private float _left = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float left
        {
            get { return _left; }
            set { _left = value; }
        }

        /// <summary>
        /// An enum value sent as a varint; when field 3 is absent, the property keeps
        /// default(ConfigKitHotspotType), the enum's zero value.
        /// </summary>
        private ConfigKitHotspotType _name = default(ConfigKitHotspotType);
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKitHotspotType))]
        public ConfigKitHotspotType name
        {
            get { return _name; }
            set { _name = value; }
        }

        private float _right = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float right
        {
            get { return _right; }
            set { _right = value; }
        }

        /// <summary>
        /// No check ties top to bottom or left to right, so whatever edges the data holds are kept
        /// as sent.
        /// </summary>
        private float _top = default(float);
        [ProtoMember(5, IsRequired = false, Name = @"top", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float top
        {
            get { return _top; }
            set { _top = value; }
        }
    }
}
