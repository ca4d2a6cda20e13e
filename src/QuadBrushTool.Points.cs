using Elements.Core;

namespace FenrefenEngine;

public partial class QuadBrushTool
{
	/// <summary>
	/// Adds a quad at the point (moved by the pivot, in the quad's own size), turned at random
	/// between the minimum and maximum rotation, into the group's mesh; points after the mesh is
	/// gone are dropped.
	/// </summary>
	protected override void AppendPoint(float3 point, float2 size, color color, float4 uv)
	{
		if (_quadMesh == null || _quadMesh.IsRemoved)
		{
			return;
		}
		Slot space = _quadMesh.Slot;
		floatQ rotation = space.GlobalRotationToLocal(GetGlobalRotation());
		float3 pivot = rotation * (Pivot.Value * new float3(size.x, size.y, 0f));
		_quadMesh.Points.Append(space.GlobalPointToLocal(in point) - pivot);
		_quadMesh.Sizes.Append(size);
		_quadMesh.Rotations.Append(rotation);
		_quadMesh.Colors.Append(UseColor.Value ? color : Elements.Core.color.White);
		_quadMesh.UVs.Append(uv);
	}
}
