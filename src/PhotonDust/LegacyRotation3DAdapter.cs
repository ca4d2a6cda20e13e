/*
 * Adapts a legacy 3D particle rotation: it is zero when stretching is active, negated when no
 * particle mesh is assigned, and otherwise passed through, so (10,0,-5) without a mesh becomes
 * (-10,0,5).
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyRotation3DAdapter : FieldAdapter<float3>
{
	public readonly RelayRef<AssetRef<Mesh>> ParticleMesh;

	public readonly RelayRef<IField<bool>> UsingStretch;

	protected override float3 Convert(float3 value)
	{
		if (UsingStretch.Target?.Value ?? false)
		{
			return float3.Zero;
		}
		if (ParticleMesh.Target?.Target == null)
		{
			return -value;
		}
		return value;
	}
}
