/*
 * Converts the materials of a hit object into slice materials and links them to slicer components
 * that cut them with planes. A primary press replaces each material of every MeshRenderer under
 * the laser-hit slot with a PBS_Slice copy, or reuses it if it already is one, and records it.
 * UpdateSlicers then wires every stored slicer to every stored material. Menu items add a slicer
 * at the tool tip or forget both lists.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Tools")]
[OldTypeName("FenrefenEngine.ObjectSlicerTip")]
public class ObjectSlicerTool : BuilderActionTool
{
	public readonly Sync<colorX> EdgeColor;

	public readonly Sync<float> EdgeStart;

	public readonly Sync<float> EdgeEnd;

	/// <summary>
	/// Together with _sliceMaterials this forms a grid: each slicer keeps one target per material,
	/// and each material keeps one slicer entry per slicer.
	/// </summary>
	protected readonly SyncRefList<GenericSlicer> _slicers;

	protected readonly SyncRefList<PBS_Slice> _sliceMaterials;

	public override bool UsesLaser => true;

	public override void OnPrimaryPress()
	{
		Slot slot = RaycastObject();
		if (slot == null)
		{
			return;
		}
		foreach (MeshRenderer renderer in slot.GetComponentsInChildren<MeshRenderer>())
		{
			for (int i = 0; i < renderer.Materials.Count; i++)
			{
				IAssetProvider<Material> assetProvider = renderer.Materials[i];
				if (assetProvider != null)
				{
					// Non-slice materials get a new slice material on their own slot. A specular
					// variant is used for IPBS_Specular, otherwise metallic, and it is copied from
					// the original and put in its place.
					if (!(assetProvider is PBS_Slice sliceMaterial))
					{
						sliceMaterial = ((!(assetProvider is IPBS_Specular)) ? (AssetProviderHelper.GetSlot(assetProvider).AttachComponent<PBS_SliceMetallic>()) : (AssetProviderHelper.GetSlot(assetProvider).AttachComponent<PBS_SliceSpecular>()));
						MaterialHelper.CopyMaterialProperties(assetProvider, sliceMaterial);
						renderer.Materials[i] = sliceMaterial;
					}
					// A material shared by several renderers is stored only once.
					if (!_sliceMaterials.Contains(sliceMaterial))
					{
						_sliceMaterials.Add(sliceMaterial);
					}
				}
			}
		}
		UpdateSlicers();
		HighlightHelper.FlashHighlight(slot, null, colorX.Red);
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddItem("Tools.Slicer.Add".AsLocaleKey(), OfficialAssets.Common.Icons.Star, colorX.Green, CreateSlicer);
		menu.AddItem("Tools.Slicer.Clear".AsLocaleKey(), OfficialAssets.Common.Icons.Rubbish, colorX.Magenta, ClearSetup);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CreateSlicer(IButton button, ButtonEventData eventData)
	{
		CreateSlicer();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ClearSetup(IButton button, ButtonEventData eventData)
	{
		// Only the references are dropped. Slicer slots and converted materials stay as they are.
		_slicers.Clear();
		_sliceMaterials.Clear();
	}

	private void CreateSlicer()
	{
		Slot slot = LocalUserSpace.AddSlot("Slicer");
		// The new slicer plane sits at the tool tip, facing along the tip's forward direction.
		slot.GlobalPosition = Tip;
		slot.Forward = TipForward;
		GenericSlicer item = slot.AttachComponent<GenericSlicer>();
		_slicers.Add(item);
		UpdateSlicers();
	}

	private void UpdateSlicers()
	{
		PruneDestroyedReferences();
		// Destroyed entries are removed first so the indices of both lists line up with the links
		// made below.
		_slicers.RemoveAll((SyncRef<GenericSlicer> s) => s.Target == null);
		if (_slicers.Count == 0)
		{
			// CreateSlicer adds one slicer and calls UpdateSlicers again, which then does the
			// wiring.
			CreateSlicer();
			return;
		}
		for (int i = 0; i < _slicers.Count; i++)
		{
			GenericSlicer genericSlicer = _slicers[i];
			// Example: with 2 slicers and 3 materials, each slicer gets 3 targets and each
			// material 2 slicer entries. Slicer i's target j is linked to material j's entry i.
			genericSlicer.Targets.EnsureExactCount(_sliceMaterials.Count);
			for (int j = 0; j < _sliceMaterials.Count; j++)
			{
				PBS_Slice sliceMaterial = _sliceMaterials[j];
				sliceMaterial.Slicers.EnsureExactCount(_slicers.Count);
				// Edge settings are copied into every material on each update, so changes show
				// only after the next update.
				sliceMaterial.EdgeEmissiveColor.Value = EdgeColor.Value;
				sliceMaterial.EdgeTransitionStart.Value = EdgeStart.Value;
				sliceMaterial.EdgeTransitionEnd.Value = EdgeEnd.Value;
				genericSlicer.Targets[j].Position.ForceLink(sliceMaterial.Slicers[i].Position);
				genericSlicer.Targets[j].Normal.ForceLink(sliceMaterial.Slicers[i].Normal);
			}
		}
	}

	private void PruneDestroyedReferences()
	{
		_sliceMaterials.RemoveAll((SyncRef<PBS_Slice> r) => r.Target == null);
	}
}
