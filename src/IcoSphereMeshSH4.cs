/*
 * Order-4 spherical harmonic variant of IcoSphereMesh. Colors and radius multipliers are
 * snapshotted once the base class has taken its own snapshot.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class IcoSphereMeshSH4 : IcoSphereMesh
{
	public readonly Sync<SphericalHarmonicsL4<colorX>> Colors;

	public readonly Sync<SphericalHarmonicsL4<float>> RadiusMultiplier;

	public readonly Sync<bool> NegativeRadiusInvertsColor;

	private SphericalHarmonicsL4<color> shColor;

	private SphericalHarmonicsL4<float> shRadius;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Only sh0 is given a value; the others default to zero.
		RadiusMultiplier.Value = new SphericalHarmonicsL4<float>
		{
			sh0 = 3.5449052f
		};
		NegativeRadiusInvertsColor.Value = true;
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		for (int i = 0; i < Colors.Value.CoefficientCount; i++)
		{
			// Converts every color coefficient into the asset's color profile.
			shColor[i] = Colors.Value[i].ToProfile((ColorProfile)Profile);
		}
		shRadius = RadiusMultiplier.Value;
	}
}
