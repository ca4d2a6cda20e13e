/*
 * A collider whose shape is a single triangle defined by three synced corners, A, B and C, in the
 * slot's local space. An edit to any corner reports the shape as changed. CreateShape turns the
 * corners, after ProcessColliderOffset, into a Bepu Triangle, with inertia computed only when a
 * mass is given. Bounds come straight from the corners. The inspector adds a button that reverses
 * the winding by swapping A and C.
 */
using System;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Physics/Colliders")]
public class TriangleCollider : PrimitiveShapeCollider<Triangle>, ICustomInspector, IWorker, IWorldElement
{
	public readonly Sync<float3> A;

	public readonly Sync<float3> B;

	public readonly Sync<float3> C;

	protected override void OnAwake()
	{
		base.OnAwake();
		// The default corners form a triangle in the XY plane spanning -1..1 on both axes.
		A.Value = new float3(-1f, -1f, 0f);
		B.Value = new float3(0f, 1f, 0f);
		C.Value = new float3(1f, -1f, 0f);
	}

	protected override bool ShapeChanged => A.WasChanged || B.WasChanged || C.WasChanged;

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		// Resetting all three flags along with the base ones means a corner edit is reported as a
		// shape change only until the next clear.
		A.WasChanged = false;
		B.WasChanged = false;
		C.WasChanged = false;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			// The local box is transformed by the full local-to-global matrix, giving a global box
			// that still encloses all three corners after rotation and scale.
			BoundingBox localBoundingBox = LocalBoundingBox;
			float4x4 localToGlobal = Slot.LocalToGlobal;
			return localBoundingBox.Transform(in localToGlobal);
		}
	}

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			// Starting from A and encapsulating B and C gives the tightest axis-aligned box. With
			// the default corners, that is min (-1,-1,0) to max (1,1,0).
			BoundingBox result = new BoundingBox((float3)A);
			result.Encapsulate((float3)B);
			result.Encapsulate((float3)C);
			return result;
		}
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		float speculativeMargin = 0f;
		// Only the inertia is wanted here, so a null simulation and a zero margin are passed and
		// the returned Triangle is discarded.
		CreateShape(null, ref offset, ref speculativeMargin, mass, out inertia);
	}

	protected override Triangle CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		float3 a = A.Value;
		float3 b = B.Value;
		float3 c = C.Value;
		ProcessColliderOffset(ref a);
		ProcessColliderOffset(ref b);
		ProcessColliderOffset(ref c);
		Triangle result = new Triangle(a, b, c);
		// A null mass yields default inertia instead of a computed one.
		if (!mass.HasValue)
		{
			inertia = default(BodyInertia);
		}
		else
		{
			result.ComputeInertia(mass.Value, out inertia);
		}
		return result;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Inspector.Mesh.ReverseWinding".AsLocaleKey(), ReverseWinding);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ReverseWinding(IButton button, ButtonEventData eventData)
	{
		Sync<float3> a = A;
		Sync<float3> c = C;
		// Both old values are read before either write, so the swap does not copy one corner onto
		// both.
		float3 oldC = C.Value;
		float3 oldA = A.Value;
		a.Value = oldC;
		c.Value = oldA;
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		// Corners are converted to global space because the debug triangle is drawn in world
		// coordinates.
		Debug.Triangle(Slot.LocalPointToGlobal((float3)A), Slot.LocalPointToGlobal((float3)B), Slot.LocalPointToGlobal((float3)C), in color, duration);
	}
}
