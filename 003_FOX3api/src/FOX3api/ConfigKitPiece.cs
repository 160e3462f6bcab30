/*
 * Holds one piece of a kit: a hotspot type plus its list of ConfigKitHotspot rectangles, read and
 * written by protobuf-net; ConfigKit keeps a list of these pieces.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKitPiece
    {
        /// <summary>
        /// Starts empty, so a piece sent without hotspots yields an empty list rather than null.
        /// </summary>
        private List<ConfigKitHotspot> _configKitHotspot = new List<ConfigKitHotspot>();
        [ProtoMember(1, Name = @"configKitHotspot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKitHotspot> configKitHotspot
        {
            get { return _configKitHotspot; }
            set { _configKitHotspot = value; }
        }

        private ConfigKitHotspotsType _type = default(ConfigKitHotspotsType);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKitHotspotsType))]
        public ConfigKitHotspotsType type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
