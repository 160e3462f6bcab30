/*
 * A position and rotation pair that protobuf-net writes as fields 10 and 20.
 */
using System;
using UnityEngine;

[ProtoBuf.ProtoContract]
[Serializable]
public struct TransformData
{
	[ProtoBuf.ProtoMember(10)]
	public UnityVector3 Pos;

	[ProtoBuf.ProtoMember(20)]
	public UnityQuaternion Rot;
}
