using Elements.Core;

namespace FenrefenEngine;

public partial class SimplexTexture3D
{
	private color SampleNoiseColor(float3 uvw)
	{
		return MathX.Lerp(bg, fg, SampleNoise(uvw * scale + offset, use4D, woff));
	}

	/// <summary>
	/// Noise in 0..1 at the point. The 4D noise blends the 3D noise of the two whole w slices
	/// around w (each slice shifted far apart), smoothly by w's fraction.
	/// </summary>
	internal static float SampleNoise(in float3 point, bool use4D, float w)
	{
		float noise;
		if (use4D)
		{
			float slice = MathX.Floor(w);
			float t = w - slice;
			t = t * t * (3f - 2f * t);
			noise = MathX.Lerp(MathX.SimplexNoise(point + SliceOffset(slice)), MathX.SimplexNoise(point + SliceOffset(slice + 1f)), t);
		}
		else
		{
			noise = MathX.SimplexNoise(point);
		}
		return MathX.Clamp01(noise * 0.5f + 0.5f);
	}

	private static float3 SliceOffset(float slice)
	{
		return new float3(slice * 131.7f, slice * 71.3f, slice * 53.9f);
	}
}
