using System;

namespace FenrefenEngine;

/// <summary>
/// A user in a world: who they are, the range of RefIDs their machine allocates from, and the
/// user components that belong to them.
/// </summary>
public class User : ContainerWorker<UserComponent>
{
	protected readonly Sync<string> userName;

	protected readonly Sync<string> userID;

	protected readonly Sync<string> machineID;

	protected readonly Sync<string> userSessionId;

	protected readonly Sync<byte> allocationID;

	protected readonly Sync<ulong> allocationIDStart;

	public string UserName
	{
		get
		{
			return userName.Value;
		}
		set
		{
			userName.Value = value;
		}
	}

	public string UserID
	{
		get
		{
			return userID.Value;
		}
		set
		{
			userID.Value = value;
		}
	}

	public string MachineID
	{
		get
		{
			return machineID.Value;
		}
		set
		{
			machineID.Value = value;
		}
	}

	public string UserSessionId
	{
		get
		{
			return userSessionId.Value;
		}
		set
		{
			userSessionId.Value = value;
		}
	}

	/// <summary>
	/// The user byte of the RefIDs this user's machine allocates.
	/// </summary>
	public byte AllocationID => allocationID.Value;

	/// <summary>
	/// IDs of this user's byte below this position were allocated before the user got the range.
	/// </summary>
	public ulong AllocationIDStart => allocationIDStart.Value;

	public bool IsHost => World.HostUser == this;

	public bool IsLocalUser => World.LocalUser == this;

	public override bool IsPersistent => false;

	/// <summary>
	/// Sets the user up in the world with its allocation range; the world calls this when the
	/// user enters its user bag.
	/// </summary>
	internal void Initialize(World world, byte allocationID)
	{
		InitializeWorker(world);
		InitializeComponentBag();
		this.allocationID.Value = allocationID;
		allocationIDStart.Value = world.ReferenceController.PeekID().User == allocationID ? world.ReferenceController.PeekID().Position : 0;
		EndInitializationStageForMembers();
	}

	public override string ToString()
	{
		return $"User {UserName} ({ReferenceID})";
	}
}
