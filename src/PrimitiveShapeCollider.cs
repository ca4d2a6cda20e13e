/*
 * Shared base for colliders built on one convex Bepu shape. It reads that shape back out of the
 * simulation and uses it for exact bounds, overlap tests and sweeps. GetShape finds the shape
 * through the stored shape index, unwrapping it when it sits as the first child of a compound, and
 * reports that child's local offset. The sweep and overlap methods get the shape and offset from
 * PrepareSweep and pass them to Physics; overlaps are sweeps of zero length. An inspector button
 * draws the collider every update until the button is removed.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Threading.Tasks;
using BepuPhysics.Collidables;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract partial class PrimitiveShapeCollider<TShape> : Collider<TShape>, ISweepableCollider, ICustomInspector where TShape : unmanaged, IConvexShape
{
	public abstract void DebugVisualize(in colorX color, float duration = 0f);

	protected sealed override bool EnsureShapeReady()
	{
		// Always reports ready, since the shape is built directly from field values with no
		// preparation step.
		return true;
	}

	protected override void RemoveShape(TypedIndex shapeIndex, PhysicsSimulation simulation)
	{
		// Removes the shape at this index from the simulation's shape set, passing the buffer pool
		// so any buffers the shape owns are released.
		simulation.Simulation.Shapes.RemoveAndDispose(shapeIndex, simulation.BufferPool);
	}

	protected ref TShape GetShape(out float3 localOffset)
	{
		PhysicsSimulation physicsSimulation = GetSimulation(_registeredType);
		int index;
		// An index of type 6 is read as a Compound, and only its first child is used. That child's
		// index locates the TShape, and its local pose position becomes the offset.
		if (_shapeIndex.Type == 6)
		{
			ref CompoundChild reference = ref physicsSimulation.Simulation.Shapes.GetShape<Compound>(_shapeIndex.Index).Children[0];
			index = reference.ShapeIndex.Index;
			localOffset = reference.LocalPose.Position;
		}
		else
		{
			index = _shapeIndex.Index;
			localOffset = float3.Zero;
		}
		ref TShape shape = ref physicsSimulation.Simulation.Shapes.GetShape<TShape>(index);
		return ref shape;
	}

	public override Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		// Without an allocated Bepu entity there is no shape to read, so an empty box is returned.
		if (!BepuEntityAllocated)
		{
			return Task.FromResult(BoundingBox.Empty());
		}
		ref TShape shape = ref GetShape(out var localOffset);
		// Rotation and offset are expressed in the frame of the space slot, so the resulting box
		// is relative to space rather than to this collider's slot.
		floatQ rotation = space.SpaceRotationToLocal(Slot.LocalRotation, Slot.Parent);
		float3 a = space.SpacePointToLocal(in localOffset, Slot);
		Quaternion orientation = rotation;
		// Bepu computes an axis-aligned min/max around the shape's own origin for the given
		// orientation. Adding the converted offset moves that box into space. For example, x
		// bounds of -1..1 with an offset of (2,0,0) give x from 1 to 3.
		shape.ComputeBounds(orientation, out Vector3 min, out Vector3 max);
		min = min + (Vector3)a;
		max = max + (Vector3)a;
		return Task.FromResult(new BoundingBox((float3)min, (float3)max));
	}

	public int BoolSweepAll(in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		ref TShape shape = ref PrepareSweep(in origin, out var localOffset);
		return Physics.BoolSweepAll(in shape, in localOffset, in orientation, in sweep, results, filter, hitTriggers);
	}

	public ICollider BoolSweepOne(in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		ref TShape shape = ref PrepareSweep(in origin, out var localOffset);
		return Physics.BoolSweepOne(in shape, in localOffset, in orientation, in sweep, filter, hitTriggers);
	}

	public int Overlap(in float3 origin, in floatQ orientation, List<ICollider> colliders, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		// A zero sweep vector turns the sweep test into an overlap test at origin.
		float3 sweep = float3.Zero;
		return BoolSweepAll(in origin, in orientation, in sweep, colliders, filter, hitTriggers);
	}

	public ICollider OverlapOne(in float3 origin, in floatQ orientation, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		float3 sweep = float3.Zero;
		return BoolSweepOne(in origin, in orientation, in sweep, filter, hitTriggers);
	}

	public int SweepAll(in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter = null, bool hitTriggers = false, in SweepConfiguration configuration = default(SweepConfiguration))
	{
		ref TShape shape = ref PrepareSweep(in origin, out var localOffset);
		return Physics.SweepAll(in shape, in localOffset, in orientation, in sweep, results, filter, hitTriggers, in configuration);
	}

	public RaycastHit? SweepOne(in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false, SweepConfiguration configuration = default(SweepConfiguration))
	{
		ref TShape shape = ref PrepareSweep(in origin, out var localOffset);
		return Physics.SweepOne(in shape, in localOffset, in orientation, in sweep, filter, hitTriggers, in configuration);
	}

	public async Task RunColliderVisualization(IButton source)
	{
		// Draws once per update until the button is removed. VisualizeCollider disabled the
		// button, so only this loop runs for it.
		while (!source.IsRemoved)
		{
			DebugVisualize(colorX.Green.SetA(0.53f));
			await default(NextUpdate);
		}
	}

	public virtual void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Inspector.Collider.Visualize".AsLocaleKey(), VisualizeCollider);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void VisualizeCollider(IButton button, ButtonEventData eventData)
	{
		// Disabling the button first keeps repeated presses from starting more drawing loops while
		// one is running.
		button.Enabled = false;
		StartTask(RunColliderVisualization, button);
	}
}
