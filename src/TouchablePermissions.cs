/*
 * Decides whether a user may touch a touchable object, and sets up and migrates the filters that
 * keep developer tools off limits. CanTouch runs its checks in a fixed order. Blocking conditions
 * return false, and several allow-cases return true before the filters are consulted. OnLoading
 * upgrades data saved before version 2 into the current developer setup once loading finishes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Elements.Core;

namespace FenrefenEngine;

[Category("Permissions")]
public class TouchablePermissions : PermissionsComponent
{
	public readonly TagFilter Tags;

	public readonly ComponentFilter Components;

	public override int Version => 2;

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

	public bool CanTouch(ITouchable touchable, TouchType type)
	{
		if (Cloud.Status.IsAutoAway)
		{
			return false;
		}
		ContextMenu component = touchable.Slot.Parent.GetComponent<ContextMenu>();
		// Allows the canvas of a context menu whose slot sits directly under the active user's
		// root and which that same user owns, ahead of any tag or component filtering.
		if (component != null && (object)component.Owner.Target == component.Slot.ActiveUserRoot?.ActiveUser && (object)component.Slot.ActiveUserRoot?.Slot == component.Slot.Parent && (object)component.Canvas == touchable)
		{
			return true;
		}
		if (touchable is ContactLink || touchable is Hyperlink || touchable is WorldOrb)
		{
			return true;
		}
		if (!Tags.ValidateTag(touchable.Slot))
		{
			return false;
		}
		FenrefenEngine.UIX.Canvas canvas = touchable as FenrefenEngine.UIX.Canvas;
		if (!Components.ValidateSlot(touchable.Slot, canvas?.IsDeveloper ?? false))
		{
			return false;
		}
		// Even after both filters pass, non-remote touches on a developer canvas or anything
		// beneath an IDeveloperInterface are refused; remote touches skip this check.
		if (canvas != null && type != TouchType.Remote && (canvas.IsDeveloper || touchable.Slot.GetComponentInParents<IDeveloperInterface>(null) != null))
		{
			return false;
		}
		return true;
	}

	public override void Cleanup(User user, Worker worker)
	{
	}

	public override bool Validate(User user, Worker worker)
	{
		return true;
	}

	public override bool ValidatesType(Type type)
	{
		return typeof(ITouchable).IsAssignableFrom(type);
	}

	/// <summary>
	/// AddUnique lets repeated calls leave each list without duplicate entries.
	/// </summary>
	public void SetupDeveloperPermissions()
	{
		Tags.Mode.Value = ListFilterMode.Blacklist;
		Tags.List.AddUnique("Developer");
		Components.BlockedTypes.AddUnique(typeof(SceneInspector));
		Components.BlockedTypes.AddUnique(typeof(WorkerInspector));
		Components.BlockedTypes.AddUnique(typeof(FenrefenEngine.ProtoFlux.ProtoFluxNodeVisual));
		Components.BlockedTypes.AddUnique(typeof(DevCreateNewForm));
		Components.BlockedTypes.AddUnique(typeof(InspectorPanel));
		Components.BlockedTypes.AddUnique(typeof(IDeveloperInterface));
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved at version 2 or later needs no migration.
		if (control.GetTypeVersion(GetType()) >= 2)
		{
			return;
		}
		// Deferred until loading completes so the filter lists hold their loaded values; the
		// removed tag is re-added by SetupDeveloperPermissions along with the blocked types.
		control.OnLoaded(this, delegate
		{
			if (Tags.List.Contains("Developer") && Tags.Mode.Value == ListFilterMode.Blacklist)
			{
				Tags.List.Remove("Developer");
				SetupDeveloperPermissions();
			}
		}, 0);
	}
}
