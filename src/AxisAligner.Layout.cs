using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class AxisAligner
{
	private readonly SyncList<Target> _targets;

	/// <summary>
	/// Lines the active targets up one after another along Direction, Separation apart, by their
	/// bounds (in their parent's space, without the excluded ones). Across it, each sits by its
	/// element alignment: Pos on the positive side of the axis, Neg on the negative side, Mid
	/// centred on it. The whole row is then placed the same way by the global alignment.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		int axis = (int)Direction.Value / 2;
		bool negative = ((int)Direction.Value & 1) == 1;
		List<Target> placed = new List<Target>();
		List<float[]> positions = new List<float[]>();
		float[] unionMin = { float.MaxValue, float.MaxValue, float.MaxValue };
		float[] unionMax = { float.MinValue, float.MinValue, float.MinValue };
		float cursor = 0f;
		foreach (Target target in _targets)
		{
			Slot slot = target.TargetSlot.Target;
			if (slot == null || !slot.IsActive || !target.PositionDrive.IsLinkValid)
			{
				continue;
			}
			float3 origin = slot.LocalPosition;
			BoundingBox bounds = slot.ComputeBoundingBox(space: slot.Parent, filter: _boundedFilter);
			if (!bounds.IsValid)
			{
				bounds = new BoundingBox(in origin);
			}
			float[] position = new float[3];
			for (int a = 0; a < 3; a++)
			{
				float low = bounds.min[a] - origin[a];
				float size = bounds.max[a] - bounds.min[a];
				if (a == axis)
				{
					position[a] = negative ? -cursor - size - low : cursor - low;
					cursor += size + Separation.Value;
				}
				else
				{
					position[a] = GetAlignment(a, element: true) switch
					{
						Align.Pos => -low,
						Align.Neg => -low - size,
						_ => -low - size * 0.5f
					};
				}
				unionMin[a] = MathX.Min(unionMin[a], position[a] + low);
				unionMax[a] = MathX.Max(unionMax[a], position[a] + low + size);
			}
			placed.Add(target);
			positions.Add(position);
		}
		float[] shift = new float[3];
		for (int a = 0; a < 3; a++)
		{
			shift[a] = GetAlignment(a, element: false) switch
			{
				Align.Pos => -unionMin[a],
				Align.Neg => -unionMax[a],
				_ => -(unionMin[a] + unionMax[a]) * 0.5f
			};
		}
		for (int i = 0; i < placed.Count; i++)
		{
			float[] p = positions[i];
			placed[i].PositionDrive.Target.Value = new float3(p[0] + shift[0], p[1] + shift[1], p[2] + shift[2]);
		}
	}
}
