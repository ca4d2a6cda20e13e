/*
 * Keeps one item per child slot, each with a slot reference, an angle offset and drives for that
 * slot's position and rotation. It also holds settings for axis, radius, offset, arc, filling the
 * whole arc and rotation offset. OnAwake defaults these to the up axis, radius 1 and a full 360
 * arc.
 */
using System.Linq;
using Elements.Core;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class CircleAligner : AutoAddChildrenBase
{
	public class Item : SyncObject
	{
		public readonly SyncRef<Slot> Root;

		public readonly Sync<float> AngleOffset;

		public readonly FieldDrive<float3> _position;

		public readonly FieldDrive<floatQ> _rotation;
	}

	public readonly Sync<float3> Axis;

	public readonly Sync<float> Radius;

	public readonly Sync<float> Offset;

	public readonly Sync<float> Arc;

	public readonly Sync<bool> FillWholeArc;

	public readonly Sync<float> RotationOffset;

	public readonly SyncList<Item> Items;

	protected override void OnAwake()
	{
		base.OnAwake();
		Axis.Value = float3.Up;
		Radius.Value = 1f;
		Arc.Value = 360f;
	}

	public override void AddChild(Slot child)
	{
		if (!Items.Any((Item item) => item.Root.Target == child))
		{
			Items.Add().Root.Target = child;
		}
	}

	public override void RemoveChild(Slot child)
	{
		// Also prunes items whose slot reference is null.
		Items.RemoveAll((Item item) => item.Root.Target == child || item.Root.Target == null);
	}
}
