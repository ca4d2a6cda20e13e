/*
 * Converts a light intensity: values below 1 go from Profile (sRGB by default) to linear, and
 * values of 1 or more are raised to the power 0.454545.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LightIntensityFieldAdapter : FieldAdapter<float>
{
	public readonly Sync<ColorProfile> Profile;

	protected override float Convert(float value)
	{
		if (!(value < 1f))
		{
			return MathX.Pow(value, 0.454545f);
		}
		return ColorProfileHelper.ProfileToLinear(value, Profile);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Profile.Value = ColorProfile.sRGB;
	}
}
