using Elements.Core;

namespace FenrefenEngine;

public partial class CurvedPlaneMesh
{
	/// <summary>
	/// The plane's width is the chord of its arc, so a curved plane is longer along the arc than
	/// wide, and its texture stretches. The compensation keeps the texture's aspect: by making the
	/// plane taller by the arc's length over the chord, or narrower by the chord over the arc.
	/// </summary>
	private static float2 CompensateSize(in float2 size, float curvature, CurvatureAspectRatioCompensation compensation)
	{
		if (compensation == CurvatureAspectRatioCompensation.None || curvature < 0.01f)
		{
			return size;
		}
		float halfAngle = MathX.PI * curvature * 0.5f;
		float arcOverChord = halfAngle / MathX.Sin(halfAngle);
		return compensation == CurvatureAspectRatioCompensation.IncreaseHeight ? new float2(size.x, size.y * arcOverChord) : new float2(size.x / arcOverChord, size.y);
	}
}
