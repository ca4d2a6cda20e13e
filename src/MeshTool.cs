/*
 * Cartridge tool that swaps meshes. Primary puts the mesh from the inserted orb onto the renderer
 * under the laser; secondary, with nothing inserted, builds a mesh orb from the hit renderer's
 * mesh and snaps it in. The equipped mesh is read from an AssetProxy<Mesh> under the orb slot, and
 * SnapFilter accepts only snappers that carry one. RaycastTarget returns null for avatar-protected
 * hits or when no handler holds the tool.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.Undo;
using Renderite.Shared;
using System;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.MeshTip")]
public class MeshTool : OrbCartridgeTool
{
	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MeshPrimary");

	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MeshSecondary");

	protected override colorX DefaultVisualColor => colorX.Green;

	private IAssetProvider<Mesh> EquippedMesh => OrbSlot?.GetComponentInChildren<AssetProxy<Mesh>>()?.AssetReference.Target;

	protected override bool SnapFilter(Snapper snapper, SnapTarget target)
	{
		return snapper.Slot.GetComponent<AssetProxy<Mesh>>() != null;
	}

	public override void OnPrimaryPress()
	{
		IAssetProvider<Mesh> equippedMesh = EquippedMesh;
		if (equippedMesh != null)
		{
			MeshRenderer meshRenderer = RaycastTarget();
			if (meshRenderer != null)
			{
				World.BeginUndoBatch("Undo.ChangeMesh".AsLocaleKey());
				MeshCollider component = meshRenderer.Slot.GetComponent<MeshCollider>();
				// The collider follows only when it used the same mesh as the renderer, so a
				// separate collision mesh is kept. Both changes share one undo batch.
				if (component != null && component.Mesh.Target == meshRenderer.Mesh.Target)
				{
					component.Mesh.CreateUndoPoint();
					component.Mesh.Target = equippedMesh;
				}
				meshRenderer.Mesh.CreateUndoPoint();
				meshRenderer.Mesh.Target = equippedMesh;
				World.EndUndoBatch();
			}
		}
	}

	public override void OnSecondaryPress()
	{
		if (EquippedMesh == null)
		{
			MeshRenderer meshRenderer = RaycastTarget();
			// Copying happens only when nothing is equipped, so an inserted orb is never replaced.
			if (meshRenderer?.Mesh.Target != null)
			{
				Slot slot = MeshOrb.ConstructMeshOrb(meshRenderer.Mesh.Target);
				SnapTarget.TrySnap(slot);
			}
		}
	}

	private MeshRenderer RaycastTarget()
	{
		RaycastHit? hit = GetHit();
		if (hit.HasValue)
		{
			RaycastHit value = hit.Value;
			if (value.Collider.Slot.IsAvatarProtected() || ActiveHandler == null)
			{
				return null;
			}
			// The renderer may sit on the hit slot or on any parent.
			MeshRenderer parentRenderer = value.Collider.Slot.GetComponentInParents<MeshRenderer>();
			if (parentRenderer != null)
			{
				return parentRenderer;
			}
		}
		return null;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EditMesh(IButton button, ButtonEventData eventData)
	{
		IAssetProvider<Mesh> equippedMesh = EquippedMesh;
		if (equippedMesh != null)
		{
			// Opens an inspector on the equipped mesh asset; the menu closes either way.
			InspectorHelper.OpenInspectorForTarget(equippedMesh);
		}
		ActiveHandler?.CloseContextMenu();
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddItem("Tools.Mesh.Edit", OfficialAssets.Graphics.Icons.Tool.MeshPanel, colorX.Green, EditMesh);
	}
}
