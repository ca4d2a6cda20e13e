/*
 * Applies the material held in the tool's snapped orb to whatever its laser hits or whatever lies
 * inside a sphere in front of its tip, and can also pull materials off objects into new orbs.
 * ApplyMaterial collects Target entries through RaycastTargets. Depending on ReplacementMode, it
 * then either assigns the material to each target directly or swaps every use of the hit material
 * below the object root or the world root. If nothing was hit in a laser mode and the orb holds a
 * skybox material, that material goes onto the world's skybox instead. SetupAreaIndicator builds
 * the indicator sphere and radius knob on the tip, and OnChanges drives them from AreaRadius and
 * ReplacementMode. The context-menu dialogs send their result back through RunConversion.
 */
using Elements.Quantity;
using Elements.Core;
using System;
using System.Collections.Generic;
using FenrefenEngine.Undo;
using FenrefenEngine.UIX;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.MaterialTip", null)]
public class MaterialTool : OrbCartridgeTool
{
	// One thing to paint: either a material target component, or a mesh renderer plus a material
	// slot index, where -1 means every material slot of that renderer.
	private struct Target
	{
		public IMaterialTarget target;

		public MeshRenderer renderer;

		public int materialIndex;
	}

	// Ray and Area assign only to the collected targets, while ObjectGlobal and SceneGlobal
	// replace every use of the hit material within a scope.
	public readonly Sync<AssetToolReplacementMode> ReplacementMode;

	// Radius of the area sphere in the indicator's local units; it defaults to 0.02 in OnAwake,
	// and the knob keeps it between 0.005 and 0.2.
	public readonly Sync<float> AreaRadius;

	// Slot under the tip that holds the indicator sphere; its global position is the centre of the
	// Area overlap test.
	protected readonly SyncRef<Slot> _areaIndicator;

	protected readonly FieldDrive<float> _areaIndicatorRadius;

	protected readonly FieldDrive<float3> _areaIndicatorOffset;

	protected readonly FieldDrive<bool> _areaIndicatorActive;

	protected readonly FieldDrive<bool> _knobControlActive;

	// Kept between calls so that the frames of one Area-mode hold, and the press before it, all
	// fall into the same undo step.
	private BatchAction _activeUndoBatch;

	// False only in Area mode; the skybox fallback in ApplyMaterial and the raycast picking in
	// OnSecondaryPress both depend on it.
	public override bool UsesLaser => ReplacementMode.Value != AssetToolReplacementMode.Area;

	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MaterialPrimary");

	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MaterialSecondary");

	protected override colorX DefaultVisualColor => colorX.White;

	// Only snappers whose slot carries a material asset proxy, such as material orbs, can snap
	// onto this tool.
	protected override bool SnapFilter(Snapper snapper, SnapTarget target)
	{
		return snapper.Slot.GetComponent<AssetProxy<Material>>() != null;
	}

	public override void OnPrimaryPress()
	{
		// A press always starts a fresh batch and stores it, so a hold that follows in Area mode
		// keeps adding to it.
		_activeUndoBatch = base.World.BeginUndoBatch("Undo.ApplyMaterial".AsLocaleKey());
		ApplyMaterial();
		base.World.EndUndoBatch();
	}

	public override void OnPrimaryHold()
	{
		if (ReplacementMode.Value == AssetToolReplacementMode.Area)
		{
			// Starts a new batch if none is stored or the stored one was destroyed; otherwise it
			// reactivates that batch so this frame's changes merge into the same undo step.
			if (_activeUndoBatch == null || _activeUndoBatch.IsDestroyed)
			{
				_activeUndoBatch = base.World.BeginUndoBatch("Undo.ApplyMaterial".AsLocaleKey());
			}
			else
			{
				base.World.SetActiveUndoBatch(_activeUndoBatch);
			}
			ApplyMaterial();
			base.World.EndUndoBatch();
		}
	}

	public IAssetProvider<Material> GetMaterial()
	{
		// Yields null when there is no orb, no material proxy under it, or no asset set on the
		// proxy; ApplyMaterial then does nothing.
		return OrbSlot?.GetComponentInChildren<AssetProxy<Material>>()?.AssetReference?.Target;
	}

