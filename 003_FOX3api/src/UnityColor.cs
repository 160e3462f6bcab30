/*
 * Carries four colour floats and converts implicitly to UnityEngine.Color.
 */
using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Stored form of UnityEngine.Color.
/// </summary>
[ProtoContract(Name=@"UnityColor")]
[Serializable]
public struct UnityColor
{
	[ProtoMember(10)]
	public float r;

	[ProtoMember(20)]
	public float g;

	[ProtoMember(30)]
	public float b;

	[ProtoMember(40)]
	public float a;

	/// <summary>
	/// This conversion is one-way; storing a Color means copying r, g, b and a by hand.
	/// </summary>
	public static implicit operator Color(UnityColor c)
	{
		return new Color(c.r, c.g, c.b, c.a);
	}
}
