using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Snapping")]
public class SnapCircle : Component, IPointSnappable
{
	public readonly Sync<float> Radius;

	public readonly Sync<float3> Normal;

	public readonly SyncRef<Slot> SnapParent;

	Slot IPointSnappable.SnapParent => SnapParent.Target;

	public Slot SnappableOwnerRoot => base.Slot;

	protected override void OnAwake()
	{
		// Initial values are a radius of 0.5 and a normal along the forward axis.
		Radius.Value = 0.5f;
		Normal.Value = float3.Forward;
	}

	/// <summary>
	/// The nearest point on the circle: the point laid onto the circle's plane, then moved along
	/// its direction from the center to the rim. Up along the normal, facing out from the center.
	/// </summary>
	public void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation)
	{
		float3 normal = Normal.Value;
		float3 direction = MathX.Reject(Slot.GlobalPointToLocal(in globalPoint), in normal);
		if (direction.SqrMagnitude <= 0f)
		{
			// At the center every rim point is as near: any direction across the plane will do.
			direction = MathX.Reject(MathX.Abs(normal.x) < 0.9f ? float3.Right : float3.Up, in normal);
		}
		direction = direction.Normalized;
		float3 localPoint = direction * Radius.Value;
		snappedPoint = Slot.LocalPointToGlobal(in localPoint);
		snappedOrientation = Slot.LocalRotationToGlobal(floatQ.LookRotation(in direction, in normal));
	}
}
