/*
 * While dev mode is on, adds a non-persistent MeshCollider for a mesh renderer's mesh; disabling
 * dev mode or destroying the gizmo removes that collider, and disabling dev mode removes the gizmo
 * slot too.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Gizmos" })]
[GizmoForComponent(typeof(MeshRenderer))]
[SpawnOnDevModeEnabled]
public class MeshRendererGizmo : Component, IComponentGizmo, IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IDevModeReceiver
{
	protected readonly SyncRef<MeshRenderer> _target;

	protected readonly CleanupRef<MeshCollider> _meshCollider;

	public override int Version => 1;

	// Always reports true; setting false destroys the gizmo only outside dev mode.
	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			if (!value && !DevModeController.IsDevModeEnabled(base.World))
			{
				base.Slot.Destroy();
			}
		}
	}

	public void Setup(Worker targetWorker)
	{
		MeshRenderer target = (MeshRenderer)targetWorker;
		_target.Target = target;
		if (DevModeController.IsDevModeEnabled(base.World))
		{
			TrySpawnMeshCollider();
		}
	}

	private void TrySpawnMeshCollider()
	{
		MeshRenderer target = _target.Target;
		if (target == null)
		{
			return;
		}
		Slot slot = target.Slot;
		// Skips when this gizmo already made a collider or the slot has an enabled collider using
		// the same mesh, so no duplicates are added.
		if (_meshCollider.Target != null || slot.GetComponent((MeshCollider c) => c.Mesh.Target == target.Mesh.Target && c.Enabled) != null)
		{
			return;
		}
		// Slots under an active user root get no collider.
		if (slot.ActiveUserRoot != null)
		{
			return;
		}
		_meshCollider.Target = slot.AttachComponent<MeshCollider>();
		_meshCollider.Target.Mesh.Target = target.Mesh.Target;
		_meshCollider.Target.Persistent = false;
	}

	public void OnDevModeEnabled()
	{
		TrySpawnMeshCollider();
	}

	public void OnDevModeDisabled()
	{
		_meshCollider.Target?.Destroy();
		base.Slot.Destroy();
	}

	protected override void OnDestroy()
	{
		_meshCollider.Target?.Destroy();
		base.OnDestroy();
	}

	// Data saved at version 0 schedules a check that destroys the gizmo when dev mode is off;
	// version 1 data skips it.
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		if (control.GetTypeVersion(GetType()) == 0)
		{
			RunSynchronously(delegate
			{
				if (!DevModeController.IsDevModeEnabled(base.World))
				{
					base.Slot.Destroy();
				}
			});
		}
	}
}
