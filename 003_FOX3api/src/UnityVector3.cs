/*
 * Carries three floats and converts implicitly to UnityEngine.Vector3.
 */
using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Stored form of UnityEngine.Vector3.
/// </summary>
[ProtoContract(Name=@"UnityVector3")]
[Serializable]
public struct UnityVector3
{
	[ProtoMember(10)]
	public float x;

	[ProtoMember(20)]
	public float y;

	[ProtoMember(30)]
	public float z;

	/// <summary>
	/// Copies x, y and z unchanged, so a default value becomes Vector3.zero.
	/// </summary>
	public static implicit operator Vector3(UnityVector3 v)
	{
		return new Vector3(v.x, v.y, v.z);
	}
}
