using Elements.Core;

namespace FenrefenEngine;

public partial class GeometryLineBrushTool
{
	/// <summary>
	/// Where a line style draws: at its own tip slot when it has one, else at the brush's point.
	/// </summary>
	private float3 ComputeGlobalPoint(Line style, float3 point)
	{
		return style.OverrideTip.Target?.GlobalPosition ?? point;
	}
}
