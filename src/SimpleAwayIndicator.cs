/*
 * Swaps every material on a target MeshRenderer for one away material while the local user's world
 * is unfocused, and puts the originals back when focus returns. The originals are kept in the
 * synced list _oldMaterials, and a non-empty list is the only record of being away. SetAway and
 * Restore both check that list, so calls that repeat are ignored. SetupForHierarchy attaches one
 * indicator per renderer under a slot, and OnMeshBaked copies the setup onto a baked renderer.
 */
using System;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Users" })]
public partial class SimpleAwayIndicator : Component, IMeshBakeEventReceiver, ICustomInspector
{
	public readonly SyncRef<User> User;

	public readonly AssetRef<Material> AwayMaterial;

	public readonly SyncRef<MeshRenderer> Renderer;

	// Original materials stored by slot index. An entry here at index i was taken from
	// Materials[i].
	protected readonly SyncAssetList<Material> _oldMaterials;

	public override int Version => 1;

	private bool IsSetToAway => _oldMaterials.Count > 0;

	public override void OnFocusChanged(World.WorldFocus focus)
	{
		// Only the indicator bound to the local user reacts, and only when a renderer is set,
		// because SetAway and Restore use Renderer.Target without checking it.
		if (User.Target == base.World.LocalUser && Renderer.Target != null)
		{
			if (focus == World.WorldFocus.Focused && _oldMaterials.Count > 0)
			{
				Restore();
			}
			if (focus == World.WorldFocus.Unfocused && _oldMaterials.Count == 0)
			{
				SetAway();
			}
		}
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetAway()
	{
		// Without this guard, a second SetAway would save the away material over the stored
		// originals, and they would be lost.
		if (_oldMaterials.Count <= 0)
		{
			for (int i = 0; i < Renderer.Target.Materials.Count; i++)
			{
				_oldMaterials.Add(Renderer.Target.Materials[i]);
				Renderer.Target.Materials[i] = AwayMaterial.Target;
			}
		}
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void Restore()
	{
		if (_oldMaterials.Count == 0)
		{
			return;
		}
		// Clamps the loop to the shorter list in case the renderer's material count changed while
		// away. For example, with 3 saved and 2 now present, only indexes 0 and 1 are restored.
		for (int i = 0; i < MathX.Min(Renderer.Target.Materials.Count, _oldMaterials.Count); i++)
		{
			Renderer.Target.Materials[i] = _oldMaterials[i];
		}
		// Emptying the list returns the component to the not-away state, so the next unfocus saves
		// the materials afresh.
		_oldMaterials.Clear();
	}

	// Attaches an indicator to each MeshRenderer's own slot under root. The user defaults to null,
	// and an indicator with no matching user does not react to focus changes.
	public static void SetupForHierarchy(Slot root, IAssetProvider<Material> awayMaterial, User user = null)
	{
		var componentsInChildren = root.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer meshRenderer in componentsInChildren)
		{
			SimpleAwayIndicator simpleAwayIndicator = meshRenderer.Slot.AttachComponent<SimpleAwayIndicator>();
			simpleAwayIndicator.User.Target = user;
			simpleAwayIndicator.AwayMaterial.Target = awayMaterial;
			simpleAwayIndicator.Renderer.Target = meshRenderer;
		}
	}

	public void OnMeshBaked(MeshRenderer bakedMesh, bool destroyOriginal)
	{
		// Skips creating an indicator when the baked renderer already has one pointing at it, so
		// repeated bakes add no duplicates.
		if (bakedMesh.Slot.GetComponent<SimpleAwayIndicator>((SimpleAwayIndicator i) => i.Renderer.Target == bakedMesh) == null)
		{
			SimpleAwayIndicator simpleAwayIndicator = bakedMesh.Slot.AttachComponent<SimpleAwayIndicator>();
			simpleAwayIndicator.User.Target = User.Target;
			simpleAwayIndicator.Renderer.Target = bakedMesh;
			simpleAwayIndicator.AwayMaterial.Target = AwayMaterial.Target;
		}
		// When the original renderer is being destroyed, this indicator goes with it, and the copy
		// on the baked slot takes over.
		if (destroyOriginal)
		{
			Destroy();
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved before type version 1 is handed to OnLegacyLoaded after loading finishes.
		if (control.GetTypeVersion(GetType()) < 1)
		{
			control.OnLoaded(this, OnLegacyLoaded);
		}
	}

	// Builds an opaque fresnel material on root, black near and dark gray far, for use as the away
	// material.
	public static IAssetProvider<Material> CreateAwayMaterial(Slot root)
	{
		FresnelMaterial fresnelMaterial = root.AttachComponent<FresnelMaterial>();
		fresnelMaterial.BlendMode.Value = BlendMode.Opaque;
		fresnelMaterial.NearColor.Value = new colorX(0f, 0f, 0f);
		fresnelMaterial.FarColor.Value = new colorX(0.1f, 0.1f, 0.1f);
		return fresnelMaterial;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		// Adds test buttons below the default inspector so away and restore can be tried by hand.
		ui.Button("Inspector.SimpleAwayIndicator.TestAway".AsLocaleKey(), OnTestAway);
		ui.Button("Inspector.SimpleAwayIndicator.TestRestore".AsLocaleKey(), OnTestRestore);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnTestAway(IButton button, ButtonEventData eventData)
	{
		SetAway();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnTestRestore(IButton button, ButtonEventData eventData)
	{
		Restore();
	}
}
