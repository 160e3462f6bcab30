using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigInitialTeam : ConfigBaseMatch
    {
    }
}
