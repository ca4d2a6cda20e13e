using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What a role may do with the world as a whole: spawn objects and video streams in it, take
/// objects out of it, swap avatars, and save a copy of it.
/// </summary>
[Category("Permissions")]
public class WorldPermissions : PermissionsComponent
{
	/// <summary>
	/// When a copy of the world may be saved.
	/// </summary>
	public enum SavePermission
	{
		Never,
		OnlyWhenPublic,
		Always
	}

	public readonly Sync<bool> AllowSpawningObjects;

	public readonly Sync<bool> AllowTransferingObjectsOut;

	public readonly Sync<bool> AllowVideoStreaming;

	public readonly Sync<bool> AllowSwappingAvatars;

	public readonly Sync<SavePermission> SaveCopyPermission;

	protected override void OnAwake()
	{
		base.OnAwake();
		AllowSpawningObjects.Value = true;
		AllowTransferingObjectsOut.Value = true;
		AllowVideoStreaming.Value = true;
		AllowSwappingAvatars.Value = true;
		SaveCopyPermission.Value = SavePermission.Always;
	}

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.CleanupOnly;

	public override void Cleanup(User user, Worker worker)
	{
	}

	/// <summary>
	/// This component holds settings only and never accepts or rejects any worker by itself.
	/// </summary>
	public override bool Validate(User user, Worker worker) => false;

	public override bool ValidatesType(Type type) => false;
}

public static class WorldPermissionsExtensions
{
	/// <summary>
	/// Whether the local user may spawn objects in the world; with no world permissions in its
	/// role, it may.
	/// </summary>
	public static bool CanSpawnObjects(this World world)
	{
		return world.Permissions.CheckAll((WorldPermissions p) => p.AllowSpawningObjects.Value);
	}

	public static bool CanSwapAvatar(this World world)
	{
		return world.Permissions.CheckAll((WorldPermissions p) => p.AllowSwappingAvatars.Value);
	}

	public static bool CanSpawnVideoStreams(this World world)
	{
		return world.Permissions.CheckAll((WorldPermissions p) => p.AllowVideoStreaming.Value);
	}

	/// <summary>
	/// Whether the local user may take objects out of the world (save or export them).
	/// </summary>
	public static bool CanSaveItems(this World world)
	{
		return world.Permissions.CheckAll((WorldPermissions p) => p.AllowTransferingObjectsOut.Value);
	}
}
