/*
 * Builds and drives an editing gizmo for a Light. OnAttach creates one shared overlay material,
 * three icon slots made of layered meshes, and three slots holding a sphere, cone and vector
 * gizmo; Setup, which needs those references filled, binds the gizmos to the light's slot, range,
 * spot angle and rotation. Each OnChanges copies the light's global pose, enables only the icon
 * and gizmo matching the light type, and recolors the shared material from the light color.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Gizmos" })]
[GizmoForComponent(typeof(Light))]
[SpawnOnDevModeEnabled]
public partial class LightGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// Number of nested meshes per icon; it also sets each layer's brightness to one over this
	// count.
	public static int ICON_LAYERS = 6;

	public readonly Sync<bool> Active;

	protected readonly RelayRef<Light> _target;

	protected readonly FieldDrive<bool> _pointIconActive;

	protected readonly FieldDrive<bool> _spotIconActive;

	protected readonly FieldDrive<bool> _directionalIconActive;

	protected readonly FieldDrive<bool> _pointActive;

	protected readonly FieldDrive<bool> _spotActive;

	protected readonly FieldDrive<bool> _directionalActive;

	protected readonly SyncRef<SphereGizmo> _pointGizmo;

	protected readonly SyncRef<ConeGizmo> _spotGizmo;

	protected readonly SyncRef<VectorGizmo> _dirGizmo;

	protected readonly DriveRef<OverlayFresnelMaterial> _iconMaterial;

	// Turning off hides the shape gizmos but keeps the icon while dev mode is on; outside dev mode
	// it destroys the whole gizmo slot.
	public bool IsActive
	{
		get
		{
			return Active.Value;
		}
		set
		{
			if (value)
			{
				Active.Value = true;
			}
			else if (DevModeController.IsDevModeEnabled(base.World))
			{
				Active.Value = false;
			}
			else
			{
				base.Slot.Destroy();
			}
		}
	}

	protected override void OnAttach()
	{
		// The material is attached before the icons are built because every icon mesh is created
		// with it.
		_iconMaterial.Target = base.Slot.AttachComponent<OverlayFresnelMaterial>(runOnAttachBehavior: true, null);
		Slot slot = base.Slot.AddSlot("PointIcon");
		Slot spotIconSlot = base.Slot.AddSlot("SpotIcon");
		Slot directionalIconSlot = base.Slot.AddSlot("DirectionalIcon");
		SetupPointIcon(slot);
		SetupSpotIcon(spotIconSlot);
		SetupDirectionalIcon(directionalIconSlot);
		Slot pointGizmoSlot = base.Slot.AddSlot("PointGizmo");
		Slot spotGizmoSlot = base.Slot.AddSlot("SpotGizmo");
		Slot directionalGizmoSlot = base.Slot.AddSlot("DirectionalGizmo");
		_pointIconActive.Target = slot.ActiveSelf_Field;
		_spotIconActive.Target = spotIconSlot.ActiveSelf_Field;
		_directionalIconActive.Target = directionalIconSlot.ActiveSelf_Field;
		_pointActive.Target = pointGizmoSlot.ActiveSelf_Field;
		_spotActive.Target = spotGizmoSlot.ActiveSelf_Field;
		_directionalActive.Target = directionalGizmoSlot.ActiveSelf_Field;
		_pointGizmo.Target = pointGizmoSlot.AttachComponent<SphereGizmo>();
		_spotGizmo.Target = spotGizmoSlot.AttachComponent<ConeGizmo>();
		_dirGizmo.Target = directionalGizmoSlot.AttachComponent<VectorGizmo>();
		_pointGizmo.Target.AddHandle(0.5f);
		_pointGizmo.Target.AddHandle(0.25f);
	}

	private static IcoSphereMesh GetIcosphereMesh(World world)
	{
		// Shares one icosphere per world under a fixed key; the initializer sets radius 0.5 and
		// one subdivision on the mesh it receives.
		return SharedComponents.GetSharedComponentOrCreate(world, "LightGizmo_Icosphere", delegate(IcoSphereMesh ico)
		{
			ico.Radius.Value = 0.5f;
			ico.Subdivisions.Value = 1;
		});
	}

	private void SetupSpotIcon(Slot slot)
	{
		Slot targetSlot = slot.AddSlot("Holder");
		targetSlot.LocalRotation = floatQ.Euler(-90f, 0f, 0f);
		for (int i = 0; i < ICON_LAYERS; i++)
		{
			// With ICON_LAYERS at 6, layers grow from 1/6 to 6/6 of full size, so cone base radii
			// run from about 0.0117 to 0.07 around a common axis.
			float layerFraction = (float)(i + 1) / (float)ICON_LAYERS;
			ConeMesh coneMesh = SlotMeshes.AttachMesh<ConeMesh>(targetSlot, _iconMaterial.Target, false);
			coneMesh.Height.Value = 0.1f;
			coneMesh.RadiusBase.Value = 0.07f * layerFraction;
		}
	}

	private void SetupDirectionalIcon(Slot slot)
	{
		Slot targetSlot = slot.AddSlot("Holder");
		targetSlot.LocalRotation = floatQ.Euler(-90f, 0f, 0f);
		for (int i = 0; i < ICON_LAYERS; i++)
		{
			float layerFraction = (float)(i + 1) / (float)ICON_LAYERS;
			CylinderMesh cylinderMesh = SlotMeshes.AttachMesh<CylinderMesh>(targetSlot, _iconMaterial.Target, false);
			cylinderMesh.Height.Value = 0.1f;
			// Same layering as the spot icon, giving radii from about 0.0042 to 0.025 for six
			// layers.
			cylinderMesh.Radius.Value = 0.025f * layerFraction;
		}
	}

	protected override void OnChanges()
	{
		// With no light left to follow, the gizmo removes its own slot.
		if (_target.Target == null)
		{
			base.Slot.Destroy();
			return;
		}
		Light target = _target.Target;
		LightType value = target.LightType.Value;
		base.Slot.GlobalPosition = target.Slot.GlobalPosition;
		base.Slot.GlobalRotation = target.Slot.GlobalRotation;
		// Shape gizmos need both Active and the matching type, while the icons below follow the
		// type alone.
		_pointActive.Target.Value = (Active.Value && value == LightType.Point);
		_spotActive.Target.Value = (Active.Value && value == LightType.Spot);
		_directionalActive.Target.Value = (Active.Value && value == LightType.Directional);
		_pointIconActive.Target.Value = value == LightType.Point;
		_spotIconActive.Target.Value = value == LightType.Spot;
		_directionalIconActive.Target.Value = value == LightType.Directional;
		colorX lightColor = target.Color.Value;
		ColorHSV colorHSV = new ColorHSV(in lightColor);
		// Each layer gets value 1/6; under additive blending the six overlapping layers sum to the
		// full value where they all overlap.
		float layerBrightness = 1f / (float)ICON_LAYERS;
		_iconMaterial.Target.BlendMode.Value = BlendMode.Additive;
		// Far colors raise saturation by 0.25, clamped to 1 (0.9 becomes 1.0), and behind colors
		// use half the front brightness, so hidden parts look dimmer.
		_iconMaterial.Target.BehindFarColor.Value = new ColorHSV(colorHSV.h, MathX.Clamp01(colorHSV.s + 0.25f), layerBrightness * 0.5f).ToRGB(lightColor.profile);
		_iconMaterial.Target.FrontFarColor.Value = new ColorHSV(colorHSV.h, MathX.Clamp01(colorHSV.s + 0.25f), layerBrightness).ToRGB(lightColor.profile);
		_iconMaterial.Target.BehindNearColor.Value = new ColorHSV(colorHSV.h, colorHSV.s, layerBrightness * 0.5f).ToRGB(lightColor.profile);
		_iconMaterial.Target.FrontNearColor.Value = new ColorHSV(colorHSV.h, colorHSV.s, layerBrightness).ToRGB(lightColor.profile);
	}

	public void Setup(Worker targetWorker)
	{
		// A target that is not a Light fails this cast with an exception; the gizmo references
		// used below come from OnAttach.
		Light light = (Light)targetWorker;
		_target.Target = light;
		_pointGizmo.Target.TargetSlot.Target = light.Slot;
		_pointGizmo.Target.TargetRadius.Target = light.Range;
		_spotGizmo.Target.TargetSlot.Target = light.Slot;
		_spotGizmo.Target.DirectionSpace.UseLocalSpaceOfParent(light.Slot);
		_spotGizmo.Target.TargetHeight.Target = light.Range;
		_spotGizmo.Target.TargetAngle.Target = light.SpotAngle;
		_spotGizmo.Target.TargetRotation.Target = light.Slot.Rotation_Field;
		_spotGizmo.Target.DirectionSpace.UseLocalSpaceOfParent(light.Slot);
		_dirGizmo.Target.TargetSlot.Target = light.Slot;
		_dirGizmo.Target.TargetRotation.Target = light.Slot.Rotation_Field;
		_dirGizmo.Target.FixMagnitude.Value = true;
		_dirGizmo.Target.FixedMagnitude.Value = 0.2f;
		_dirGizmo.Target.VectorSpace.UseLocalSpaceOfParent(light.Slot);
	}
}
