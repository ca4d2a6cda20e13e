/*
 * Keeps a list of child slots, each with a position drive and a rotation drive, plus layout
 * settings: a radius, offsets, and start and end fractions limited to 0 to 1. Children arrive
 * through the AutoAddChildrenBase hooks.
 */
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class SphereAligner : AutoAddChildrenBase
{
	public class Item : SyncObject
	{
		public readonly SyncRef<Slot> Root;

		public readonly FieldDrive<float3> _position;

		public readonly FieldDrive<floatQ> _rotation;
	}

	public readonly Sync<float> Radius;

	public readonly Sync<float> DistributionOffset;

	public readonly Sync<bool> AlignToNormal;

	public readonly Sync<floatQ> RotationOffset;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NormalizedStart;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NormalizedEnd;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> HorizontalStart;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> HorizontalEnd;

	public readonly SyncList<Item> Items;

	// With these defaults, both start and end ranges span the full 0 to 1, the radius is 1, and no
	// extra rotation is applied.
	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 1f;
		DistributionOffset.Value = 0f;
		AlignToNormal.Value = true;
		RotationOffset.Value = floatQ.Identity;
		NormalizedEnd.Value = 1f;
		HorizontalEnd.Value = 1f;
	}

	public override void AddChild(Slot child)
	{
		// Skips a child that is already listed, so the same slot never gets two entries.
		if (!Items.Any((Item item) => item.Root.Target == child))
		{
			Items.Add().Root.Target = child;
		}
	}

	public override void RemoveChild(Slot child)
	{
		// Also drops entries whose slot reference has become null.
		Items.RemoveAll((Item item) => item.Root.Target == child || item.Root.Target == null);
	}
}