	private void ApplyMaterial()
	{
		IAssetProvider<Material> material = GetMaterial();
		if (material == null)
		{
			return;
		}
		// A pooled list, so nothing is allocated on every hold frame.
		List<Target> targets = Pool.BorrowList<Target>();
		RaycastTargets(targets);
		if (targets.Count > 0)
		{
			foreach (Target item in targets)
			{
				// Entries for a material target use that target's slot, and renderer entries fall
				// back to the renderer's slot.
				Slot slot = item.target?.Slot ?? item.renderer.Slot;
				Slot rebindRoot = slot;
				switch (ReplacementMode.Value)
				{
				case AssetToolReplacementMode.Ray:
				case AssetToolReplacementMode.Area:
				{
					// The nearest enabled apply policy up the hierarchy can veto the change. A
					// disabled policy is ignored, and a vetoed target is skipped while the
					// remaining targets are still processed.
					IMaterialApplyPolicy applyPolicy = slot.GetComponentInParents((IMaterialApplyPolicy p) => p.Enabled);
					if (applyPolicy != null && !applyPolicy.CanApplyMaterial)
					{
						continue;
					}
					if (item.target != null)
					{
						item.target.Assign(material);
					}
					else if (item.materialIndex < 0)
					{
						foreach (AssetRef<Material> element in item.renderer.Materials.Elements)
						{
							element.UndoableSetMaterial(material);
						}
					}
					else
					{
						item.renderer.Materials.GetElement(item.materialIndex).UndoableSetMaterial(material);
					}
					break;
				}
				case AssetToolReplacementMode.SceneGlobal:
				case AssetToolReplacementMode.ObjectGlobal:
				{
					// Sets the search scope: SceneGlobal searches from the world root,
					// ObjectGlobal from the object root of the hit slot.
					rebindRoot = ((ReplacementMode.Value == AssetToolReplacementMode.SceneGlobal) ? base.World.RootSlot : rebindRoot.GetObjectRoot());
					IAssetProvider<Material> component;
					if (item.target != null)
					{
						// For a material target, the material to replace is read from an
						// IMaterialSource on the same slot; if there is none, nothing is replaced.
						component = item.target?.Slot?.GetComponent<IMaterialSource>()?.Material;
					}
					else if (item.materialIndex >= 0)
					{
						component = item.renderer.Materials[item.materialIndex];
					}
					else
					{
						// When all slots are meant, each non-null renderer material is replaced
						// separately, and component is set to null so the single replacement below
						// is skipped.
						foreach (IAssetProvider<Material> rendererMaterial in item.renderer.Materials)
						{
							if (rendererMaterial != null)
							{
								MaterialHelper.ReplaceAll(rebindRoot, rendererMaterial, material);
							}
						}
						component = null;
					}
					if (component != null)
					{
						MaterialHelper.ReplaceAll(rebindRoot, component, material);
					}
					break;
				}
				}
			}
		}
		else if (UsesLaser && material is ISkyboxMaterial skyboxMaterial)
		{
			// Uses the skybox registered under the active-skybox key first. Otherwise it takes the
			// first skybox under the root and makes it active, and if there is none it creates
			// one.
			Skybox skybox = base.World.KeyOwner(Skybox.ACTIVE_SKYBOX_KEY) as Skybox;
			if (skybox == null)
			{
				skybox = base.World.RootSlot.GetComponentInChildren<Skybox>();
				if (skybox != null)
				{
					skybox.ActiveSkybox = true;
				}
			}
			if (skybox == null)
			{
				skybox = base.World.RootSlot.AddSlot("Skybox").AttachComponent<Skybox>();
			}
			IMaterialApplyPolicy skyboxPolicy = skybox.Slot.GetComponent((IMaterialApplyPolicy p) => p.Enabled);
			if (skyboxPolicy != null && !skyboxPolicy.CanApplyMaterial)
			{
				return;
			}
			// A material not yet prepared for skybox use is copied onto a new child slot of the
			// skybox, and only the copy is prepared, so the orb's own component stays unchanged.
			if (!skyboxMaterial.IsSetupForSkybox)
			{
				skyboxMaterial = (ISkyboxMaterial)skybox.Slot.AddSlot("Material").CopyComponent((Component)skyboxMaterial);
				skyboxMaterial.SetupForSkybox();
			}
			skybox.Material.UndoableSetMaterial(skyboxMaterial);
		}
		Pool.Return(ref targets);
	}

