using Elements.Core;

namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// A length in this slot's space, in another slot's (the world's when null).
	/// </summary>
	public float LocalScaleToSpace(float scale, Slot space)
	{
		float global = LocalScaleToGlobal(scale);
		return space == null ? global : space.GlobalScaleToLocal(global);
	}

	/// <summary>
	/// A direction in this slot's space, in another slot's (the world's when null); its length is kept.
	/// </summary>
	public float3 LocalDirectionToSpace(in float3 direction, Slot space)
	{
		float3 global = LocalDirectionToGlobal(in direction);
		return space == null ? global : space.GlobalDirectionToLocal(in global);
	}
}
