/*
 * Defines a capsule collider whose synced Height covers the whole capsule including both caps,
 * while the physics shape is built from the derived straight Length. Changes to Height or Radius
 * flag the shape for a rebuild, and CreateShape turns the processed size into a Bepu capsule with
 * optional inertia. It also builds a driven highlight mesh, upgrades older saved data, and can fit
 * itself to a cylinder computed in the background.
 */
using System;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Physics/Colliders")]
public class CapsuleCollider : PrimitiveShapeCollider<Capsule>, IHighlightable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	[OldName("Length")]
	public readonly Sync<float> Height;

	public readonly Sync<float> Radius;

	public override int Version => 2;

	/// <summary>
	/// Straight section between the caps, clamped at zero: Height 2 and Radius 0.5 give Length 1,
	/// while Height 0.6 and Radius 0.5 give 0. Setting Length 1 with Radius 0.5 stores Height 2.
	/// </summary>
	public float Length
	{
		get
		{
			return MathX.Max(0f, (float)Height - (float)Radius * 2f);
		}
		set
		{
			Height.Value = value + (float)Radius * 2f;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Height.Value = 2f;
		Radius.Value = 0.5f;
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		Slot slot = root.AddSlot(base.Slot.Name);
		if (trackPosition)
		{
			slot.SetupCopyTransform(base.Slot);
		}
		else
		{
			slot.CopyTransform(base.Slot);
		}
		// The Offset child slot is driven by the collider's Offset, and the mesh size by Height
		// and Radius, so the highlight follows later edits without being rebuilt.
		Slot offsetSlot = slot.AddSlot("Offset");
		CapsuleMesh capsuleMesh = offsetSlot.AttachMesh<CapsuleMesh>(highlightMaterial);
		capsuleMesh.Height.DriveFrom(Height);
		capsuleMesh.Radius.DriveFrom(Radius);
		offsetSlot.Position_Field.DriveFrom(Offset);
		return slot;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			float3 center = LocalBoundsOffset;
			// The box spans the full Height including caps and twice the radius across, centred on
			// LocalBoundsOffset.
			float3 size = new float3((float)Radius * 2f, (float)Height, (float)Radius * 2f);
			return BoundingBox.CenterSize(in center, in size);
		}
	}

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox localBoundingBox = LocalBoundingBox;
			return localBoundingBox.Transform(base.Slot.LocalToGlobal);
		}
	}

	protected override bool ShapeChanged
	{
		get
		{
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

	protected override Capsule CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		// The size passes through ProcessColliderSize before use; the capsule radius is the mean
		// of the processed x and z, and the length is the processed y.
		float3 colliderSize = new float3(Radius.Value, Length, Radius.Value);
		ProcessColliderSize(ref colliderSize);
		float capsuleRadius = (colliderSize.x + colliderSize.z) * 0.5f;
		float capsuleLength = colliderSize.y;
		// The speculative margin may not exceed the capsule radius or length.
		speculativeMargin = MathX.Min(speculativeMargin, capsuleRadius, capsuleLength);
		Capsule result = new Capsule(capsuleRadius, capsuleLength);
		if (mass.HasValue)
		{
			result.ComputeInertia(mass.Value, out inertia);
		}
		else
		{
			inertia = default(BodyInertia);
		}
		return result;
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		// Builds a throwaway shape with no simulation only to get the inertia for the given mass.
		float speculativeMargin = 0f;
		CreateShape(null, ref offset, ref speculativeMargin, mass, out inertia);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		int typeVersion = control.GetTypeVersion(typeof(CapsuleCollider));
		// Data saved at type version 0 gets Radius added to Height once loading completes.
		if (typeVersion == 0)
		{
			control.OnLoaded(this, delegate
			{
				Height.Value += Radius.Value;
			});
		}
		if (typeVersion < 2)
		{
			control.OnLoaded(this, UpgradeTrigger);
		}
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		ui.Button("Inspector.Collider.SetFromPreciseCylinderBounds".AsLocaleKey(), SetFromExactCylinder);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetFromExactCylinder(IButton button, ButtonEventData eventData)
	{
		SetFromExactCylinder();
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetFromExactCylinder()
	{
		StartTask(SetFromExactCylinderAsync);
	}

	private async Task SetFromExactCylinderAsync()
	{
		await default(ToBackground);
		CylinderCollider.CylinderBounds cylinder = await CylinderCollider.ComputeExactCylinder(base.Slot, this).ConfigureAwait(continueOnCapturedContext: false);
		// A negative radius means no cylinder was found, so the collider is left unchanged.
		// Otherwise execution returns to the world context before the synced fields are written.
		if (!(cylinder.radius < 0f))
		{
			await default(ToWorld);
			Offset.Value = cylinder.offset;
			Radius.Value = cylinder.radius;
			Height.Value = cylinder.height;
		}
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		DebugManager debug = Debug;
		Slot slot = base.Slot;
		float3 local = Offset;
		float3 center = slot.LocalPointToGlobal(in local);
		// Height and radius are converted to global scale so the debug capsule matches the slot's
		// world size.
		float globalHeight = base.Slot.LocalScaleToGlobal(Height);
		float globalRadius = base.Slot.LocalScaleToGlobal(Radius);
		ref readonly colorX colorX = ref color;
		floatQ global = base.Slot.GlobalRotation;
		debug.Capsule(center, globalHeight, globalRadius, colorX, global, duration);
	}
}