	public override void OnSecondaryPress()
	{
		// Holding a slot reference extracts all of its materials into orbs, whether or not an orb
		// is present.
		if (this.GetHeldReference<Slot>() is Slot slot)
		{
			ExtractAllMaterials(slot);
			return;
		}
		// Without an orb, the order is: a held material reference, then a raycast, then the
		// current skybox material if the laser hit nothing at all. A hit that yields no material
		// produces no orb.
		if (!HasOrb)
		{
			IAssetProvider<Material> assetProvider = this.GetHeldReference<IAssetProvider<Material>>();
			bool hitSomething = false;
			if (UsesLaser)
			{
				assetProvider ??= RaycastMaterial(out hitSomething);
				if (assetProvider == null && !hitSomething)
				{
					assetProvider = base.World.RootSlot.GetComponentInChildren<Skybox>()?.Material.Target;
				}
			}
			if (assetProvider != null)
			{
				// The new orb slot is named after the material's slot and force-snapped onto this
				// tool, which makes it the tool's orb.
				Slot orbSlot = base.World.AddSlot(AssetProviderHelper.GetSlot(assetProvider).Name);
				MaterialOrb.ConstructMaterialOrb(assetProvider, orbSlot, 1f);
				SnapTarget.TrySnap(orbSlot, force: true);
			}
		}
	}

	private void ExtractAllMaterials(Slot slot)
	{
		// Avatar-protected slots and simulated tool use extract nothing.
		if (!slot.IsAvatarProtected() && !ToolSimulator.IsSimulating)
		{
			MaterialOrb.ExtractAllMaterials(slot, Tip, base.World.LocalUserViewRotation);
		}
	}

	private void RaycastTargets(List<Target> targets)
	{
		// Area mode converts the indicator radius from local to global scale before the overlap
		// test. For example, with the indicator's hierarchy scaled by 2, a radius of 0.02 becomes
		// 0.04.
		if (ReplacementMode.Value == AssetToolReplacementMode.Area)
		{
			List<ICollider> colliders = Pool.BorrowList<ICollider>();
			float3 position = _areaIndicator.Target.GlobalPosition;
			float value = _areaIndicatorRadius.Target.Value;
			Physics.SphereOverlap(in position, _areaIndicator.Target.LocalScaleToGlobal(value), colliders);
			foreach (ICollider item in colliders)
			{
				// Colliders under the same active user root as the tool's slot are skipped.
				if (item.Slot.ActiveUserRoot != base.Slot.ActiveUserRoot)
				{
					// There is no de-duplication, so several colliders under one target add it
					// several times, and it is assigned once per entry.
					IMaterialTarget materialTarget = item.Slot.GetComponentInParents((IMaterialTarget t) => t.IsValidMaterialTarget);
					if (materialTarget != null)
					{
						targets.Add(new Target
						{
							target = materialTarget
						});
						continue;
					}
					// Renderer entries found by area always use -1, so every material slot of the
					// renderer changes.
					MeshRenderer parentRenderer = item.Slot.GetComponentInParents<MeshRenderer>();
					if (parentRenderer != null)
					{
						targets.Add(new Target
						{
							renderer = parentRenderer,
							materialIndex = -1
						});
					}
				}
			}
			Pool.Return(ref colliders);
			return;
		}
		if (!(GetHit() is RaycastHit raycastHit))
		{
			return;
		}
		// Unlike the area path, this search uses the until-block variant of the parent lookup.
		IMaterialTarget target = raycastHit.Collider.Slot.GetComponentInParentsUntilBlock((IMaterialTarget t) => t.IsValidMaterialTarget);
		if (target != null)
		{
			targets.Add(new Target
			{
				target = target,
				materialIndex = -1
			});
			return;
		}
		MeshRenderer meshRenderer = raycastHit.Collider.Slot.GetComponentInParents<MeshRenderer>();
		if (!(meshRenderer == null))
		{
			Target rendererTarget = default(Target);
			rendererTarget.renderer = meshRenderer;
			rendererTarget.materialIndex = -1;
			// A mesh collider gives the submesh of the hit triangle, so only that slot changes.
			// Otherwise a single-material renderer gets index 0. A renderer with three materials
			// and a box collider stays at -1, and all three change.
			if (raycastHit.IsMeshCollider)
			{
				rendererTarget.materialIndex = raycastHit.GetTriangle().SubmeshIndex;
			}
			else if (meshRenderer.Materials.Count == 1)
			{
				rendererTarget.materialIndex = 0;
			}
			targets.Add(rendererTarget);
		}
	}

