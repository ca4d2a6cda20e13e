/*
 * Lets one world-keyed controller switch dev mode for a whole world. On the authority, any
 * controller that does not own the "DevModeController" key destroys itself. A real change of
 * DevModeEnabled then runs one of two paths. Enabling notifies receivers and spawns gizmos for
 * components outside active user roots, then subscribes to ComponentAdded so later components get
 * the same treatment. Disabling unsubscribes, notifies every receiver and destroys gizmo slots.
 * The static helpers find the key owner, or create one under a root child named "DevMode".
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DevModeController : Component
{
	private const string KEY = "DevModeController";

	public readonly Sync<bool> DevModeEnabled;

	// The value last acted on, so OnChanges reacts only to real changes and OnDestroy knows
	// whether the ComponentAdded handler is still subscribed.
	private bool _lastDevModeEnabled;

	public bool IsController => base.World.KeyOwner("DevModeController") == this;

	protected override void OnAttach()
	{
		base.World.RequestKey(this, "DevModeController");
	}

	protected override void OnChanges()
	{
		if (!base.World.IsAuthority)
		{
			return;
		}
		if (!IsController)
		{
			Destroy();
			return;
		}
		if (_lastDevModeEnabled != DevModeEnabled.Value)
		{
			_lastDevModeEnabled = DevModeEnabled.Value;
			if (DevModeEnabled.Value)
			{
				base.World.ComponentAdded += OnComponentAdded;
				// The enable path skips components under an active user root. The disable path
				// below has no such filter, so it reaches those components too.
				List<IDevModeReceiver> receivers = base.World.RootSlot.GetComponentsInChildren<IDevModeReceiver>((IDevModeReceiver c) => c.Slot.ActiveUserRoot == null);
				receivers.ForEach(delegate(IDevModeReceiver c)
				{
					c.OnDevModeEnabled();
				});
				List<Component> gizmoComponents = base.World.RootSlot.GetComponentsInChildren<Component>((Component c) => c.GizmoType != null && c.Slot.ActiveUserRoot == null && GizmoHelper.ShouldSpawnOnDevModeEnabled(c.GizmoType));
				gizmoComponents.ForEach(delegate(Component c)
				{
					c.GetGizmo();
				});
				return;
			}
			base.World.ComponentAdded -= OnComponentAdded;
			List<IDevModeReceiver> allReceivers = base.World.RootSlot.GetComponentsInChildren<IDevModeReceiver>();
			allReceivers.ForEach(delegate(IDevModeReceiver c)
			{
				c.OnDevModeDisabled();
			});
			// Destroys the slot of every SlotGizmo, then removes the gizmos of components whose
			// gizmo type spawns on enable.
			List<SlotGizmo> gizmos = base.World.RootSlot.GetComponentsInChildren<SlotGizmo>();
			gizmos.ForEach(delegate(SlotGizmo g)
			{
				g.Slot.Destroy();
			});
			List<Component> allGizmoComponents = base.World.RootSlot.GetComponentsInChildren<Component>((Component c) => c.GizmoType != null && GizmoHelper.ShouldSpawnOnDevModeEnabled(c.GizmoType));
			allGizmoComponents.ForEach(delegate(Component c)
			{
				c.TryGetGizmo()?.Slot.Destroy();
			});
		}
	}

	private void OnComponentAdded(Slot slot, Component component)
	{
		// Skips components under an active user root, matching the filter used when dev mode was
		// first enabled.
		if (!DevModeEnabled.Value || component.Slot.ActiveUserRoot != null)
		{
			return;
		}
		IDevModeReceiver devModeReceiver = component as IDevModeReceiver;
		bool spawnGizmo = component.GizmoType != null && GizmoHelper.ShouldSpawnOnDevModeEnabled(component.GizmoType);
		// The receiver is notified once, in the synchronous run, where the gizmo is also created.
		if (spawnGizmo || devModeReceiver != null)
		{
			// Notification and gizmo creation run through RunSynchronously rather than inside the
			// ComponentAdded callback itself.
			RunSynchronously(delegate
			{
				devModeReceiver?.OnDevModeEnabled();
				if (spawnGizmo)
				{
					component.GetGizmo();
				}
			});
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Unsubscribes only when enabling had subscribed, and clears the flag so the handler is
		// never removed twice.
		if (_lastDevModeEnabled)
		{
			base.World.ComponentAdded -= OnComponentAdded;
			_lastDevModeEnabled = false;
		}
	}

	public static bool IsDevModeEnabled(World world)
	{
		// Returns false when no controller owns the key, without creating one.
		return (world.KeyOwner("DevModeController") as DevModeController)?.DevModeEnabled.Value ?? false;
	}

	public static void EnableDevMode(World world)
	{
		GetDevModeController(world).DevModeEnabled.Value = true;
	}

	public static void DisableDevMode(World world)
	{
		GetDevModeController(world).DevModeEnabled.Value = false;
	}

	public static void ToggleDevMode(World world)
	{
		DevModeController devModeController = GetDevModeController(world);
		devModeController.DevModeEnabled.Value = !devModeController.DevModeEnabled.Value;
	}

	public static DevModeController GetDevModeController(World world)
	{
		// Creates a controller when none owns the key, reusing an existing "DevMode" child if
		// there is one. The new controller requests the key in OnAttach.
		return (world.KeyOwner("DevModeController") as DevModeController) ?? world.RootSlot.FindChildOrAdd("DevMode").AttachComponent<DevModeController>();
	}
}
