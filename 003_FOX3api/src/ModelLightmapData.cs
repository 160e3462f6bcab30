using System;
using ProtoBuf;

/// <summary>
/// Lightmap index and scale/offset of one renderer.
/// </summary>
[ProtoContract(Name=@"ModelLightmapData")]
[Serializable]
public struct ModelLightmapData
{
	[ProtoMember(10)]
	public int LightmapIndex;

	[ProtoMember(20)]
	public UnityVector4 LightmapScaleOffset;
}
