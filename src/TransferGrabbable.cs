/*
 * Stands in for a saved object in userspace: it can be grabbed and held, and on release it pastes
 * Saved at its own global position, rotation and scale and then destroys itself. With PasteOnGrab
 * set and a grabber in the focused world linked by the same key, grabbing instead pastes at once
 * and hands the first grabbable found under the pasted slot to that world grabber. Each common
 * update tracks whether the focused world allows spawning, swapping every mesh material for a red
 * fresnel indicator when it does not and restoring them when it does.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category("Userspace")]
public class TransferGrabbable : Component, IGrabbable
{
	public SavedGraph Saved;

	public Slot Source;

	public readonly Sync<bool> PasteOnGrab;

	public readonly SyncRef<FresnelMaterial> _indicatorMaterial;

	/// <summary>
	/// Starts true, so nothing changes until the focused world first reports that spawning is not
	/// allowed.
	/// </summary>
	private bool _lastIsActive = true;

	/// <summary>
	/// Filled once, on the first switch to the indicator, and keyed by renderer; renderers added
	/// later have no entry and are skipped on restore.
	/// </summary>
	private Dictionary<MeshRenderer, List<IAssetProvider<Material>>> _originalMaterials;

	public bool IsGrabbed { get; set; }

	public bool CanGrab(Grabber grabber) => !IsGrabbed;

	public bool Scalable => false;

	public bool Physical => false;

	public bool AllowOnlyPhysicalGrab => false;

	public bool Receivable => false;

	public int GrabPriority => 0;

	public virtual int InteractionTargetPriority => 0;

	public InteractionDescription GetInteractionDescription(InteractionLaser laser)
	{
		return laser.GetGrabInteractionDescription(IsGrabbed);
	}

	public Grabber Grabber { get; private set; }

	public event Action<IGrabbable> OnLocalGrabbed;

	public event Action<IGrabbable> OnLocalReleased;

	protected override void OnAttach()
	{
		base.OnAttach();
		_indicatorMaterial.Target = Slot.AttachComponent<FresnelMaterial>();
		_indicatorMaterial.Target.BlendMode.Value = BlendMode.Alpha;
	}

	private void SetIndicatorColor(colorX c)
	{
		// The near color keeps the hue but has zero alpha, while the far color is the given color
		// as is.
		_indicatorMaterial.Target.NearColor.Value = c.SetA(0f);
		_indicatorMaterial.Target.FarColor.Value = c;
	}

	public IGrabbable Grab(Grabber grabber, Slot holdSlot, bool supressEvents = false)
	{
		World focusedWorld = Engine.WorldManager.FocusedWorld;
		object linkingKey = grabber.LinkingKey;
		Grabber targetGrabber = null;
		if (linkingKey != null)
		{
			targetGrabber = Userspace.TryGetWorldGrabber(focusedWorld, linkingKey);
		}
		if (PasteOnGrab.Value && targetGrabber != null)
		{
			Userspace.Paste(Saved, Source, Slot.GlobalPosition, Slot.GlobalRotation, Slot.GlobalScale).OnResultDone += delegate(Slot slot)
			{
				IGrabbable componentInChildren = slot.GetComponentInChildren<IGrabbable>();
				targetGrabber.Grab(componentInChildren);
			};
			// Returning null after destroying means nothing is grabbed here; the pasted copy is
			// grabbed later, once pasting finishes.
			Slot.Destroy();
			return null;
		}
		if (CanGrab(grabber))
		{
			// Otherwise the slot is reparented under the hold slot, and this component itself is
			// returned as the grabbed object.
			Slot.Parent = holdSlot;
			return this;
		}
		return null;
	}

	public void Release(Grabber grabber, bool supressEvents = false)
	{
		Userspace.Paste(Saved, Source, Slot.GlobalPosition, Slot.GlobalRotation, Slot.GlobalScale);
		Slot.Destroy();
	}

	protected override void OnCommonUpdate()
	{
		bool canSpawn = Engine.WorldManager.FocusedWorld.CanSpawnObjects();
		if (_lastIsActive == canSpawn)
		{
			return;
		}
		if (canSpawn)
		{
			RestoreOriginalMaterials(Slot);
		}
		else
		{
			if (_originalMaterials == null)
			{
				SaveOriginalMaterials(Slot);
			}
			// Saving runs before replacing, so the stored lists hold the real materials rather
			// than the indicator.
			ReplaceMaterials(Slot, _indicatorMaterial.Target);
			SetIndicatorColor(colorX.Red);
		}
		_lastIsActive = canSpawn;
	}

	private void SaveOriginalMaterials(Slot root)
	{
		_originalMaterials = new Dictionary<MeshRenderer, List<IAssetProvider<Material>>>();
		foreach (MeshRenderer meshRenderer in root.GetComponentsInChildren<MeshRenderer>())
		{
			List<IAssetProvider<Material>> list = new List<IAssetProvider<Material>>();
			foreach (IAssetProvider<Material> material in meshRenderer.Materials)
			{
				list.Add(material);
			}
			_originalMaterials.Add(meshRenderer, list);
		}
	}

	private void RestoreOriginalMaterials(Slot root)
	{
		foreach (MeshRenderer meshRenderer in root.GetComponentsInChildren<MeshRenderer>())
		{
			if (!_originalMaterials.TryGetValue(meshRenderer, out var originalMaterials))
			{
				continue;
			}
			for (int i = 0; i < originalMaterials.Count; i++)
			{
				// Entry i of the saved list is written back into slot i of the renderer's material
				// list.
				meshRenderer.Materials[i] = originalMaterials[i];
			}
		}
	}

	private void ReplaceMaterials(Slot root, IAssetProvider<Material> material)
	{
		foreach (MeshRenderer meshRenderer in root.GetComponentsInChildren<MeshRenderer>())
		{
			for (int i = 0; i < meshRenderer.Materials.Count; i++)
			{
				meshRenderer.Materials[i] = material;
			}
		}
	}
}
