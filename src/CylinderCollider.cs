/*
 * Cylinder collider sized by Height and Radius and backed by a Bepu Cylinder. CreateShape passes
 * the size through ProcessColliderSize, merges x and z into one radius, and clamps the speculative
 * margin; ComputeInertia reuses CreateShape without a simulation. The inspector button starts
 * SetFromPreciseBoundsAsync, which fits an upright cylinder to the exact points under the slot on
 * a background thread. It then writes Offset, Radius and Height back on the world thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities.Memory;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Colliders" })]
public class CylinderCollider : PrimitiveShapeCollider<global::BepuPhysics.Collidables.Cylinder>
{
	// Result of ComputeExactCylinder; a negative radius means no points were found.
	public struct CylinderBounds
	{
		public float3 offset;

		public float radius;

		public float height;
	}

	public readonly Sync<float> Height;

	public readonly Sync<float> Radius;

	protected override void OnAwake()
	{
		base.OnAwake();
		Height.Value = 1f;
		Radius.Value = 0.5f;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			float3 localBoundsOffset = LocalBoundsOffset;
			float3 size = new float3((float)Radius * 2f, (float)Height, (float)Radius * 2f);
			return BoundingBox.CenterSize(in localBoundsOffset, in size);
		}
	}

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox localBoundingBox = LocalBoundingBox;
			float4x4 localToGlobal = Slot.LocalToGlobal;
			return localBoundingBox.Transform(in localToGlobal);
		}
	}

	protected override bool ShapeChanged
	{
		get
		{
			// True if the base shape, Height or Radius changed; ClearShapeChanged resets all three
			// flags together.
			if (!base.ShapeChanged && !Height.WasChanged)
			{
				return Radius.WasChanged;
			}
			return true;
		}
	}

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		Height.WasChanged = false;
		Radius.WasChanged = false;
	}

	protected override global::BepuPhysics.Collidables.Cylinder CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		// Radius is placed on x and z and Height on y, so ProcessColliderSize can adjust each
		// axis.
		float3 cylinder = new float3(Radius.Value, Height.Value, Radius.Value);
		ProcessColliderSize(ref cylinder);
		// The adjusted x and z may differ, so they are averaged into one radius. For example,
		// (0.4, 1, 0.6) gives radius 0.5 and height 1.
		float radius = (cylinder.x + cylinder.z) * 0.5f;
		float height = cylinder.y;
		// The margin never exceeds the radius or height; a margin of 0.1 with radius 0.05 becomes
		// 0.05.
		speculativeMargin = MathX.Min(speculativeMargin, radius, height);
		global::BepuPhysics.Collidables.Cylinder result = new global::BepuPhysics.Collidables.Cylinder(radius, height);
		if (!mass.HasValue)
		{
			// Without a mass, only the shape is needed and inertia is left zeroed.
			inertia = default(BodyInertia);
		}
		else
		{
			result.ComputeInertia(mass.Value, out inertia);
		}
		return result;
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		float speculativeMargin = 0f;
		// CreateShape never reads its simulation argument, so null works here; the returned shape
		// is discarded and only the inertia is kept.
		CreateShape(null, ref offset, ref speculativeMargin, mass, out inertia);
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		Slot slot = root.AddSlot(Slot.Name);
		if (trackPosition)
		{
			slot.SetupCopyTransform(Slot);
		}
		else
		{
			slot.CopyTransform(Slot);
		}
		Slot offsetSlot = slot.AddSlot("Offset");
		CylinderMesh cylinderMesh = SlotMeshes.AttachMesh<CylinderMesh>(offsetSlot, highlightMaterial);
		cylinderMesh.Radius.DriveFrom(Radius);
		cylinderMesh.Height.DriveFrom(Height);
		// Driving the child slot's position from Offset keeps the cylinder mesh centered where the
		// collider is.
		offsetSlot.Position_Field.DriveFrom(Offset);
		return slot;
	}

	public override string ToString()
	{
		return $"Cylinder Height: {Height.Value}, Radius: {Radius.Value}, {base.ToString()}";
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		UIBuilder uIBuilder = ui;
		LocaleString content = "Inspector.Collider.SetFromPreciseBounds".AsLocaleKey();
		uIBuilder.Button(in content, new ButtonEventHandler(SetFromPreciseBounds));
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetFromPreciseBounds(IButton button, ButtonEventData eventData)
	{
		SetFromPreciseBounds();
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetFromPreciseBounds()
	{
		// The button and the sync method both start the fit as a task instead of blocking the
		// caller.
		StartTask(() => SetFromPreciseBoundsAsync());
	}

	private async Task SetFromPreciseBoundsAsync()
	{
		// The point gathering and hull building run off the world thread.
		await new ToBackground();
		CylinderBounds cylinder = await ComputeExactCylinder(base.Slot, this).ConfigureAwait(continueOnCapturedContext: false);
		// A negative radius means no points were found, so the collider keeps its current values.
		if (cylinder.radius < 0f)
		{
			return;
		}
		// The code returns to the world thread before writing, because Offset, Radius and Height
		// are synced fields.
		await new ToWorld();
		Offset.Value = cylinder.offset;
		Radius.Value = cylinder.radius;
		Height.Value = cylinder.height;
	}

	// Fits an upright cylinder around the exact bounded points under the slot, skipping exclude so
	// the collider's own shape does not feed the fit. With no points it returns a negative
	// radius, which callers treat as no result.
	public static async Task<CylinderBounds> ComputeExactCylinder(Slot slot, IBounded exclude)
	{
		List<float3> points = new List<float3>();
		float minHeight = float.MaxValue;
		float maxHeight = float.MinValue;
		await new ToBackground();
		await slot.ForeachExactBoundedPoint(delegate(float3 p)
		{
			// x_z drops the height, so the hull below is built over points flattened onto the
			// horizontal plane; y is tracked separately for the height.
			points.Add(p.x_z);
			minHeight = MathX.Min(p.y, minHeight);
			maxHeight = MathX.Max(p.y, maxHeight);
		}, filter: (IBounded b) => b != exclude).ConfigureAwait(continueOnCapturedContext: false);
		if (points.Count == 0)
		{
			return new CylinderBounds
			{
				radius = -1f
			};
		}
		QuickHull quickHull = new QuickHull();
		// All points share y = 0, so the hull describes the horizontal footprint.
		CreateHullResult result = quickHull.CreateHull(points.ToArray(), -1, null);
		float maxDistance = 0f;
		float3 maxPos = default(float3);
		// Each hull edge is clipped by ClipLineByAxisPlanes. The midpoint of the longest surviving
		// segment is kept, and a tie replaces the earlier one because only strictly shorter
		// segments are rejected.
		quickHull.DebugHull(result, delegate(float3 a, float3 b)
		{
			if (MathX.ClipLineByAxisPlanes(ref a, ref b, -1))
			{
				float distance = MathX.Distance(a, b);
				if (!(distance < maxDistance))
				{
					maxDistance = distance;
					maxPos = (a + b) * 0.5f;
				}
			}
		}, 1f, pointDraw: false);
		// The cylinder's axis is the slot's vertical axis, so the radius is that midpoint's
		// distance from the origin and the offset has zero x and z.
		float radius = maxPos.Magnitude;
		float height = maxHeight - minHeight;
		// The offset centers the height span vertically. For example, y from -0.2 to 1.0 gives
		// height 1.2 and offset y 0.4.
		float3 offset = new float3(0f, minHeight + height * 0.5f, 0f);
		return new CylinderBounds
		{
			offset = offset,
			radius = radius,
			height = height
		};
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		// Offset, Height and Radius are converted to global space so the drawing matches the
		// scaled slot.
		Debug.Cylinder(Slot.LocalPointToGlobal(Offset), Slot.LocalScaleToGlobal(Height), Slot.LocalScaleToGlobal(Radius), color, Slot.GlobalRotation, duration);
	}
}
