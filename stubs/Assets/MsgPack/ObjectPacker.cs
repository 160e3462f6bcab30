// Stand-in for MsgPack's ObjectPacker: packs and unpacks plain classes (public fields) through the MessagePack package's contractless resolver.
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack
{
	public class ObjectPacker
	{
		private static readonly MessagePackSerializerOptions Options = ContractlessStandardResolver.Options;

		public byte[] Pack(object o)
		{
			return MessagePackSerializer.Serialize(o == null ? typeof(object) : o.GetType(), o, Options);
		}

		public T Unpack<T>(byte[] buf)
		{
			return MessagePackSerializer.Deserialize<T>(buf, Options);
		}
	}
}
