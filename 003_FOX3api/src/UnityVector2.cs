using System;
using ProtoBuf;

/// <summary>
/// Stored form of UnityEngine.Vector2.
/// </summary>
[ProtoContract(Name=@"UnityVector2")]
[Serializable]
public struct UnityVector2
{
	[ProtoMember(10)]
	public float x;

	[ProtoMember(20)]
	public float y;
}
