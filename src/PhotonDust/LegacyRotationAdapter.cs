/*
 * Adapts a scalar legacy rotation: it is 0 when stretching is on, negated when no mesh asset is
 * set (so 30 becomes -30), and otherwise unchanged.
 */
using System;
using Elements.Assets;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyRotationAdapter : FieldAdapter<float>
{
	public readonly RelayRef<AssetRef<Mesh>> ParticleMesh;

	public readonly RelayRef<IField<bool>> UsingStretch;

	protected override float Convert(float value)
	{
		if (UsingStretch.Target?.Value ?? false)
		{
			return 0f;
		}
		if (ParticleMesh.Target?.Target == null)
		{
			return -value;
		}
		return value;
	}
}