	// hitSomething tells the caller whether the ray hit any collider, so the skybox fallback is
	// used only on a miss.
	private IAssetProvider<Material> RaycastMaterial(out bool hitSomething)
	{
		if (GetHit() is RaycastHit raycastHit)
		{
			hitSomething = true;
			// Protected slots or simulation return null with hitSomething still true, so no skybox
			// fallback happens.
			if (raycastHit.Collider.Slot.IsAvatarProtected() || ToolSimulator.IsSimulating)
			{
				return null;
			}
			if (raycastHit.Collider.Slot.GetComponentInParentsUntilBlock((IMaterialSource s) => s.IsValidMaterialSource) is IMaterialSource materialSource)
			{
				return materialSource.Material;
			}
			if (raycastHit.Collider.Slot.GetComponentInParents<MeshRenderer>() is MeshRenderer meshRenderer)
			{
				// Without a mesh collider there is no triangle, so the renderer's Material target
				// is returned instead of a per-submesh one.
				if (!raycastHit.IsMeshCollider)
				{
					return meshRenderer.Material.Target;
				}
				return meshRenderer.Materials[raycastHit.GetTriangle().SubmeshIndex];
			}
		}
		else
		{
			hitSomething = false;
		}
		return null;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		AreaRadius.Value = 0.02f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		SetupAreaIndicator();
	}

