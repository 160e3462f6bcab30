/*
 * Has the same shape as the club emblem item but without the club id: league id as field 1 and a
 * rank string as field 2, while ConfigClubEmblemItem puts rank at field 3.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLeagueEmblemItem : ConfigItem, global::ProtoBuf.IExtensible
    {
        private int _leagueId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"leagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leagueId
        {
            get { return _leagueId; }
            set { _leagueId = value; }
        }

        /// <summary>
        /// This is field 2 here. A message encoded for ConfigClubEmblemItem puts rank under field
        /// 3, which this type's reader skips.
        /// </summary>
        private string _rank = "";
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
