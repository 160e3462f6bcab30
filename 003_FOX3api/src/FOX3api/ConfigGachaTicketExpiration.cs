/*
 * Pairs a ticket name with an expiry string as a two-field protobuf-net message; ConfigItems holds
 * a list of these under its tag 4.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGachaTicketExpiration
    {
        /// <summary>
        /// Kept as text and never parsed into a date here, so its format is whatever writers and
        /// readers agree on.
        /// </summary>
        private string _expireDate = "";
        [ProtoMember(1, IsRequired = false, Name = @"expireDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string expireDate
        {
            get { return _expireDate; }
            set { _expireDate = value; }
        }

        private string _ticketName = "";
        [ProtoMember(2, IsRequired = false, Name = @"ticketName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ticketName
        {
            get { return _ticketName; }
            set { _ticketName = value; }
        }
    }
}
