/*
 * Bundles the kadai-related configuration tables into one protobuf-net message: fifteen repeated
 * fields hold lists of rows, and three fields (2, 15 and 18) hold single nested objects. On read,
 * protobuf-net adds one list element for every occurrence of a repeated field. It builds a nested
 * object only when that field is present. So a missing table yields an empty list, while a missing
 * single object leaves its property null. Readers need a null check for configChallengePower,
 * configKadaiXP and configTutorialTrainingSteps. The lists need no such check unless a caller has
 * assigned null through a setter.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiSystem : ConfigBaseLocalization
    {
        /// <summary>
        /// Starts as an empty list so readers can iterate without a null check; protobuf-net
        /// appends each incoming element to the list the getter returns, so deserializing into an
        /// object that already holds rows adds to them rather than replacing them.
        /// </summary>
        private List<ConfigChallengeCoeff> _configChallengeCoeff = new List<ConfigChallengeCoeff>();
        /// <summary>
        /// Tags run 1 to 18 in alphabetical order of property name; a new table needs an unused
        /// tag, and renumbering or reusing one breaks data written with the old numbers.
        /// </summary>
        [ProtoMember(1, Name = @"configChallengeCoeff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigChallengeCoeff> configChallengeCoeff
        {
            get { return _configChallengeCoeff; }
            set { _configChallengeCoeff = value; }
        }

        /// <summary>
        /// Left null until field 2 is read; a message without it keeps null, so callers must check
        /// before reading its members.
        /// </summary>
        private ConfigChallengePower _configChallengePower = null;
        [ProtoMember(2, IsRequired = false, Name = @"configChallengePower", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigChallengePower configChallengePower
        {
            get { return _configChallengePower; }
            set { _configChallengePower = value; }
        }

        private List<ConfigChallengeSpecialEffect> _configChallengeSpecialEffect = new List<ConfigChallengeSpecialEffect>();
        [ProtoMember(3, Name = @"configChallengeSpecialEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigChallengeSpecialEffect> configChallengeSpecialEffect
        {
            get { return _configChallengeSpecialEffect; }
            set { _configChallengeSpecialEffect = value; }
        }

        private List<ConfigChallengeSpecialTurns> _configChallengeSpecialTurns = new List<ConfigChallengeSpecialTurns>();
        [ProtoMember(4, Name = @"configChallengeSpecialTurns", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigChallengeSpecialTurns> configChallengeSpecialTurns
        {
            get { return _configChallengeSpecialTurns; }
            set { _configChallengeSpecialTurns = value; }
        }

        private List<ConfigChallengeStory> _configChallengeStory = new List<ConfigChallengeStory>();
        [ProtoMember(5, Name = @"configChallengeStory", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigChallengeStory> configChallengeStory
        {
            get { return _configChallengeStory; }
            set { _configChallengeStory = value; }
        }

        private List<ConfigChallengeSuccessCoeff> _configChallengeSuccessCoeff = new List<ConfigChallengeSuccessCoeff>();
        [ProtoMember(6, Name = @"configChallengeSuccessCoeff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigChallengeSuccessCoeff> configChallengeSuccessCoeff
        {
            get { return _configChallengeSuccessCoeff; }
            set { _configChallengeSuccessCoeff = value; }
        }

        /// <summary>
        /// Each list keeps rows in the order they arrive on the wire and does no deduplication, so
        /// lookups by key have to handle repeated keys themselves.
        /// </summary>
        private List<ConfigGroupKadaiLimit> _configGroupKadaiLimit = new List<ConfigGroupKadaiLimit>();
        [ProtoMember(7, Name = @"configGroupKadaiLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigGroupKadaiLimit> configGroupKadaiLimit
        {
            get { return _configGroupKadaiLimit; }
            set { _configGroupKadaiLimit = value; }
        }

        private List<ConfigKadaiCondition> _configKadaiCondition = new List<ConfigKadaiCondition>();
        [ProtoMember(8, Name = @"configKadaiCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiCondition> configKadaiCondition
        {
            get { return _configKadaiCondition; }
            set { _configKadaiCondition = value; }
        }

        private List<ConfigKadaiFilter> _configKadaiFilter = new List<ConfigKadaiFilter>();
        [ProtoMember(9, Name = @"configKadaiFilter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiFilter> configKadaiFilter
        {
            get { return _configKadaiFilter; }
            set { _configKadaiFilter = value; }
        }

        private List<ConfigKadaiItem> _configKadaiItem = new List<ConfigKadaiItem>();
        [ProtoMember(10, Name = @"configKadaiItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiItem> configKadaiItem
        {
            get { return _configKadaiItem; }
            set { _configKadaiItem = value; }
        }

        private List<ConfigKadaiItemRarity> _configKadaiItemRarity = new List<ConfigKadaiItemRarity>();
        [ProtoMember(11, Name = @"configKadaiItemRarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiItemRarity> configKadaiItemRarity
        {
            get { return _configKadaiItemRarity; }
            set { _configKadaiItemRarity = value; }
        }

        private List<ConfigKadaiManager> _configKadaiManager = new List<ConfigKadaiManager>();
        [ProtoMember(12, Name = @"configKadaiManager", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiManager> configKadaiManager
        {
            get { return _configKadaiManager; }
            set { _configKadaiManager = value; }
        }

        /// <summary>
        /// Each ConfigKadaiManagerMessage row pairs a kadaiManagerId with one text, so the same
        /// manager can appear in several rows and nothing here makes ids unique.
        /// </summary>
        private List<ConfigKadaiManagerMessage> _configKadaiManagerMessage = new List<ConfigKadaiManagerMessage>();
        [ProtoMember(13, Name = @"configKadaiManagerMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiManagerMessage> configKadaiManagerMessage
        {
            get { return _configKadaiManagerMessage; }
            set { _configKadaiManagerMessage = value; }
        }

        /// <summary>
        /// Holds ConfigKadaiManagerRarity rows (name, shortName, stars) in wire order; an absent
        /// field leaves the list empty.
        /// </summary>
        private List<ConfigKadaiManagerRarity> _configKadaiManagerRarity = new List<ConfigKadaiManagerRarity>();
        [ProtoMember(14, Name = @"configKadaiManagerRarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigKadaiManagerRarity> configKadaiManagerRarity
        {
            get { return _configKadaiManagerRarity; }
            set { _configKadaiManagerRarity = value; }
        }

        /// <summary>
        /// A single ConfigKadaiXP object whose five values arrive together; it is null when field
        /// 15 is absent.
        /// </summary>
        private ConfigKadaiXP _configKadaiXP = null;
        [ProtoMember(15, IsRequired = false, Name = @"configKadaiXP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigKadaiXP configKadaiXP
        {
            get { return _configKadaiXP; }
            set { _configKadaiXP = value; }
        }

        /// <summary>
        /// Setting any list property to null through its setter removes the empty-list guarantee
        /// for that property until it is reassigned.
        /// </summary>
        private List<ConfigPlayerParameterRarity> _configPlayerParameterRarity = new List<ConfigPlayerParameterRarity>();
        [ProtoMember(16, Name = @"configPlayerParameterRarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPlayerParameterRarity> configPlayerParameterRarity
        {
            get { return _configPlayerParameterRarity; }
            set { _configPlayerParameterRarity = value; }
        }

        private List<ConfigTrainingSettings> _configTrainingSettings = new List<ConfigTrainingSettings>();
        [ProtoMember(17, Name = @"configTrainingSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigTrainingSettings> configTrainingSettings
        {
            get { return _configTrainingSettings; }
            set { _configTrainingSettings = value; }
        }

        /// <summary>
        /// Like fields 2 and 15, this stays null unless field 18 is present, so a message missing
        /// it still deserializes without error.
        /// </summary>
        private ConfigTutorialTrainingSteps _configTutorialTrainingSteps = null;
        [ProtoMember(18, IsRequired = false, Name = @"configTutorialTrainingSteps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigTutorialTrainingSteps configTutorialTrainingSteps
        {
            get { return _configTutorialTrainingSteps; }
            set { _configTutorialTrainingSteps = value; }
        }
    }
}
