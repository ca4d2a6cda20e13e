/*
 * Lets a laser tool place a resizable cutout volume in the local user space: a box, sphere or
 * cylinder, picked from the context menu. A primary press destroys any earlier volume, records the
 * tip as the start point and copies the template for the current mode. Each hold frame then
 * resizes whichever active volume exists, measuring from the start point to the current tip. The
 * start point and the three active references are shared between press, hold and cleanup. A volume
 * therefore outlives release and is removed only by the next press or when the tool is destroyed.
 */
#nullable enable
namespace FenrefenEngine;

using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

[Category(new[] { "Tools" })]
public partial class GaussianSplatTool : Tool
{
	public enum OperationMode
	{
		CutoutBox,
		CutoutSphere,
		CutoutCylinder,
	}

	// Read once per press, so changing it during a drag does not swap the volume already being
	// sized.
	public readonly Sync<OperationMode> Mode;

	public readonly SyncRef<BoxInterface> BoxSelectionTemplate;
	public readonly SyncRef<SphereInterface> SphereSelectionTemplate;
	public readonly SyncRef<CylinderInterface> CylinderSelectionTemplate;
	protected readonly SyncRef<BoxInterface> _activeBox;
	protected readonly SyncRef<SphereInterface> _activeSphere;
	protected readonly SyncRef<CylinderInterface> _activeCylinder;

	[Category(new[] { "Tools/Tool Interfaces/Gaussian Splat Tool" })]
	public class BoxInterface : Component
	{
		public readonly SyncRef<IField<float3>> Size;
	}

	[Category(new[] { "Tools/Tool Interfaces/Gaussian Splat Tool" })]
	public class SphereInterface : Component
	{
		public readonly SyncRef<IField<float>> Radius;
	}

	[Category(new[] { "Tools/Tool Interfaces/Gaussian Splat Tool" })]
	public class CylinderInterface : Component
	{
		public readonly SyncRef<IField<float>> Radius;
		public readonly SyncRef<IField<float>> Height;
	}

	// Start point in local user space, fixed at press time; every update measures from it, so the
	// tip must be converted into the same space before comparing.
	private float3 _selectionStartPoint;

	public override bool UsesLaser => true;

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddEnumSetItems(
			Mode,
			labelFormat: "{0}",
			matchedColor: colorX.Green,
			unmatchedColor: colorX.Red,
			options: new List<OptionDescription<OperationMode>>
			{
				new(OperationMode.CutoutBox,
					Elements.Core.LocaleHelper.AsLocaleKey("Tools.GaussianSplat.ClipBox")),
				new(OperationMode.CutoutSphere,
					Elements.Core.LocaleHelper.AsLocaleKey("Tools.GaussianSplat.ClipSphere")),
				new(OperationMode.CutoutCylinder,
					Elements.Core.LocaleHelper.AsLocaleKey("Tools.GaussianSplat.ClipCylinder")),
			});
	}

	public override void OnPrimaryPress()
	{
		CleanupActiveSelection();

		_selectionStartPoint = LocalUserSpace.GlobalPointToLocal(Tip);

		// Volumes take the head's facing rotation, converted into local user space because that is
		// the parent they are duplicated under.
		var localRot = LocalUserRoot.HeadFacingRotation;
		localRot = LocalUserSpace.GlobalRotationToLocal(localRot);

		switch (Mode.Value)
		{
			case OperationMode.CutoutBox:
			{
				var box = BoxSelectionTemplate.Target?.Slot.Duplicate(LocalUserSpace, true);
				// A missing template leaves no active volume for this press, so hold has nothing
				// to resize.
				if (box == null) return;
				box.ActiveSelf = true;
				box.LocalRotation = localRot;
				// Scale is reset to one so the size fields alone set the volume's extent.
				box.LocalScale = float3.One;
				_activeBox.Target = box.GetComponent<BoxInterface>();
				UpdateBox();
				break;
			}
			case OperationMode.CutoutSphere:
			{
				var sphere = SphereSelectionTemplate.Target?.Slot.Duplicate(LocalUserSpace, true);
				if (sphere == null) return;
				sphere.ActiveSelf = true;
				sphere.LocalRotation = localRot;
				sphere.LocalScale = float3.One;
				_activeSphere.Target = sphere.GetComponent<SphereInterface>();
				// Sphere and cylinder are centered on the start point, and the drag grows them
				// outward from it.
				sphere.LocalPosition = _selectionStartPoint;
				UpdateSphere();
				break;
			}
			case OperationMode.CutoutCylinder:
			{
				var cylinder = CylinderSelectionTemplate.Target?.Slot.Duplicate(LocalUserSpace, true);
				if (cylinder == null) return;
				cylinder.ActiveSelf = true;
				cylinder.LocalRotation = localRot;
				cylinder.LocalScale = float3.One;
				_activeCylinder.Target = cylinder.GetComponent<CylinderInterface>();
				cylinder.LocalPosition = _selectionStartPoint;
				UpdateCylinder();
				break;
			}
		}
	}

	void UpdateSphere()
	{
		var localDragPoint = LocalUserSpace.GlobalPointToLocal(Tip);
		var radius = MathX.Distance(ref _selectionStartPoint, ref localDragPoint);
		_activeSphere.Target.Radius.Target.Value = radius;
	}

	// Radius is the horizontal distance and height is twice the vertical distance, because the
	// cylinder is centered on the start point. For example, start (0,1,0) and tip (0.3,1.3,0.4)
	// give radius 0.5 and height 0.6.
	void UpdateCylinder()
	{
		var localDragPoint = LocalUserSpace.GlobalPointToLocal(Tip);
		var startPointXZ = _selectionStartPoint.xz;
		var dragPointXZ = localDragPoint.xz;
		var radius = MathX.Distance(ref startPointXZ, ref dragPointXZ);
		var height = MathX.Distance(_selectionStartPoint.y, localDragPoint.y) * 2;
		_activeCylinder.Target.Radius.Target.Value = radius;
		_activeCylinder.Target.Height.Target.Value = height;
	}

	public override void OnPrimaryHold()
	{
		if (_activeBox.Target != null) UpdateBox();
		if (_activeSphere.Target != null) UpdateSphere();
		if (_activeCylinder.Target != null) UpdateCylinder();
	}

	public override void OnPrimaryRelease()
	{
		base.OnPrimaryRelease();
	}

	// Finds the splat renderer above the collider and its static splat. Returns true only the
	// first time a given non-null splat is seen, so several colliders sharing one splat yield it
	// once; a null splat is also recorded in the set.
	static bool GetSplat(ICollider collider, HashSet<StaticGaussianSplat> processed,
		out GaussianSplatRenderer? renderer, out StaticGaussianSplat? splat)
	{
		renderer = collider.Slot
			.GetComponentInParents<GaussianSplatRenderer>();
		splat = renderer?.GaussianSplat.Target as StaticGaussianSplat;

		if (!processed.Add(splat!))
			return false;

		return splat != null;
	}

	private void CleanupActiveSelection()
	{
		_activeBox.Target?.Slot.Destroy();
		_activeSphere.Target?.Slot.Destroy();
		_activeCylinder.Target?.Slot.Destroy();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		CleanupActiveSelection();
	}
}
