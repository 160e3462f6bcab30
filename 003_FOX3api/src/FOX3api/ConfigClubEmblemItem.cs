/*
 * Carries three optional protobuf fields for a club emblem config entry: club id as field 1,
 * league id as field 2 and a rank string as field 3, each kept in a plain backing field. The
 * DefaultValue attributes match the field initializers. MasterDatabaseSerializer's Write for this
 * type leaves out zero ints. GetExtensionObject gives protobuf-net a slot for extension data.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigClubEmblemItem : ConfigItem, global::ProtoBuf.IExtensible
    {
        private int _clubId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"clubId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int clubId
        {
            get { return _clubId; }
            set { _clubId = value; }
        }

        private int _leagueId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"leagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leagueId
        {
            get { return _leagueId; }
            set { _leagueId = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, and the serializer skips rank only when it
        /// is null, so this empty initial value is still emitted as field 3.
        /// </summary>
        private string _rank = "";
        [ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
