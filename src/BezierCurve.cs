/*
 * Turns the point components into keys of a driven float3 curve, expressed in the local space of
 * the chosen slot or of the world root.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class BezierCurve : Component
{
	public readonly SyncRelayList<CurvePoint> Points;

	public readonly SyncRef<Slot> CoordinateSpace;

	public readonly DriveRef<SyncCurve<float3>> AssignCurveData;

	protected override void OnChanges()
	{
		if (!AssignCurveData.IsLinkValid)
		{
			return;
		}
		Slot slot = CoordinateSpace.Target ?? base.World.RootSlot;
		SyncCurve<float3> target = AssignCurveData.Target;
		target.Clear();
		// The curve is already cleared, so with zero or one point it stays empty instead of
		// keeping old keys.
		if (Points.Count < 2)
		{
			return;
		}
		foreach (CurvePoint point in Points)
		{
			if (point != null)
			{
				float3 position = point.Point;
				float3 leftTangent = point.LeftTangent;
				float3 rightTangent = point.RightTangent;
				// Keys are appended in list order, with null entries skipped; positions use the
				// full transform, while tangents as directions skip translation.
				target.InsertKey(target.Count, slot.GlobalPointToLocal(in position), slot.GlobalDirectionToLocal(in leftTangent), slot.GlobalDirectionToLocal(in rightTangent));
			}
		}
	}
}
