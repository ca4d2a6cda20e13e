/*
 * Captures a snapshot of the current world, session, engine and users onto the component's slot,
 * and exposes it as record tags through ItemTags. SetFromCurrentWorld copies world and engine
 * fields and the capture time. It adds one UserInfo for each user who has not opted out and is not
 * rejected by SkipUser, then records the slot's global transform. When older saved data is loaded,
 * entries in the legacy present-user list are turned into UserInfos once loading finishes, and the
 * list is then cleared. GetSyncMember gives each synced field a fixed index, and subclasses repeat
 * the same mapping.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Metadata" })]
public class AssetMetadata : Component, IItemMetadataSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// Read only to accept older saved data under its old name; it is never saved again, and
	// OnLoading moves its entries into UserInfos.
	[OldName("PresentUsers")]
	[NonPersistent]
	protected SyncList<UserRef> __legacyPresentUsers;

	public Sync<string> LocationName;

	public Sync<Uri> LocationURL;

	// Host user at capture time; ItemTags emits a host tag only when the target exists and has a
	// UserID.
	public UserRef LocationHost;

	public Sync<SessionAccessLevel?> LocationAccessLevel;

	public Sync<bool?> LocationHiddenFromListing;

	public Sync<DateTime> TimeTaken;

	public UserRef TakenBy;

	public Sync<float3> TakenGlobalPosition;

	public Sync<floatQ> TakenGlobalRotation;

	public Sync<float3> TakenGlobalScale;

	[OldNameHash(-6675975620359548120L)]
	public Sync<string> AppVersion;

	public Sync<string> RendererName;

	// Filled by SetFromCurrentWorld, which appends without clearing, so calling it twice adds a
	// second set of entries. ItemTags does not read this list.
	public SyncList<UserInfo> UserInfos;

	// Null here; subclasses may override it.
	public virtual string ItemName => null;

	// Lazy iterator: each optional field yields a tag only when set (non-null URL, non-blank name,
	// host with a UserID, access level and hidden flag only when they have values), then the
	// timestamp, then one tag per legacy user with a linked cloud id.
	public virtual IEnumerable<string> ItemTags
	{
		get
		{
			if (LocationURL.Value != null)
			{
				yield return RecordTags.CorrespondingWorldUrl(LocationURL.Value.ToString());
			}
			if (!string.IsNullOrWhiteSpace(LocationName.Value))
			{
				yield return RecordTags.LocationName(LocationName);
			}
			if (LocationHost.Target?.UserID != null)
			{
				yield return RecordTags.LocationHost(LocationHost.Target.UserID);
			}
			SessionAccessLevel? accessLevel = LocationAccessLevel.Value;
			if (accessLevel.HasValue)
			{
				yield return RecordTags.LocationAccessLevel(accessLevel.Value);
			}
			bool? hiddenFromListing = LocationHiddenFromListing.Value;
			if (hiddenFromListing.HasValue)
			{
				yield return RecordTags.LocationHiddenFromListing(hiddenFromListing.Value);
			}
			// Emitted unconditionally, so an unset TimeTaken produces a tag for the default
			// DateTime.
			yield return RecordTags.Timestamp(TimeTaken.Value);
			// After OnLoading has cleared the legacy list, this loop yields nothing.
			foreach (UserRef presentUser in __legacyPresentUsers)
			{
				if (presentUser.LinkedCloudId != null)
				{
					yield return RecordTags.PresentUser(presentUser.LinkedCloudId);
				}
			}
		}
	}

	// Hook for subclasses; returning false includes every user who has not opted out.
	protected virtual bool SkipUser(User user)
	{
		return false;
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetFromCurrentWorld()
	{
		LocationName.Value = base.World.Name;
		LocationURL.Value = base.World.RecordURL;
		LocationHost.Target = base.World.HostUser;
		LocationAccessLevel.Value = base.World.AccessLevel;
		LocationHiddenFromListing.Value = base.World.HideFromListing;
		TimeTaken.Value = DateTime.UtcNow;
		TakenBy.Target = base.LocalUser;
		AppVersion.Value = base.Engine.VersionString;
		// Falls back to "NONE" when there is no render system or its renderer name is null.
		RendererName.Value = base.Engine.RenderSystem?.RendererName ?? "NONE";
		foreach (User allUser in base.World.AllUsers)
		{
			// A user with MediaMetadataOptOut set is never recorded, whatever SkipUser returns.
			if (!allUser.MediaMetadataOptOut && !SkipUser(allUser))
			{
				UserInfo userInfo = UserInfos.Add();
				userInfo.User.Target = allUser;
				userInfo.SessionJoinTimestamp.Value = allUser.SessionJoinTimestamp;
				userInfo.IsPresent.Value = allUser.IsPresent;
				userInfo.IsInVR.Value = allUser.VR_Active;
				// Head pose is captured only when the user has a root; otherwise those fields keep
				// their defaults.
				if (allUser.Root != null)
				{
					userInfo.HeadPosition.Value = allUser.Root.HeadPosition;
					userInfo.HeadOrientation.Value = allUser.Root.HeadRotation;
				}
			}
		}
		TakenGlobalPosition.Value = base.Slot.GlobalPosition;
		TakenGlobalRotation.Value = base.Slot.GlobalRotation;
		TakenGlobalScale.Value = base.Slot.GlobalScale;
	}

	// The conversion is deferred through control.OnLoaded so it runs after loading completes. Each
	// converted entry gets IsInVR and IsPresent set to true, while head pose and join timestamp
	// keep their defaults. Clearing afterwards makes the conversion happen once.
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (__legacyPresentUsers.Count > 0)
		{
			control.OnLoaded(this, delegate
			{
				foreach (UserRef legacyPresentUser in __legacyPresentUsers)
				{
					UserInfo userInfo = UserInfos.Add();
					userInfo.User.CopyValues(legacyPresentUser);
					userInfo.IsInVR.Value = true;
					userInfo.IsPresent.Value = true;
				}
				__legacyPresentUsers.Clear();
			}, 0);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		LocationName = new Sync<string>();
		LocationURL = new Sync<Uri>();
		LocationHost = new UserRef();
		LocationAccessLevel = new Sync<SessionAccessLevel?>();
		LocationHiddenFromListing = new Sync<bool?>();
		TimeTaken = new Sync<DateTime>();
		TakenBy = new UserRef();
		TakenGlobalPosition = new Sync<float3>();
		TakenGlobalRotation = new Sync<floatQ>();
		TakenGlobalScale = new Sync<float3>();
		AppVersion = new Sync<string>();
		RendererName = new Sync<string>();
		UserInfos = new SyncList<UserInfo>();
		__legacyPresentUsers = new SyncList<UserRef>();
		__legacyPresentUsers.MarkNonPersistent();
	}

	// Indices 0–2 are the base component's fields and 3–16 are this class's; any other index
	// throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => LocationName, 
			4 => LocationURL, 
			5 => LocationHost, 
			6 => LocationAccessLevel, 
			7 => LocationHiddenFromListing, 
			8 => TimeTaken, 
			9 => TakenBy, 
			10 => TakenGlobalPosition, 
			11 => TakenGlobalRotation, 
			12 => TakenGlobalScale, 
			13 => AppVersion, 
			14 => RendererName, 
			15 => UserInfos, 
			16 => __legacyPresentUsers, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public new static AssetMetadata __New()
	{
		return new AssetMetadata();
	}

	// One captured user's state: a reference to the user, VR and presence flags, head pose, and
	// the time the user joined the session.
	public class UserInfo : SyncObject
	{
		public UserRef User;

		public Sync<bool> IsInVR;

		public Sync<bool> IsPresent;

		public Sync<float3> HeadPosition;

		public Sync<floatQ> HeadOrientation;

		public Sync<DateTime> SessionJoinTimestamp;

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			User = new UserRef();
			IsInVR = new Sync<bool>();
			IsPresent = new Sync<bool>();
			HeadPosition = new Sync<float3>();
			HeadOrientation = new Sync<floatQ>();
			SessionJoinTimestamp = new Sync<DateTime>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			return index switch
			{
				0 => User, 
				1 => IsInVR, 
				2 => IsPresent, 
				3 => HeadPosition, 
				4 => HeadOrientation, 
				5 => SessionJoinTimestamp, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static UserInfo __New()
		{
			return new UserInfo();
		}
	}
}
