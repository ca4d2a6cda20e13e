/*
 * Drives its own slot's position field, linked on attach, using settings for a Reference slot, a
 * bounds space, an anchor and an offset.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class RelativePositioner : Component
{
	public readonly SyncRef<Slot> Reference;

	public readonly RootSpace ReferenceBoundsSpace;

	public readonly Sync<float3> ReferenceAnchor;

	public readonly Sync<float3> ReferenceOffset;

	public readonly Sync<bool> DestroyAfterDone;

	protected readonly FieldDrive<float3> _target;

	protected override void OnAttach()
	{
		_target.Target = base.Slot.Position_Field;
	}

	// Accepts a bounded object only when its slot is not beneath this component's slot.
	private bool filter(IBounded bounded)
	{
		return !bounded.Slot.IsChildOf(base.Slot);
	}
}
