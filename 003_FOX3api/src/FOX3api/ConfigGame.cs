/*
 * Groups game-wide configuration as a protobuf-net message on ConfigBaseLocalization: a repeated
 * list of background parameters plus seven optional sub-messages, ConfigFriends among them. The
 * list starts empty and is filled on read. The sub-messages start null and stay null when their
 * field is absent, so readers must check each one before use. Sub-messages are written as nested
 * length-prefixed messages, and a null one is skipped on write.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGame : ConfigBaseLocalization
    {
        /// <summary>
        /// A repeated field without IsRequired. Each element is written as its own tag-1 entry, and
        /// an empty list writes nothing. protobuf-net adds the elements it reads to the existing
        /// list instead of replacing it, so reading into an instance that is reused appends to what
        /// is already there.
        /// </summary>
        private List<ConfigBackgroundParams> _configBackgroundParams = new List<ConfigBackgroundParams>();
        [ProtoMember(1, Name = @"configBackgroundParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigBackgroundParams> configBackgroundParams
        {
            get { return _configBackgroundParams; }
            set { _configBackgroundParams = value; }
        }

        private ConfigChallengeTickets _configChallengeTickets = null;
        [ProtoMember(2, IsRequired = false, Name = @"configChallengeTickets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigChallengeTickets configChallengeTickets
        {
            get { return _configChallengeTickets; }
            set { _configChallengeTickets = value; }
        }

        private ConfigClientParams _configClientParams = null;
        [ProtoMember(3, IsRequired = false, Name = @"configClientParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigClientParams configClientParams
        {
            get { return _configClientParams; }
            set { _configClientParams = value; }
        }

        /// <summary>
        /// Embeds the whole ConfigFriends message, with all of its optional members, as a nested
        /// message under tag 4.
        /// </summary>
        private ConfigFriends _configFriends = null;
        [ProtoMember(4, IsRequired = false, Name = @"configFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigFriends configFriends
        {
            get { return _configFriends; }
            set { _configFriends = value; }
        }

        private ConfigMatch _configMatch = null;
        [ProtoMember(5, IsRequired = false, Name = @"configMatch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigMatch configMatch
        {
            get { return _configMatch; }
            set { _configMatch = value; }
        }

        private ConfigQuests _configQuests = null;
        [ProtoMember(6, IsRequired = false, Name = @"configQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigQuests configQuests
        {
            get { return _configQuests; }
            set { _configQuests = value; }
        }

        private ConfigScreenTopNotice _configScreenTopNotice = null;
        [ProtoMember(7, IsRequired = false, Name = @"configScreenTopNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigScreenTopNotice configScreenTopNotice
        {
            get { return _configScreenTopNotice; }
            set { _configScreenTopNotice = value; }
        }

        /// <summary>
        /// Tag 8 is the highest here; a new member in any part of this partial class needs a number
        /// that is not yet used.
        /// </summary>
        private ConfigStamina _configStamina = null;
        [ProtoMember(8, IsRequired = false, Name = @"configStamina", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigStamina configStamina
        {
            get { return _configStamina; }
            set { _configStamina = value; }
        }
    }
}
