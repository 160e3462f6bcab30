// Stand-in for MsgPack's ObjectPacker: unpacks plain classes (public fields) through the MessagePack package's contractless resolver.
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack
{
	public class ObjectPacker
	{
		private static readonly MessagePackSerializerOptions Options = ContractlessStandardResolver.Options;

		public T Unpack<T>(byte[] buf)
		{
			return MessagePackSerializer.Deserialize<T>(buf, Options);
		}
	}
}
