/*
 * Collects item configuration as eleven repeated lists in a protobuf-net message on
 * ConfigBaseLocalization. Nine lists hold the nine ConfigItem subtypes named in ConfigItem's
 * ProtoInclude, each typed to its concrete subtype, and the ConfigGachaTicketExpiration and
 * ConfigPresentBoxExpiration lists sit beside them. Every list starts empty, gets one wire entry
 * per element under its tag, and is appended to when data is read into an existing instance.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigItems : ConfigBaseLocalization
    {
        /// <summary>
        /// The element type is the concrete subtype, so the compiler keeps other item kinds out of
        /// this list.
        /// </summary>
        private List<ConfigClubEmblemItem> _configClubEmblemItem = new List<ConfigClubEmblemItem>();
        [ProtoMember(1, Name = @"configClubEmblemItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigClubEmblemItem> configClubEmblemItem
        {
            get { return _configClubEmblemItem; }
            set { _configClubEmblemItem = value; }
        }

        private List<ConfigCurrencyItem> _configCurrencyItem = new List<ConfigCurrencyItem>();
        [ProtoMember(2, Name = @"configCurrencyItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigCurrencyItem> configCurrencyItem
        {
            get { return _configCurrencyItem; }
            set { _configCurrencyItem = value; }
        }

        private List<ConfigExpireRecoveryItem> _configExpireRecoveryItem = new List<ConfigExpireRecoveryItem>();
        [ProtoMember(3, Name = @"configExpireRecoveryItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigExpireRecoveryItem> configExpireRecoveryItem
        {
            get { return _configExpireRecoveryItem; }
            set { _configExpireRecoveryItem = value; }
        }

        /// <summary>
        /// Not a ConfigItem subtype: these entries pair ticket names with expiry strings. Nothing
        /// here links them to the gacha ticket items at tag 5, so any match-up by name is left to
        /// readers.
        /// </summary>
        private List<ConfigGachaTicketExpiration> _configGachaTicketExpiration = new List<ConfigGachaTicketExpiration>();
        [ProtoMember(4, Name = @"configGachaTicketExpiration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigGachaTicketExpiration> configGachaTicketExpiration
        {
            get { return _configGachaTicketExpiration; }
            set { _configGachaTicketExpiration = value; }
        }

        private List<ConfigGachaTicketItem> _configGachaTicketItem = new List<ConfigGachaTicketItem>();
        [ProtoMember(5, Name = @"configGachaTicketItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigGachaTicketItem> configGachaTicketItem
        {
            get { return _configGachaTicketItem; }
            set { _configGachaTicketItem = value; }
        }

        /// <summary>
        /// Entries carry their own enum type member, so this single list holds every
        /// increase-attribute kind.
        /// </summary>
        private List<ConfigIncreaseAttributeItem> _configIncreaseAttributeItem = new List<ConfigIncreaseAttributeItem>();
        [ProtoMember(6, Name = @"configIncreaseAttributeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigIncreaseAttributeItem> configIncreaseAttributeItem
        {
            get { return _configIncreaseAttributeItem; }
            set { _configIncreaseAttributeItem = value; }
        }

        private List<ConfigLeagueEmblemItem> _configLeagueEmblemItem = new List<ConfigLeagueEmblemItem>();
        [ProtoMember(7, Name = @"configLeagueEmblemItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigLeagueEmblemItem> configLeagueEmblemItem
        {
            get { return _configLeagueEmblemItem; }
            set { _configLeagueEmblemItem = value; }
        }

        /// <summary>
        /// Empty rather than null when no player items are present, so a loop over it needs no null
        /// check unless a caller assigns null through the setter.
        /// </summary>
        private List<ConfigPlayerItem> _configPlayerItem = new List<ConfigPlayerItem>();
        [ProtoMember(8, Name = @"configPlayerItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPlayerItem> configPlayerItem
        {
            get { return _configPlayerItem; }
            set { _configPlayerItem = value; }
        }

        private List<ConfigPointItem> _configPointItem = new List<ConfigPointItem>();
        [ProtoMember(9, Name = @"configPointItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPointItem> configPointItem
        {
            get { return _configPointItem; }
            set { _configPointItem = value; }
        }

        /// <summary>
        /// Tag 10 interrupts the run of item subtypes, following the alphabetical order of the list
        /// names. Keep existing numbers fixed when adding lists, because tags, not positions,
        /// identify them.
        /// </summary>
        private List<ConfigPresentBoxExpiration> _configPresentBoxExpiration = new List<ConfigPresentBoxExpiration>();
        [ProtoMember(10, Name = @"configPresentBoxExpiration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPresentBoxExpiration> configPresentBoxExpiration
        {
            get { return _configPresentBoxExpiration; }
            set { _configPresentBoxExpiration = value; }
        }

        /// <summary>
        /// Tag 11 is the highest here; the next list needs 12 or another number unused across all
        /// parts of this partial class.
        /// </summary>
        private List<ConfigRecoveryItem> _configRecoveryItem = new List<ConfigRecoveryItem>();
        [ProtoMember(11, Name = @"configRecoveryItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigRecoveryItem> configRecoveryItem
        {
            get { return _configRecoveryItem; }
            set { _configRecoveryItem = value; }
        }
    }
}
