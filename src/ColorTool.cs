/*
 * Laser tool that tints the materials of the mesh under the pointer with a synced color. It also
 * picks a color on secondary hold and opens a color dialog from its menu. OnPrimaryPress finds the
 * MeshRenderer on or above the hit collider, chooses either the hit submesh's material or all
 * materials, and passes each to SetColor inside one undo batch. Whenever the tool changes,
 * OnChanges writes Color into every indicator whose drive link is valid.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.Undo;
using Renderite.Shared;
using System;
using Elements.Quantity;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.ColorTip")]
public partial class ColorTool : Tool
{
	public readonly Sync<colorX> Color;

	public readonly Sync<bool> EnsureUniqueMaterial;

	public readonly SyncList<FieldDrive<colorX>> ColorIndicators;

	protected readonly SlotCleanupRef<ColorDialogInterface> _colorDialog;

	public override bool UsesLaser => true;

	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.ColorPrimary");

	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.ColorSecondary");

	protected override void OnAwake()
	{
		base.OnAwake();
		EnsureUniqueMaterial.Value = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		foreach (FieldDrive<colorX> colorIndicator in ColorIndicators)
		{
			if (colorIndicator.IsLinkValid)
			{
				colorIndicator.Target.Value = Color;
			}
		}
	}

	private IAssetProvider<Material> GetMaterial(MeshRenderer renderer, int index)
	{
		// The material slot is recorded for undo first, and the material returned by
		// GetUniqueMaterial is edited instead of the referenced one.
		if (EnsureUniqueMaterial.Value)
		{
			renderer.Materials.GetElement(index).CreateUndoPoint();
			return renderer.GetUniqueMaterial(index);
		}
		return renderer.Materials[index];
	}

	public override void OnPrimaryPress()
	{
		RaycastHit? hit = GetHit();
		if (!hit.HasValue)
		{
			return;
		}
		RaycastHit value = hit.Value;
		MeshRenderer meshRenderer = value.Collider.Slot.GetComponentInParents<MeshRenderer>();
		// Hits on renderers inside the open color dialog are ignored, so using the dialog does not
		// recolor it.
		if (_colorDialog.Target == null || meshRenderer == null || 
		    !meshRenderer.Slot.IsChildOf(_colorDialog.Target.Slot))
		{
			if (meshRenderer != null)
			{
				// -1 means no submesh is known. Non-mesh hits, and submesh indices past the
				// material count, recolor every non-null material. Example: 3 materials and
				// submesh 5 recolors all three.
				int submeshIndex = -1;
				if (value.IsMeshCollider)
				{
					submeshIndex = value.GetTriangle().SubmeshIndex;
				}
				World.BeginUndoBatch("Undo.ChangeColor".AsLocaleKey());
				if (submeshIndex == -1 || submeshIndex >= meshRenderer.Materials.Count)
				{
					for (int i = 0; i < meshRenderer.Materials.Count; i++)
					{
						if (meshRenderer.Materials[i] != null)
						{
							SetColor(GetMaterial(meshRenderer, i));
						}
					}
				}
				else if (meshRenderer.Materials[submeshIndex] != null)
				{
					SetColor(GetMaterial(meshRenderer, submeshIndex));
				}
				World.EndUndoBatch();
			}
		}
	}

	public void SetColor(IAssetProvider<Material> material)
	{
		// Each colorX field of the material takes the tool's hue and saturation, and its
		// brightness becomes the mean of its own value and the tool's. Alpha is set to 1 and the
		// field's color profile is kept. Fields with value 0 are left unchanged. Example: tool v
		// 1.0 and field v 0.5 give v 0.75.
		Worker worker = (Worker)material;
		colorX color = Color.Value;
		ColorHSV colorHSV = new ColorHSV(ref color);
		foreach (ISyncMember syncMember in worker.SyncMembers)
		{
			if (syncMember is IField<colorX> field)
			{
				color = field.Value;
				ColorHSV fieldHSV = new ColorHSV(ref color);
				if (fieldHSV.v != 0f)
				{
					field.CreateUndoPoint();
					field.Value = new ColorHSV(colorHSV.h, colorHSV.s, (fieldHSV.v + colorHSV.v) * 0.5f, 1f).ToRGB(field.Value.profile);
				}
			}
		}
	}

	public override void OnSecondaryHold()
	{
		StartTask(PickColor);
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		menu.AddItem("Tools.Color.Picker", OfficialAssets.Graphics.Icons.General.EyeDropper, colorX.White, OpenColorDialog);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenColorDialog(IButton button, ButtonEventData eventData)
	{
		// Toggles the dialog. If none is open, one is spawned bound to Color, with continuous
		// updates, HDR and no alpha, and kept in _colorDialog; otherwise the open dialog is
		// destroyed. The context menu closes in both cases.
		if (_colorDialog.Target == null)
		{
			ColorDialogHelper.SpawnColorDialog(World.AddSlot("Color Dialog"), Color, continuous: true, alpha: false, hdr: true, _colorDialog);
		}
		else
		{
			_colorDialog.Target.Slot.Destroy();
		}
		ActiveHandler?.CloseContextMenu();
	}
}
