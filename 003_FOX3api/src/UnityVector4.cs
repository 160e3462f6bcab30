using System;
using ProtoBuf;

/// <summary>
/// Stored form of UnityEngine.Vector4.
/// </summary>
[ProtoContract(Name=@"UnityVector4")]
[Serializable]
public struct UnityVector4
{
	[ProtoMember(10)]
	public float x;

	[ProtoMember(20)]
	public float y;

	[ProtoMember(30)]
	public float z;

	[ProtoMember(40)]
	public float w;
}
