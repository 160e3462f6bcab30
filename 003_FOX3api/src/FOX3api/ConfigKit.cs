using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    /// <summary>
    /// One kit of a team (ConfigTeamKit), as the server sends it; ServerMasterDatabaseExtensions turns it
    /// into a ClientKit.
    /// </summary>
    [ProtoContract()]
    public partial class ConfigKit
    {
        private List<ConfigKitPiece> _configKitPiece = new List<ConfigKitPiece>();
        [ProtoMember(1, Name = @"configKitPiece", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKitPiece> configKitPiece
        {
            get { return _configKitPiece; }
            set { _configKitPiece = value; }
        }

        private ConfigKitType _type = default(ConfigKitType);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigKitType))]
        public ConfigKitType type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
