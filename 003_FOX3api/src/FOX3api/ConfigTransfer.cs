/*
 * Bundles four lists of transfer records as repeated protobuf-net message fields, tags 1 to 4,
 * each starting empty. Reading a stream appends each embedded record to its list in stream order.
 * A list therefore holds as many entries as the stream carried, duplicates included.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTransfer : ConfigBaseLocalization
    {
        /// <summary>
        /// Each list property returns the live instance, so code that adds to it after a read
        /// changes what a later write sends.
        /// </summary>
        private List<ConfigTransferBonusItem> _configTransferBonusItem = new List<ConfigTransferBonusItem>();
        [ProtoMember(1, Name = @"configTransferBonusItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigTransferBonusItem> configTransferBonusItem
        {
            get { return _configTransferBonusItem; }
            set { _configTransferBonusItem = value; }
        }

        private List<ConfigTransferDropRate> _configTransferDropRate = new List<ConfigTransferDropRate>();
        [ProtoMember(2, Name = @"configTransferDropRate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigTransferDropRate> configTransferDropRate
        {
            get { return _configTransferDropRate; }
            set { _configTransferDropRate = value; }
        }

        /// <summary>
        /// The kadai and plain training point lists use separate tags, 3 and 4, and different
        /// element types. Records of one never land in the other.
        /// </summary>
        private List<ConfigTransferKadaiTrainingPoints> _configTransferKadaiTrainingPoints = new List<ConfigTransferKadaiTrainingPoints>();
        [ProtoMember(3, Name = @"configTransferKadaiTrainingPoints", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigTransferKadaiTrainingPoints> configTransferKadaiTrainingPoints
        {
            get { return _configTransferKadaiTrainingPoints; }
            set { _configTransferKadaiTrainingPoints = value; }
        }

        private List<ConfigTransferTrainingPoints> _configTransferTrainingPoints = new List<ConfigTransferTrainingPoints>();
        [ProtoMember(4, Name = @"configTransferTrainingPoints", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigTransferTrainingPoints> configTransferTrainingPoints
        {
            get { return _configTransferTrainingPoints; }
            set { _configTransferTrainingPoints = value; }
        }
    }
}
