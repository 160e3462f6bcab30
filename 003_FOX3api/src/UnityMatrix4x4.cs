/*
 * Carries the sixteen floats of a 4x4 matrix. There is no conversion operator back to
 * UnityEngine.Matrix4x4, so callers copy the elements themselves.
 */
using System;
using ProtoBuf;

/// <summary>
/// Stored form of UnityEngine.Matrix4x4, one field per element (row, column).
/// </summary>
[ProtoContract(Name=@"UnityMatrix4x4")]
[Serializable]
public struct UnityMatrix4x4
{
	/// <summary>
	/// Tags step by 10 in row-major order, tag = 10 × (4 × row + column + 1); for m12, 4 × 1 + 2 +
	/// 1 = 7, giving tag 70.
	/// </summary>
	[ProtoMember(10)]
	public float m00;

	[ProtoMember(20)]
	public float m01;

	[ProtoMember(30)]
	public float m02;

	[ProtoMember(40)]
	public float m03;

	[ProtoMember(50)]
	public float m10;

	[ProtoMember(60)]
	public float m11;

	[ProtoMember(70)]
	public float m12;

	[ProtoMember(80)]
	public float m13;

	[ProtoMember(90)]
	public float m20;

	[ProtoMember(100)]
	public float m21;

	[ProtoMember(110)]
	public float m22;

	[ProtoMember(120)]
	public float m23;

	[ProtoMember(130)]
	public float m30;

	[ProtoMember(140)]
	public float m31;

	[ProtoMember(150)]
	public float m32;

	[ProtoMember(160)]
	public float m33;
}
