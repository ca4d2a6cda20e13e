/*
 * Builds grabbable sphere orbs that stand for a material, and turns every material used in a
 * hierarchy into such orbs. Every entry point funnels into ConstructMaterialOrb(material, slot),
 * which fills the given slot with mesh, collider and proxies.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

public static class MaterialOrb
{
	public const float RADIUS = 0.05f;

	public static MAT CreateMaterialOrb<MAT>(this Slot slot, Action<MAT>? init = null) where MAT : Component, IAssetProvider<Material>, new()
	{
		var material = slot.AttachComponent<MAT>();
		// Runs before the orb is built, so the caller can configure the material first.
		init?.Invoke(material);
		ConstructMaterialOrb(material, slot);
		return material;
	}

	public static Slot ConstructMaterialOrb(IAssetProvider<Material> material, float horizontalScale = 1f)
	{
		var slot = material.World.AddSlot("MaterialOrb");
		ConstructMaterialOrb(material, slot, horizontalScale);
		return slot;
	}

	public static void ConstructMaterialOrb(IAssetProvider<Material> material, Slot slot, float horizontalScale = 1f)
	{
		var sphere = slot.AttachMesh<SphereMesh>(material);
		sphere.UVScale.Value = new float2(horizontalScale, 1);

		var collider = slot.AttachComponent<SphereCollider>();

		// Mesh and collider share one radius so the grab area matches the visible sphere.
		sphere.Radius.Value = RADIUS;
		collider.Radius.Value = RADIUS;

		slot.AttachComponent<Grabbable>().ReparentOnRelease.Value = false;
		slot.AttachComponent<Snapper>();
		slot.AttachComponent<AssetProxy<Material>>().AssetReference.Target = material;
		slot.AttachComponent<ReferenceProxy>().Reference.Target = material;

		slot.DisallowMaterialChange();
	}

	public static HashSet<IAssetProvider<Material>> ExtractAllMaterials(Slot slot)
	{
		// The set removes duplicates, so a material shared by many renderers yields one orb; empty
		// material slots are skipped.
		var set = new HashSet<IAssetProvider<Material>>();
		foreach (var renderer in slot.GetComponentsInChildren<MeshRenderer>())
			foreach (var material in renderer.Materials)
				if (material != null)
					set.Add(material);
		return set;
	}

	public static void ExtractAllMaterials(Slot slot, float3 point, floatQ orientation)
	{
		var materials = ExtractAllMaterials(slot);
		// Returns before opening an undo batch when there is nothing to extract.
		if (materials.Count == 0)
			return;
		slot.World.BeginUndoBatch("Undo.ExtractMaterialsFromHierarchy".AsLocaleKey());
		var orbSlots = new List<Slot>();
		foreach (var material in materials)
		{
			var orbSlot = ConstructMaterialOrb(material);
			orbSlot.SetParent(slot.LocalUserSpace, false);
			orbSlot.CreateSpawnUndoPoint();
			orbSlots.Add(orbSlot);
		}
		slot.World.EndUndoBatch();
		// Layout runs after all orbs exist so they can be placed as one group around the given
		// point.
		SlotPositioning.ArrangeInGrid(orbSlots, point, orientation);
	}
}
