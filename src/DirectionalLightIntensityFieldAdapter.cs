/*
 * Scales a float field's value by a synced factor, which each instance sets to 1.25 when it
 * awakes.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class DirectionalLightIntensityFieldAdapter : FieldAdapter<float>
{
	public readonly Sync<float> Scale;

	protected override float Convert(float value)
	{
		return value * Scale;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = 1.25f;
	}
}
