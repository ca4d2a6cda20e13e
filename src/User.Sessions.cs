using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// The user as the session sees it: whether it takes the others' streams, and the setup of a user
/// that joined over the network.
/// </summary>
public partial class User : IUpdatable
{
	/// <summary>
	/// A change to the user's members reports the user changed, so that the permission controller
	/// validates it against the changing user's role. Each change is reported, also when the user
	/// is already dirty from another user's change: the controller skips what it has queued.
	/// </summary>
	protected override void SyncMemberChanged(IChangeable member)
	{
		if (IsRemoved || World == null)
		{
			return;
		}
		IsChangeDirty = true;
		World.UpdateManager.RegisterChanged(this);
	}

	public event Action<IChangeable> Changed;

	public bool IsChangeDirty { get; private set; }

	public int LastChangeUpdateIndex { get; private set; }

	bool IUpdatable.IsStarted => true;

	int IUpdatable.UpdateOrder => 0;

	void IUpdatable.InternalRunStartup()
	{
	}

	void IUpdatable.InternalRunUpdate()
	{
	}

	void IUpdatable.InternalRunApplyChanges(int changeUpdateIndex)
	{
		IsChangeDirty = false;
		LastChangeUpdateIndex = changeUpdateIndex;
		Changed?.Invoke(this);
	}

	void IUpdatable.InternalRunDestruction()
	{
	}

	/// <summary>
	/// The user's machine has its world set up and takes the streams of the others.
	/// </summary>
	public bool ReceiveStreams { get; set; }

	/// <summary>
	/// Fills the fields of a joined user from its join request.
	/// </summary>
	internal void SetupJoiningUser(SessionConnection connection)
	{
		UserName = connection.Username;
		UserID = connection.UserID;
		UserSessionId = connection.UserSessionID;
		MachineID = connection.MachineID;
		foreach (KeyValuePair<string, string> extraId in connection.ExtraIDs)
		{
			ExtraUserIds[extraId.Key] = extraId.Value;
		}
		headDevice.Value = connection.HeadDevice;
		platform.Value = connection.Platform;
		kioskMode.Value = connection.KioskMode;
		EyeTracking.Value = connection.EyeTracking;
		PupilTracking.Value = connection.PupilTracking;
		sessionJoinTimestamp.Value = DateTime.UtcNow;
		isPresent.Value = true;
	}
}
