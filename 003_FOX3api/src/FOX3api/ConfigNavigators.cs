/*
 * Groups two repeated protobuf-net fields, each an embedded message list that starts empty: tag 1
 * holds ConfigNaviCondition records and tag 2 holds ConfigNavigatorDetail records. Reading appends
 * each record in stream order.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigNavigators : ConfigBaseLocalization
    {
        /// <summary>
        /// The getter hands out the live list instance, so callers share it and can change it. The
        /// setter accepts any list, null included.
        /// </summary>
        private List<ConfigNaviCondition> _configNaviCondition = new List<ConfigNaviCondition>();
        [ProtoMember(1, Name = @"configNaviCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigNaviCondition> configNaviCondition
        {
            get { return _configNaviCondition; }
            set { _configNaviCondition = value; }
        }

        private List<ConfigNavigatorDetail> _configNavigatorDetail = new List<ConfigNavigatorDetail>();
        [ProtoMember(2, Name = @"configNavigatorDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigNavigatorDetail> configNavigatorDetail
        {
            get { return _configNavigatorDetail; }
            set { _configNavigatorDetail = value; }
        }
    }
}
