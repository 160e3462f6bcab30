/*
 * Carries a single setting, the number of seconds needed to recover one ticket, as a varint on
 * field 1. It derives from no base class.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigChallengeTickets
    {
        private int _secondsToRecoverOneTicket = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"secondsToRecoverOneTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int secondsToRecoverOneTicket
        {
            get { return _secondsToRecoverOneTicket; }
            set { _secondsToRecoverOneTicket = value; }
        }
    }
}
