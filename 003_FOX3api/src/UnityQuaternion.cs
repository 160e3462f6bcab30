/*
 * Carries a quaternion's four floats and converts implicitly to UnityEngine.Quaternion.
 */
using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Stored form of UnityEngine.Quaternion.
/// </summary>
[ProtoContract(Name=@"UnityQuaternion")]
[Serializable]
public struct UnityQuaternion
{
	[ProtoMember(10)]
	public float x;

	[ProtoMember(20)]
	public float y;

	[ProtoMember(30)]
	public float z;

	[ProtoMember(40)]
	public float w;

	/// <summary>
	/// Components pass through unchanged in x, y, z, w order. A default value gives (0, 0, 0, 0),
	/// not the identity rotation (0, 0, 0, 1).
	/// </summary>
	public static implicit operator Quaternion(UnityQuaternion q)
	{
		return new Quaternion(q.x, q.y, q.z, q.w);
	}
}