	protected override void OnStart()
	{
		base.OnStart();
		// Builds the indicator if attaching did not, for example when no tip existed at that time.
		if (_areaIndicator.Target == null)
		{
			SetupAreaIndicator();
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Without a tip there is no indicator yet: it is set up once the tip reference has a target.
		if (_areaIndicator.Target == null)
		{
			SetupAreaIndicator();
			if (_areaIndicator.Target == null)
			{
				return;
			}
		}
		// The sphere and the knob are shown only in Area mode. The offset moves the sphere forward
		// along local Z by its own radius, so a radius of 0.02 puts its centre 0.02 ahead of the
		// tip.
		bool value = ReplacementMode.Value == AssetToolReplacementMode.Area;
		_areaIndicatorRadius.Target.Value = (float)AreaRadius;
		_areaIndicatorOffset.Target.Value = new float3(0f, 0f, (float)AreaRadius);
		_areaIndicatorActive.Target.Value = value;
		_knobControlActive.Target.Value = value;
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		ContextMenu contextMenu = menu;
		Sync<AssetToolReplacementMode> replacementMode = ReplacementMode;
		// The order of this list is the order in which the shift item cycles through the modes:
		// Ray, Area, ObjectGlobal, SceneGlobal.
		List<OptionDescription<AssetToolReplacementMode>> modeOptions = new List<OptionDescription<AssetToolReplacementMode>>
		{
			new OptionDescription<AssetToolReplacementMode>(AssetToolReplacementMode.Ray, "Tools.Material.RayMode".AsLocaleKey(), new colorX(0.3f, 0.6f, 1f), OfficialAssets.Graphics.Icons.Tool.RayMode)
		};
		colorX? tint = null;
		modeOptions.Add(new OptionDescription<AssetToolReplacementMode>(AssetToolReplacementMode.Area, "Tools.Material.AreaMode".AsLocaleKey(), new colorX(0.3f, 0.6f, 1f), OfficialAssets.Graphics.Icons.Tool.AreaMode, null, tint));
		List<OptionDescription<AssetToolReplacementMode>> list = modeOptions;
		tint = null;
		list.Add(new OptionDescription<AssetToolReplacementMode>(AssetToolReplacementMode.ObjectGlobal, "Tools.Material.ObjectMode".AsLocaleKey(), colorX.Red, OfficialAssets.Graphics.Icons.Tool.MaterialObject, null, tint));
		List<OptionDescription<AssetToolReplacementMode>> list2 = modeOptions;
		tint = null;
		list2.Add(new OptionDescription<AssetToolReplacementMode>(AssetToolReplacementMode.SceneGlobal, "Tools.Material.SceneMode".AsLocaleKey(), colorX.Red, OfficialAssets.Graphics.Icons.Tool.MaterialScene, null, tint));
		contextMenu.AddEnumShiftItem(replacementMode, modeOptions);
		// Copy, edit and convert all act on the orb's material, so they appear only when an orb is
		// present.
		if (HasOrb)
		{
			ContextMenu contextMenu2 = menu;
			LocaleString label = "Tools.Material.CreateCopy".AsLocaleKey();
			Uri icon = OfficialAssets.Graphics.Icons.Tool.DuplicateMaterial;
			colorX? itemTint = new colorX(0.2f, 1f, 0.4f);
			contextMenu2.AddItem(in label, icon, in itemTint, CreateCopy);
			ContextMenu contextMenu3 = menu;
			label = "Tools.Material.Edit".AsLocaleKey();
			icon = OfficialAssets.Graphics.Icons.Tool.MaterialPanel;
			itemTint = colorX.White;
			contextMenu3.AddItem(in label, icon, in itemTint, EditMaterial);
			ContextMenu contextMenu4 = menu;
			label = "Tools.Material.Convert".AsLocaleKey();
			icon = OfficialAssets.Graphics.Icons.Tool.ConvertMaterial;
			itemTint = new colorX(1f, 0.7f, 0.2f);
			contextMenu4.AddItem(in label, icon, in itemTint, ConvertMaterial);
		}
		// The held slot is bound as the root argument of ConvertAllMaterials.
		if (this.GetHeldReference<Slot>() is Slot @ref)
		{
			ContextMenu contextMenu5 = menu;
			LocaleString label = "Tools.Material.ConvertAll".AsLocaleKey();
			Uri icon = OfficialAssets.Graphics.Icons.Tool.ConvertMaterial;
			colorX? itemTint = new colorX(1f, 0.7f, 0.4f);
			contextMenu5.AddRefItem(in label, icon, in itemTint, ConvertAllMaterials, @ref);
		}
		ContextMenu contextMenu6 = menu;
		LocaleString newMaterialLabel = "Tools.Material.CreateNew".AsLocaleKey();
		Uri newMaterialIcon = OfficialAssets.Graphics.Icons.Tool.AddMaterial;
		colorX? newMaterialTint = new colorX(0.2f, 1f, 0.2f);
		contextMenu6.AddItem(in newMaterialLabel, newMaterialIcon, in newMaterialTint, CreateMaterial);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EditMaterial(IButton button, ButtonEventData eventData)
	{
		EditCurrentMaterial();
		ActiveHandler?.CloseContextMenu();
	}

	private void EditCurrentMaterial()
	{
		IAssetProvider<Material> material = GetMaterial();
		if (material != null)
		{
			// Opens the gizmo of the material component and places it in front of the user.
			GizmoHelper.GetGizmo<MaterialGizmo>((Worker)material, false).PositionInFrontOfUser();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CreateCopy(IButton button, ButtonEventData eventData)
	{
		if (!(GetMaterial() is IAssetProvider<Material> assetProvider))
		{
			return;
		}
		// The copy goes on a new slot in local user space and gets its own orb there; it is not
		// snapped onto the tool.
		Slot slot = LocalUserSpace.AddSlot(AssetProviderHelper.GetSlot(assetProvider).Name + " - Copy");
		assetProvider = (IAssetProvider<Material>)slot.CopyComponent((Component)assetProvider);
		MaterialOrb.ConstructMaterialOrb(assetProvider, slot, 1f);
		slot.PositionInFrontOfUser();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CreateMaterial(IButton button, ButtonEventData eventData)
	{
		Slot slot = LocalUserSpace.AddSlot("Create Dialog");
		// The form is limited to the Materials category, and no callback is wired, so it only
		// creates a material.
		slot.AttachComponent<DevCreateNewForm>(runOnAttachBehavior: true, delegate(DevCreateNewForm form)
		{
			form.CategoryRoot.Value = "Materials";
		});
		slot.PositionInFrontOfUser(float3.Backward);
		ActiveHandler?.CloseContextMenu();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ConvertAllMaterials(IButton button, ButtonEventData eventData, Slot root)
	{
		// The root is stored on the dialog slot through a ReferenceProxy so RunConversion can find
		// it later. ConvertMaterial passes null, which makes the conversion fall back to the orb's
		// material.
		Slot slot = LocalUserSpace.AddSlot("Convert Dialog");
		if (root != null)
		{
			slot.AttachComponent<ReferenceProxy>().Reference.Target = root;
		}
		slot.AttachComponent<DevCreateNewForm>(runOnAttachBehavior: true, delegate(DevCreateNewForm form)
		{
			form.CategoryRoot.Value = "Materials";
			form.OnCreated.Target = RunConversion;
		});
		slot.PositionInFrontOfUser(float3.Backward);
		ActiveHandler?.CloseContextMenu();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ConvertMaterial(IButton button, ButtonEventData eventData)
	{
		ConvertAllMaterials(button, eventData, null);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RunConversion(DevCreateNewForm form, Slot newMaterialRoot)
	{
		// The form's new material serves as a template whose type the old materials are converted
		// into.
		IAssetProvider<Material> newMaterial = newMaterialRoot.GetComponentInChildren<IAssetProvider<Material>>();
		IAssetProvider<Material> oldMaterial = null;
		// The root is read back from the dialog's proxy; the orb's material is used only when no
		// root is found.
		Slot component = (form.Slot.GetComponent((ReferenceProxy p) => p.Reference.Target is Slot)?.Reference.Target as Slot);
		if (component == null)
		{
			oldMaterial = GetMaterial();
		}
		if (newMaterial == null || (oldMaterial == null && component == null))
		{
			return;
		}
		if (component != null)
		{
			List<Slot> convertedSlots = new List<Slot>();
			base.World.BeginUndoBatch("Undo.BatchConvertMaterials".AsLocaleKey());
			// Each extracted material gets its own duplicate of the template, with properties
			// copied and uses replaced under the root only. The template is then destroyed and the
			// copies are laid out in a grid near the tip with 0.1125 spacing; for example, three
			// materials yield three grid slots.
			foreach (IAssetProvider<Material> item in MaterialOrb.ExtractAllMaterials(component))
			{
				Slot slot = newMaterialRoot.Duplicate();
				IAssetProvider<Material> convertedMaterial = slot.GetComponentInChildren<IAssetProvider<Material>>();
				MaterialHelper.CopyMaterialProperties(item, convertedMaterial);
				MaterialHelper.ReplaceAll(component, item, convertedMaterial);
				slot.Name = AssetProviderHelper.GetSlot(item).Name;
				convertedSlots.Add(slot);
			}
			newMaterialRoot.Destroy();
			SlotPositioning.ArrangeInGrid(convertedSlots, Tip, base.World.LocalUserViewRotation, 0.1125f);
			base.World.EndUndoBatch();
			return;
		}
		// For a single material, its properties are copied into the new one, and every use in the
		// whole world is replaced. The template is kept and renamed after the old material's slot.
		base.World.BeginUndoBatch("Undo.BatchConvertMaterials".AsLocaleKey());
		MaterialHelper.CopyMaterialProperties(oldMaterial, newMaterial);
		MaterialHelper.ReplaceAll(base.World.RootSlot, oldMaterial, newMaterial);
		base.World.EndUndoBatch();
		newMaterialRoot.Name = AssetProviderHelper.GetSlot(oldMaterial).Name;
	}

	private void SetupAreaIndicator()
	{
		// Without a tip nothing is built; OnChanges keeps retrying.
		if (TipReference.Target == null)
		{
			return;
		}
		Slot slot = TipReference.Target.AddSlot("Area Indicator");
		// An additive fresnel icosphere, black near and white far, which draws the area as a faint
		// outline.
		AttachedModel<IcoSphereMesh, FresnelMaterial> attachedModel = slot.AttachMesh<IcoSphereMesh, FresnelMaterial>(false, 0);
		attachedModel.material.BlendMode.Value = BlendMode.Additive;
		attachedModel.material.NearColor.Value = colorX.Black;
		attachedModel.material.FarColor.Value = colorX.White;
		_areaIndicator.Target = slot;
		_areaIndicatorActive.Target = slot.ActiveSelf_Field;
		_areaIndicatorOffset.Target = slot.Position_Field;
		_areaIndicatorRadius.Target = attachedModel.mesh.Radius;
		// A ring knob on the tip drives AreaRadius within the bounds below. Its joint takes grab
		// priority 10 and can be grabbed only while the tool is equipped.
		KnobControl knobControl = BrushTool.SpawnRingControl(TipReference.Target, 0f, out var joint);
		joint.CustomGrabCheck.Target = CanKnobControlInteract;
		knobControl.Target.Target = AreaRadius;
		knobControl.Min.Value = 0.005f;
		knobControl.Max.Value = 0.2f;
		knobControl.Rate.Value = 0.1f;
		joint.GrabPriority.Value = 10;
		_knobControlActive.Target = knobControl.Slot.ActiveSelf_Field;
	}

	[SyncMethod(typeof(Delegate), null)]
	private bool CanKnobControlInteract(IGrabbable joint, Grabber grabber)
	{
		return IsEquipped;
	}
}
