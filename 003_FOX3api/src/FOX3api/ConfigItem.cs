/*
 * Base item message on ConfigBaseObject, with amount, description, image name and sub-description
 * at tags 1 to 4, and nine ProtoInclude subtypes at tags 100 to 108. Each subtype's own members
 * are encoded inside a nested message under its include tag, so data read as a ConfigItem comes
 * back as the concrete subtype. Include tags share the number space with the member tags 1 to 4,
 * so the two must never collide. Renumbering an include makes stored data map to the wrong
 * subtype.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract(), ProtoInclude(100, typeof(ConfigClubEmblemItem)), ProtoInclude(101, typeof(ConfigCurrencyItem)), ProtoInclude(102, typeof(ConfigExpireRecoveryItem)), ProtoInclude(103, typeof(ConfigGachaTicketItem)), ProtoInclude(104, typeof(ConfigIncreaseAttributeItem)), ProtoInclude(105, typeof(ConfigLeagueEmblemItem)), ProtoInclude(106, typeof(ConfigPlayerItem)), ProtoInclude(107, typeof(ConfigPointItem)), ProtoInclude(108, typeof(ConfigRecoveryItem))]
    public partial class ConfigItem : ConfigBaseObject
    {
        /// <summary>
        /// A plain int with no check; 0 is omitted on write.
        /// </summary>
        private int _amount = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _description = "";
        [ProtoMember(2, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _imageName = "";
        [ProtoMember(3, IsRequired = false, Name = @"imageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string imageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }

        private string _subdescription = "";
        [ProtoMember(4, IsRequired = false, Name = @"subdescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string subdescription
        {
            get { return _subdescription; }
            set { _subdescription = value; }
        }
    }
}
