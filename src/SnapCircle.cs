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
}
